/*
 * Gives the whole vector on Value and its parts on X, Y and Z. getValue matches the name exactly,
 * so any other name also returns the whole vector.
 */
using UnityEngine;

namespace flowgraph.nodes.data
{
	[FlowgraphNode("Vector3")]
	[FlowgraphOutput("Z", AnchorType.Other)]
	[FlowgraphOutput("Value", AnchorType.Other)]
	[FlowgraphOutput("X", AnchorType.Other)]
	[FlowgraphOutput("Y", AnchorType.Other)]
	public class Vector3My : Node
	{
		public Vector3 value = new Vector3(0, 0, 0);
		
		public Vector3My()
		{

		}

		public override object getValue(string name)
		{
			if(name == "X") return value.x;
			else if(name == "Y") return value.y;
			else if(name == "Z") return value.z;
			else return value;
		}
	}
}
