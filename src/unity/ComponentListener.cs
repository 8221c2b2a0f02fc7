/*
 * Sets acceptsEvents during init and starts itself when OnStarted is called.
 */
using UnityEngine;

namespace flowgraph.nodes.unity
{
	[FlowgraphNode("ComponentListener")]
	[FlowgraphOutput("OnPause", AnchorType.Default)]
	[FlowgraphOutput("OnQuit", AnchorType.Default)]
	[FlowgraphOutput("OnDisable", AnchorType.Default)]
	[FlowgraphOutput("OnEnable", AnchorType.Default)]
	[FlowgraphOutput("OnResume", AnchorType.Default)]
	public class ComponentListener : Node 
	{
		public float TimeToWait;

		public ComponentListener()
		{
		}

		public override void init()
		{
			base.init();

			acceptsEvents = true;
		}

		public override void OnStarted()
		{
			base.OnStarted ();
			
			start ();
		}
	}
}
