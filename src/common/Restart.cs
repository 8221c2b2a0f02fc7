/*
 * Stops the graph this node belongs to, then starts it again from the input named SyncName.
 */
using System;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Restart")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	public class Restart : Node 
	{
		public string SyncName = "Sync";

		public Restart()
		{
		}

		public void Sync()
		{
			graph.Stop ();
			graph.startGraph (SyncName);
		}
	}
}
