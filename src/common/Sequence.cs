/*
 * After Sync, fires Sync1 through Sync4 on four successive updates and ends on the fifth.
 */
using System;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Sequence")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Sync1", AnchorType.Default)]
	[FlowgraphOutput("Sync2", AnchorType.Default)]
	[FlowgraphOutput("Sync3", AnchorType.Default)]
	[FlowgraphOutput("Sync4", AnchorType.Default)]
	public class Sequence : Node 
	{
		private int idx;

		public Sequence()
		{
		}

		public void Sync()
		{
			start ();
		}

		public override void start ()
		{
			base.start ();
			idx = 0;
		}

		public override void update (float dt)
		{
			base.update (dt);

			if (idx < 4)
			{
				idx++;
				// Index 0 is a placeholder: idx is raised before the lookup, so values 1 to 4 pick
				// the four outputs.
				string[] names = new string[] {"" , "Sync1", "Sync2", "Sync3", "Sync4"};
				SyncVia(names[idx]);
			}
			else
			{
				end();
			}
		}
	}
}
