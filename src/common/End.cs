/*
 * Finishes the graph this node sits in. With a parent and SyncNode set, it ends the parent,
 * reaching an Execute through its named output SyncName. Otherwise it ends every node in the graph
 * and clears the running flags, firing no output itself.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("End", "FF0000")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	public class End : Node
	{
		public bool SyncNode = true;
		public string SyncName = "Sync";

		public End()
		{

		}

		public override void init()
		{
			base.init ();
		}

		public void Sync()
		{
			if(graph.parentNode != null)
			{
				if(SyncNode)
				{
					if(graph.parentNode is Execute)
					{
						(graph.parentNode as Execute).end(SyncName);
					}
					else
					{
						graph.parentNode.end();
					}
				}
				else
				{
					foreach(Node node in graph.nodes)
					{
						node.end();
					}
					
					graph.isRunning = false;
					graph.parentNode.isRunning = false;
				}
			}
			else
			{
				Debug.LogWarning("The end's graph has no parent node. Ignoring.");
				
				foreach(Node node in graph.nodes)
				{
					node.end();
				}
				
				graph.isRunning = false;
			}
		}
	}
}
