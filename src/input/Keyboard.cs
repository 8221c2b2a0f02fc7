/*
 * Watches one Key while running: OnStarted starts the node, and each running update fires
 * OnKeyDown and OnKeyUp on the frames Unity reports the press and the release.
 */
using UnityEngine;

namespace flowgraph.nodes.input
{
	[FlowgraphNode("Keyboard")]
	[FlowgraphOutput("OnKeyDown", AnchorType.Event)]
	[FlowgraphOutput("OnKeyUp", AnchorType.Event)]
	public class Keyboard : Node 
	{
		public UnityEngine.KeyCode Key;
		
		public Keyboard()
		{

		}

		public override void OnStarted()
		{
			base.OnStarted ();
			
			start ();
		}

		public override void update (float dt)
		{
			base.update (dt);

			if (isRunning)
			{
				if (Input.GetKeyDown(Key))
				{
					SyncVia("OnKeyDown");
				}
				if (Input.GetKeyUp(Key))
				{
					SyncVia("OnKeyUp");
				}
			}
		}

		public override float GetProgress ()
		{
			return Mathf.NegativeInfinity;
		}
	}
}
