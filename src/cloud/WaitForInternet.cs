/*
 * Holds the flow until InternetChecker.InternetAvaible is true, polling it on each running update,
 * then ends and fires OnHaveInternet.
 */
using System;

namespace flowgraph.nodes.cloud
{
	[System.Serializable]
	[FlowgraphOutput("OnHaveInternet", AnchorType.Event)]
	[FlowgraphInput("Sync", AnchorType.Default)]
	public class WaitForInternet : Node 
	{
		public WaitForInternet()
		{
		}	    

		public void Sync()
		{	
			start();
		}

		public override void update(float dt)
		{
			base.update (dt);

			if (isRunning)
			{
				if (InternetChecker.InternetAvaible)
				{
					end();
					SyncVia("OnHaveInternet");
				}
			}
		}
	}
}
