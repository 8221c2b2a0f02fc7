/*
 * Returns the assigned GameObject, or null if unset, for any output name.
 */
using UnityEngine;

namespace flowgraph.nodes.data
{
	[FlowgraphNode("Prefab")]
	[FlowgraphOutput("Value", AnchorType.Other)]
	public class Prefab : Node
	{		
		public GameObject value;
		
		public Prefab()
		{

		}

		public override object getValue(string name)
		{
			return value;
		}
	}
}
