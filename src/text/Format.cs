/*
 * Fills the placeholders {0} to {5} in format from inputs 0 to 5, using empty text when an input
 * is unset, stores the result on Value and fires Sync.
 */
using System;

namespace flowgraph.nodes.text
{
	[System.Serializable]
	[FlowgraphNode("Format")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("0", AnchorType.Other)]
	[FlowgraphInput("1", AnchorType.Other)]
	[FlowgraphInput("2", AnchorType.Other)]
	[FlowgraphInput("3", AnchorType.Other)]
	[FlowgraphInput("4", AnchorType.Other)]
	[FlowgraphInput("5", AnchorType.Other)]
	[FlowgraphOutput("Sync", AnchorType.Event)]
	[FlowgraphOutput("Value", AnchorType.String)]
	public class Format : Node
	{
		public string format = string.Empty;

		public Format()
		{

		}

		public string getParam(int idx)
		{
			return getInputString(idx.ToString(), string.Empty);
		}

		public void Sync()
		{
			string result = format;
			for(int i = 0; i <= 5; i++)
			{
				// Plain Replace, in order 0 to 5: "Hi {0}" with input 0 as "7" gives "Hi 7", and a
				// value containing "{1}" is filled again by the next pass.
				result = result.Replace("{" + i + "}", getParam(i));
			}

			setValue("Value", result);

			SyncVia("Sync");
		}
	}
}
