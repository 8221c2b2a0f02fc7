/*
 * One input or output of a node: its title, its anchor type and, on an output, the stored Value.
 */
using System;

namespace flowgraph
{
	[System.Serializable]
	public class Anchor
	{
		public string title;
		public AnchorType anchorType;
		public object Value;

		public Anchor(string title, AnchorType anchorType)
		{
			this.title = title;
			this.anchorType = anchorType;
		}
	}
}
