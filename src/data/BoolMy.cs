/*
 * Returns its bool value for any output name asked of it.
 */
namespace flowgraph.nodes.data
{
	[FlowgraphNode("Bool")]
	[FlowgraphOutput("Value", AnchorType.Bool)]
	public class BoolMy : Node
	{
		public bool value;
		
		public BoolMy()
		{

		}

		public override object getValue(string name)
		{
			return value;
		}
	}
}
