/*
 * Declares anchors for a prefab name, Sync, the spawned Object and OnSpawned, and adds no members
 * of its own.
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
	}
}
