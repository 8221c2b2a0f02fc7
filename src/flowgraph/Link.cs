/*
 * One connection of a graph: from a node's output, by name, to another node's input, by name.
 */
using System;

namespace flowgraph
{
	[System.Serializable]
	public class Link
	{
		public Node from;
		public string output;
		public Node to;
		public string input;

		public Link(Node from, string output, Node to, string input)
		{
			this.from = from;
			this.output = output;
			this.to = to;
			this.input = input;
		}
	}
}
