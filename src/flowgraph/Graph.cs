/*
 * A set of nodes and the links between them. startGraph inits the nodes and fires the Start nodes
 * of the given SyncName; the host then pumps update each frame and passes its events in through
 * sendEvent; Stop force-ends every running node.
 */
using System;
using System.Collections.Generic;
using flowgraph.nodes.common;

namespace flowgraph
{
	[System.Serializable]
	public class Graph
	{
		public string name;
		public List<Node> nodes = new List<Node>();
		public List<Link> links = new List<Link>();
		public Node parentNode;
		public bool isRunning;

		public void connect(Node from, string output, Node to, string input)
		{
			links.Add(new Link(from, output, to, input));

			// An input declared Other takes the type of the output linked to it.
			Anchor target = to.getInput(input);
			Anchor source = from.getOutputByTitle(output);
			if (target != null && source != null && target.anchorType == AnchorType.Other)
			{
				target.anchorType = source.anchorType;
			}
		}

		public void startGraph(string inputName)
		{
			isRunning = true;
			foreach (Node node in nodes)
			{
				node.graph = this;
				node.init();
			}
			foreach (Node node in nodes)
			{
				node.OnStarted();
			}
			foreach (Node node in new List<Node>(nodes))
			{
				Start start = node as Start;
				if (start != null && start.SyncName == inputName)
				{
					start.Sync();
				}
			}
		}

		public void update(float dt)
		{
			foreach (Node node in new List<Node>(nodes))
			{
				if (isRunning && node.isRunning)
				{
					node.update(dt);
				}
			}
		}

		public void Stop()
		{
			isRunning = false;
			foreach (Node node in nodes)
			{
				if (node.isRunning)
				{
					node.forceEnd();
				}
			}
		}

		public void sendEvent(string eventName)
		{
			foreach (Node node in new List<Node>(nodes))
			{
				if (isRunning && node.isRunning && node.acceptsEvents)
				{
					Execute execute = node as Execute;
					if (execute != null)
					{
						execute.childGraph?.sendEvent(eventName);
					}
					else
					{
						node.SyncVia(eventName);
					}
				}
			}
		}
	}
}
