/*
 * Turns the data input into text with ToString, using an empty string for null, writes it to
 * result and continues through Sync.
 */
using System;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("data", AnchorType.Other)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	[FlowgraphOutput("result", AnchorType.String)]
	public class ToString : Node
	{
		public ToString()
		{

		}

		public void Sync()
		{
			object data = getInputValue("data", null);

			string res = data != null ? data.ToString() : string.Empty;

			setValue("result", res);

			SyncVia("Sync");
		}
	}
}
