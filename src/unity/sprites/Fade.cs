/*
 * Tweens a sprite's colour from startColor to endColor over Time seconds. Sync takes the
 * SpriteRenderer from the GameObject on its input, sets startColor and starts. Each update lerps
 * by elapsed/Time, and once Time is reached the node snaps to endColor, ends and fires OnFinished.
 * A missing object or renderer fires OnFinished at once with no colour change.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.unity.sprites
{
	[System.Serializable]
	[FlowgraphNode("Fade")]
	[FlowgraphInput("SpriteRenderer", AnchorType.Other)]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("OnFinished", AnchorType.Event)]
	public class Fade : Node
	{
		public Color startColor;
		public Color endColor;
		public float Time;
		[NonSerialized][HideInInspector]
		public float timeElapsed = 0;	//Time elapsed since the beginning of the tween
		[NonSerialized][HideInInspector]
		public SpriteRenderer spriteRenderer;

		public Fade()
		{

		}

		public void Sync()
		{
			GameObject componentObj = getInputValue("SpriteRenderer", null) as GameObject;

			if (componentObj != null)
			{
				spriteRenderer = componentObj.GetComponent<SpriteRenderer>();
				if(spriteRenderer != null)
				{
					spriteRenderer.color = startColor;
					start ();
					return;
				}
			}
			
			SyncVia("OnFinished");
		}

		public override void start ()
		{
			base.start ();
			timeElapsed = 0;
		}

		public override void end()
		{
			base.end();
		}

		public override void update(float dt)
		{
			base.update (dt);
			if (isRunning)
			{
				timeElapsed += dt;
				// With Time 2 and 0.5 s elapsed, progress is 0.25, a quarter of the way to
				// endColor.
				float progress = Mathf.Clamp01(timeElapsed / Time);
				spriteRenderer.color = Color.Lerp(startColor, endColor, progress);

				if(timeElapsed >= Time)
				{
					spriteRenderer.color = endColor;
					end();
					SyncVia("OnFinished");
				}
			}
		}

		public override float GetProgress()
		{
			if(isRunning)
			{
				return Mathf.Clamp01(timeElapsed / Time);
			}
			return Mathf.Infinity;
		}
	}
}
