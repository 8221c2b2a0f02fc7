/*
 * Holds a Sync for Time seconds of summed update deltas, then ends and passes it on; GetProgress
 * gives the fraction done, or Infinity when idle.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Delay")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Delay : Node
	{
		public float Time;
		[System.NonSerialized][HideInInspector]
		public float timeElapsed = 0;	//Time elapsed since the beginning of the tween

		public Delay()
		{

		}

		public void Sync()
		{
			timeElapsed = 0;
			start();
		}

		public override void update(float dt)
		{
			base.update (dt);

			if (isRunning) 
			{
				timeElapsed += dt;
				// With Time 1 and dt 0.4 the sum goes 0.4, 0.8, 1.2, so the third update fires.
				if(timeElapsed >= Time)
				{
					end();
					SyncVia("Sync");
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
