/*
 * Tests the input, Unity and sprite nodes against the UnityEngine members they call. The test
 * plays the host: it fills Input.keysDown and keysUp for one update and clears them after it,
 * sends events through Graph.sendEvent, adds prefabs with Resources.Add and creates GameObjects,
 * which join a static scene list kept across tests. Results are read from a Probe, from node
 * outputs and from the objects themselves.
 */
using System.Threading;
using flowgraph;
using flowgraph.nodes.common;
using flowgraph.nodes.data;
using flowgraph.nodes.input;
using flowgraph.nodes.unity;
using flowgraph.nodes.unity.sprites;
using UnityEngine;
using Xunit;

public class UnityTests
{
	[Fact]
	public void KeyboardFiresOnItsKeysDownAndUp()
	{
		// The keyboard is linked to no Start yet still gets updates, and it fires only for its own
		// key: the A press is ignored, then Space down and Space up each give one hit.
		Keyboard keyboard = new Keyboard { Key = KeyCode.Space };
		Probe probe = new Probe();
		Graph graph = Flow.graph(keyboard, probe);
		graph.connect(keyboard, "OnKeyDown", probe, "down");
		graph.connect(keyboard, "OnKeyUp", probe, "up");

		graph.startGraph("Sync");
		Input.keysDown.Add(KeyCode.A);
		graph.update(0.1f);
		Input.keysDown.Clear();
		Input.keysDown.Add(KeyCode.Space);
		graph.update(0.1f);
		Input.keysDown.Clear();
		Input.keysUp.Add(KeyCode.Space);
		graph.update(0.1f);
		Input.keysUp.Clear();
		Assert.Equal(new[] { "down", "up" }, probe.hits);
	}

	[Fact]
	public void ComponentListenerGetsTheHostsEventsAlsoInsideAChildGraph()
	{
		ComponentListener inner = new ComponentListener();
		Probe probe = new Probe();
		Graph child = Flow.graph(inner, probe);
		child.connect(inner, "OnQuit", probe, "child quit");
		Start start = new Start();
		Execute execute = new Execute { childGraph = child };
		ComponentListener outer = new ComponentListener();
		// One probe serves both graphs; sendEvent fires the outer listener through SyncVia and
		// passes the event into Execute's child, so OnPause comes from outer and OnQuit from
		// inner, the only listener linked for each.
		Graph graph = Flow.graph(start, execute, outer, probe);
		graph.connect(start, "Sync", execute, "Sync");
		graph.connect(outer, "OnPause", probe, "pause");

		graph.startGraph("Sync");
		graph.sendEvent("OnPause");
		graph.sendEvent("OnQuit");
		Assert.Equal(new[] { "pause", "child quit" }, probe.hits);
	}

	[Fact]
	public void FindObjectsByNameAndTagWhileActive()
	{
		// The scene list keeps objects from other tests, so Find gives the first live object of
		// this name or tag.
		GameObject hero = new GameObject("Hero") { tag = "Player" };
		Start start = new Start();
		FindObjectWithName byName = new FindObjectWithName { Name = "Hero" };
		FindObjectWithTag byTag = new FindObjectWithTag { Tag = "Player" };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, byName, byTag, probe);
		graph.connect(start, "Sync", byName, "Sync");
		graph.connect(start, "Sync", byTag, "Sync");
		graph.connect(byName, "On Found", probe, "name");
		graph.connect(byTag, "On Found", probe, "tag");
		graph.connect(byName, "On not Found", probe, "no name");
		graph.connect(byTag, "On not Found", probe, "no tag");

