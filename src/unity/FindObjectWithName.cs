/*
 * Looks up an active object by Name with GameObject.Find. On a hit it writes the object straight
 * to the Object output and fires On Found; otherwise it fires On not Found and leaves Object as it
 * was.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.unity
{
	[FlowgraphOutput("Object", AnchorType.Other)]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("On Found", AnchorType.Event)]
	[FlowgraphOutput("On not Found", AnchorType.Event)]
	[FlowgraphNode("FindObjectWithName")]
	public class FindObjectWithName : Node 
	{
		public string Name;

		public FindObjectWithName()
		{
		}

		public void Sync()
		{
			GameObject obj = GameObject.Find(Name);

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
