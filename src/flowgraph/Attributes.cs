/*
 * The attributes a node class carries: its menu name, and one per input or output anchor. Node
 * reads them through reflection to build its anchors.
 */
using System;

namespace flowgraph
{
	public enum AnchorType
	{
		Default,
		String,
		Event,
		Other,
		Array,
		Function,
		Integer,
		Float,
		Bool
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class FlowgraphNode : Attribute
	{
		public string name;
		public string colorHex;

		public FlowgraphNode(string name) : this(name, null)
		{
		}

		public FlowgraphNode(string name, string colorHex)
		{
			this.name = name;
			this.colorHex = colorHex;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class FlowgraphInput : Attribute
	{
		public string name;
		public AnchorType type;

		public FlowgraphInput(string name, AnchorType type)
		{
			this.name = name;
			this.type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class FlowgraphOutput : Attribute
	{
		public string name;
		public AnchorType type;

		public FlowgraphOutput(string name, AnchorType type)
		{
			this.name = name;
			this.type = type;
		}
	}
}