		graph.startGraph("Sync");
		Assert.Same(hero, byName.getValue("Object"));
		// An inactive object is skipped by both finds, so the second run adds the two not-found
		// hits.
		hero.SetActive(false);
		graph.startGraph("Sync");
		Assert.Equal(new[] { "name", "tag", "no name", "no tag" }, probe.hits);
	}

	[Fact]
	public void SetActiveSetsTheObjectsStateAndGoesOn()
	{
		Start start = new Start();
		Prefab prefab = new Prefab { value = new GameObject("Door") };
		SetActive set = new SetActive { Active = false };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, prefab, set, probe);
		graph.connect(start, "Sync", set, "Sync");
		graph.connect(prefab, "Value", set, "Object");
		graph.connect(set, "Sync", probe, "sync");

		graph.startGraph("Sync");
		// Prefab hands its GameObject out through Value, and SetActive changes that object, then
		// fires Sync.
		Assert.False(prefab.value.activeSelf);
		Assert.Single(probe.hits);
	}

	[Fact]
	public void SpawnObjectInstantiatesThePrefabAndDestroyObjectRemovesItLater()
	{
		Resources.Add("Crate", new GameObject("Crate"));
		Start start = new Start();
		StringMy name = new StringMy { value = "Crate" };
		SpawnObject spawn = new SpawnObject();
		FindObjectWithName find = new FindObjectWithName { Name = "Crate" };
		DestroyObject destroy = new DestroyObject { TimeToWait = 0.2f };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, name, spawn, find, destroy, probe);
		graph.connect(start, "Sync", find, "Sync");
		graph.connect(start, "Sync", spawn, "Sync");
		graph.connect(name, "Value", spawn, "Prefab");
		graph.connect(spawn, "OnSpawned", find, "Sync");
		graph.connect(find, "On Found", destroy, "Sync");
		graph.connect(find, "Object", destroy, "Object");
		graph.connect(find, "On Found", probe, "found");
		graph.connect(find, "On not Found", probe, "not found");

		// Find is linked from start before spawn, so its first run misses ("not found"); its
		// second run, from OnSpawned, finds the copy and hands it to destroy.
		graph.startGraph("Sync");
		Assert.Same(spawn.getValue("Object"), find.getValue("Object"));
		Assert.Equal(new[] { "not found", "found" }, probe.hits);
		// 0.3 s of wall-clock sleep passes the 0.2 s TimeToWait, so the copy no longer shows up in
		// Find.
		Thread.Sleep(300);
		Assert.Null(GameObject.Find("Crate"));

		// With an unknown prefab, spawn only warns and fires no OnSpawned, while find, run from
		// start, misses the destroyed crate and gives the third hit.
		name.value = "Nothing";
		string log = Flow.log(() => graph.startGraph("Sync"));
		Assert.Contains("Warning: Node Spawn didn't find the prefab Nothing!", log);
		Assert.Equal(3, probe.hits.Count);
	}

	[Fact]
	public void FadeLerpsTheSpriteColourOverTime()
	{
		GameObject sprite = new GameObject("Sprite");
		SpriteRenderer renderer = sprite.AddComponent<SpriteRenderer>();
		Start start = new Start();
		Prefab prefab = new Prefab { value = sprite };
		Fade fade = new Fade { startColor = new Color(0, 0, 0), endColor = new Color(1, 1, 1), Time = 2 };
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, prefab, fade, probe);
		graph.connect(start, "Sync", fade, "Sync");
		graph.connect(prefab, "Value", fade, "SpriteRenderer");
		graph.connect(fade, "OnFinished", probe, "finished");

		graph.startGraph("Sync");
		// With Time 2, 0.5 s gives progress 0.25 and r lerps from 0 to 1 by 0.25; 1.5 s more
		// reaches the end colour, and OnFinished fires.
		graph.update(0.5f);
		Assert.Equal(0.25f, renderer.color.r);
		Assert.Equal(0.25f, fade.GetProgress());
		graph.update(1.5f);
		Assert.Equal(1f, renderer.color.g);
		Assert.Equal(new[] { "finished" }, probe.hits);
	}

	[Fact]
	public void SetColorWarnsWithoutARendererAndGoesOn()
	{
		Start start = new Start();
		Prefab prefab = new Prefab { value = new GameObject("Plain") };
		SetColor set = new SetColor();
		Probe probe = new Probe();
		Graph graph = Flow.graph(start, prefab, set, probe);
		graph.connect(start, "Sync", set, "Sync");
		graph.connect(prefab, "Value", set, "SpriteRenderer");
		graph.connect(set, "Sync", probe, "sync");

		// The object has no SpriteRenderer component, so SetColor logs that it found no renderer
		// but still fires Sync.
		Assert.Contains("didn't find your renderer", Flow.log(() => graph.startGraph("Sync")));
		Assert.Single(probe.hits);
	}
}
