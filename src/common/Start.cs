/*
 * Passes the flow straight on through its Sync output; SyncName is not read in this class.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	[FlowgraphNode("Start", "FF0000")]
	public class Start : Node
	{
		public string SyncName = "Sync";

		public Start()
		{

		}

		public void Sync()
		{
			SyncVia("Sync");
		}
	}
}
