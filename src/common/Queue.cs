/*
 * Buffers Item inputs and releases one per Increment. Sync enqueues the input, null included, and
 * when idle starts and releases the first at once. Increment dequeues to Item and fires Sync, or
 * ends the node when empty so that the next Sync restarts dispatch.
 */
using System;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Queue")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Item", AnchorType.Other)]
	[FlowgraphInput("Item", AnchorType.Array)]
	[FlowgraphInput("Increment", AnchorType.Function)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Queue : Node 
	{
		private System.Collections.Generic.Queue<object> queue = new System.Collections.Generic.Queue<object>();

		public Queue()
		{
		}
		
		public void Sync()
		{
			UnityEngine.Debug.Log("USER JOINED");
			object item = getInputValue("Item", null);
			queue.Enqueue(item);
			
			if(!isRunning)
			{
				start();
				Increment();
			}
		}

		public void Increment()
		{
			if (queue.Count > 0)
			{
				var item = queue.Dequeue();
				setValue("Item", item);
				SyncVia("Sync");
			}
			else
			{
				end();
			}
		}
	}
}
