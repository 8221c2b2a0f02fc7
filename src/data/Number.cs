/*
 * Returns its int value, boxed, for any output name asked of it.
 */
using UnityEngine;

namespace flowgraph.nodes.data
{
	[FlowgraphNode("Number")]
	[FlowgraphOutput("Value", AnchorType.Integer)]
	public class Number : Node
	{
		public int value;
		
		public Number()
		{

		}

		public override object getValue(string name)
		{
			return value;
		}
	}
}
