/*
 * Returns its float value for any output name asked of it.
 */
namespace flowgraph.nodes.data
{
	[FlowgraphNode("Float")]
	[FlowgraphOutput("Value", AnchorType.Float)]
	public class Float : Node
	{
		public float value;
		
		public Float()
		{

		}

		public override object getValue(string name)
		{
			return value;
		}
	}
}
