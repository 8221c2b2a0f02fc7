/*
 * Carries a description, a closed flag and a node list, with no anchors or behaviour of its own.
 */
using System;
using System.Collections.Generic;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Group")]
	public class Group : Node 
	{
		public string description;
		public bool isClosed;
		public List<Node> nodes;

		public Group()
		{
		}
	}
}
