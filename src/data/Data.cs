/*
 * Returns the stored object, hidden from the inspector, for any output name.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.data
{
	[FlowgraphOutput("Value", AnchorType.Other)]
	public class Data : Node
	{
		[HideInInspector]
		public System.Object value;

		public Data()
		{

		}

		public override object getValue (string name)
		{
			return value;
		}
	}
}
