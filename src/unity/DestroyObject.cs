/*
 * Destroys the Object value, if it is a GameObject, after TimeToWait seconds through Unity's
 * delayed Destroy, and continues through Sync either way.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.unity
{
	[FlowgraphNode("DestroyObject")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("Object", AnchorType.Other)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class DestroyObject : Node 
	{
		public float TimeToWait;

		public DestroyObject()
		{
		}

		public void Sync()
		{
			GameObject obj = getValue("Object") as GameObject;
			if (obj != null)
			{
				UnityEngine.Object.Destroy(obj, TimeToWait);
			}

			SyncVia("Sync");
		}
	}
}
