/*
 * Holds one string that getValue returns for any name; setValue overwrites it and stores null for
 * a non-string value.
 */
using System;

namespace flowgraph.nodes.data
{
	[FlowgraphNode("String")]
	[FlowgraphOutput("Value", AnchorType.String)]
	public class StringMy : Node
	{
		public string value;
		
		public StringMy()
		{

		}

		public override object getValue(string name)
		{
			return value;
		}

		public override void setValue(string outputTitle, object value)
		{
			this.value = value as string;
		}
	}
}
