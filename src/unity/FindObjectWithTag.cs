/*
 * Fetches one active object tagged Tag with GameObject.FindGameObjectWithTag. A hit goes to the
 * Object output and fires On Found; a miss fires On not Found and leaves Object untouched.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.unity
{
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Object", AnchorType.Other)]
	[FlowgraphOutput("On not Found", AnchorType.Event)]
	[FlowgraphNode("FindObjectWithTag")]
	[FlowgraphOutput("On Found", AnchorType.Event)]
	public class FindObjectWithTag : Node 
	{
		public string Tag;

		public FindObjectWithTag()
		{
		}
		
		public void Sync()
		{
			GameObject obj = GameObject.FindGameObjectWithTag(Tag);
			
			if(obj != null)
			{
				getOutputByTitle("Object").Value = obj;
				
				SyncVia("On Found");
			}
			else
			{
				SyncVia("On not Found");
			}
		}
	}
}
