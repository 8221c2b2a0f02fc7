/*
 * Writes the text input to GameConsole, with null as the fallback, then continues through Sync.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.console
{
	[System.Serializable]
	[FlowgraphNode("Log")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("text", AnchorType.String)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class ConsoleLog : Node 
	{
		public ConsoleLog()
		{
		}	    

		public void Sync()
		{
			GameConsole.Log(getInputString("text", null));
			SyncVia("Sync");
		}
	}
}
