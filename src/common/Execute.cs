/*
 * Runs childGraph as a nested graph. init and start point childGraph.parentNode at this node so
 * End nodes inside can reach it. SyncFrom starts the child at the input whose name arrived, and
 * update forwards each dt to the child. With a child graph present, either end overload stops the
 * child and fires an output, "Sync" or the given name, while forceEnd only stops the child.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Graph")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class Execute : Node
	{
		public Graph childGraph;

		public Execute()
		{

		}

		/// <summary>
		/// Lists End nodes in the child graph that would end this node through a named output,
		/// meaning those with SyncNode set and a non-empty SyncName; the list is empty when there
		/// is no child graph.
		/// </summary>
		public List<End> findAllEnds()
		{
			List<End> ends = new List<End>();

			if(childGraph != null)
			{
				foreach(Node node in childGraph.nodes)
				{
					if(node is End)
					{
						End end = node as End;
						if(end.SyncNode && end.SyncName != null && end.SyncName != string.Empty)
						{
							ends.Add(end);
						}
					}
				}
			}
			return ends;
		}

		public override void init()
		{
			base.init();

			if (childGraph != null)
			{
				childGraph.parentNode = this;
			}

			acceptsEvents = true;
		}

		public override void SyncFrom(string func)
		{
			start (func);
		}
		
		public void start(string inputName)
		{
			base.start();

			if(childGraph != null)
			{
				childGraph.parentNode = this;
				GameConsole.Log("Executing child graph " + childGraph.name + " parent = " + childGraph.parentNode.Title);
				
				childGraph.startGraph (inputName);
			}
			else
			{
				GameConsole.LogError ("This graph node has no child graph!");
			}
		}

		public void end(string via)
		{
			base.end ();

			if (childGraph != null)
			{
				childGraph.Stop ();
				SyncVia (via);
			}
			else
			{
				GameConsole.LogError("This graph node has no child graph!");
			}
		}

		public override void end()
		{
			base.end();

			if(childGraph != null)
			{
				GameConsole.Log("Finished executing child graph " + childGraph.name);
				childGraph.Stop();
				SyncVia("Sync");
			}
			else
			{
				GameConsole.LogError("This graph node has no child graph!");
			}
		}

		public override void forceEnd()
		{
			childGraph?.Stop();
		}

		public override void update(float dt)
		{
			base.update(dt);

			if(childGraph != null)
			{
				childGraph.update(dt);
			}
		}
	}
}
