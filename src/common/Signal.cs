/*
 * Once started, fires Sync repeatedly and never ends itself. The gap is Time seconds, or with
 * stableSignal off a fresh random gap between Time and Time + Offset after every pulse.
 * GetProgress gives the share of the current gap, or NegativeInfinity when idle.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Signal")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Signal : Node
	{
		public float Offset;
		public bool stableSignal = true;
		public float Time = 1;
		[NonSerialized][HideInInspector]
		public float timeElapsed = 0;	//Time elapsed since the last signal
		[NonSerialized][HideInInspector]
		public float timeTotal = 0;	//Time between the last and the next signal

		public Signal()
		{

		}

		public void Sync()
		{
			start();
		}

		public override void start()
		{
			base.start();
			restartTimer();
		}

		public void restartTimer()
		{
			timeElapsed = 0;
			timeTotal = stableSignal ? Time : UnityEngine.Random.Range(Time, Time + Offset);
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
				if(timeElapsed >= timeTotal)
				{
					SyncVia("Sync");
					// The overshoot is dropped: if timeTotal is 1 and the sum reaches 1.05, the
					// next gap still counts from 0.
					restartTimer();
				}
			}
		}

		public override float GetProgress()
		{
			if(isRunning)
			{
				return Mathf.Clamp01(timeElapsed / timeTotal);
			}
			return Mathf.NegativeInfinity;
		}
	}
}
