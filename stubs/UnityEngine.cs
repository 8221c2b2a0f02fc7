/*
 * Stand-in for the Unity engine (not rebuilt): only the members that the nodes call. Debug prints
 * to the console; the scene is a plain list of GameObjects; the host reports key presses through
 * Input.keysDown and Input.keysUp, sets Application.internetReachability and adds placeholder
 * prefabs with Resources.Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float NegativeInfinity = float.NegativeInfinity;

		public static float Clamp01(float value)
		{
			return Math.Clamp(value, 0f, 1f);
		}

		public static float Round(float value)
		{
			return MathF.Round(value);
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public class Object
	{
		public string name;
		internal DateTime destroyAt = DateTime.MaxValue;

		public static void Destroy(Object obj, float t = 0)
		{
			// Unity destroys the object after t seconds of game time; this stub only stamps a
			// wall-clock deadline, the object stays in the scene list and merely drops out of Find
			// once it passes.
			obj.destroyAt = DateTime.Now.AddSeconds(t);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Unity names a copy after the original with "(Clone)" appended; this stub keeps the
			// same name, so a Find by the original name reaches copies.
			return (T)original.Clone();
		}

		internal virtual Object Clone()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class Component : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Color color;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		private List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return live().FirstOrDefault(obj => obj.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return live().FirstOrDefault(obj => obj.tag == tag);
		}

		private static IEnumerable<GameObject> live()
		{
			return scene.Where(obj => obj.activeSelf && obj.destroyAt > DateTime.Now);
		}

		internal override Object Clone()
		{
			GameObject copy = (GameObject)base.Clone();
			copy.components = components.ConvertAll(component => (Component)component.Clone());
			scene.Add(copy);
			return copy;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp(Color from, Color to, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public enum KeyCode
	{
		None, Return, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow, A, D, S, W
	}

	public static class Input
	{
		// The host fills these with the keys that went down or up this frame and clears them after it.
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static NetworkReachability internetReachability;
	}

	public static class Resources
	{
		private static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// The host adds a placeholder prefab; it leaves the scene and only its copies are found.
		public static void Add(string path, GameObject prefab)
		{
			GameObject.scene.Remove(prefab);
			assets[path] = prefab;
		}

		public static T Load<T>(string path) where T : Object
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset as T : null;
		}
	}
}
