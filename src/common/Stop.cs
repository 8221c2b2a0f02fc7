/*
 * Ends the node set in nodeToGo, then passes the flow on through Sync, letting one branch halt
 * another node.
 */
using System;
using UnityEngine;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Stop")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Stop : Node 
	{
		public Node nodeToGo;
		
		public Stop()
		{

		}

		public void Sync()
		{
			nodeToGo.end ();
			SyncVia("Sync");
		}
	}
}
