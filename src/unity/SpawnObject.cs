/*
 * On Sync loads the GameObject prefab named by the Prefab input through Resources.Load, instantiates
 * it, sets the copy on Object and fires OnSpawned. A missing prefab only logs a warning.
 */
using UnityEngine;
using System;

namespace flowgraph.nodes.unity
{
	[FlowgraphNode("Spawn")]
	[FlowgraphInput("Prefab", AnchorType.String)]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Object", AnchorType.Other)]
	[FlowgraphOutput("OnSpawned", AnchorType.Event)]
	public class SpawnObject : Node 
	{
		public SpawnObject()
		{
		}

		public void Sync()
		{
			string prefabName = getInputString("Prefab", string.Empty);
			GameObject prefab = Resources.Load<GameObject>(prefabName);
			if (prefab == null)
			{
				Debug.LogWarning("Node Spawn didn't find the prefab " + prefabName + "!");
				return;
			}

			setValue("Object", UnityEngine.Object.Instantiate(prefab));
			SyncVia("OnSpawned");
		}
	}
}
