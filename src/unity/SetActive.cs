/*
 * Sets the Object input's active state to Active and fires Sync; if the input isn't a GameObject
 * no output fires, so the flow halts here.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.unity
{
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphNode("SetActive")]
	[FlowgraphInput("Object", AnchorType.Other)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class SetActive : Node 
	{
		public bool Active = true;

		public SetActive()
		{
		}

		public void Sync()
		{
			GameObject obj = getInputValue("Object", null) as GameObject;
			if (obj != null)
			{
				obj.SetActive (Active);
				SyncVia("Sync");
				return;
			}
		}
	}
}
