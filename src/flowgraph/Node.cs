/*
 * The base of every node. The constructor builds the input and output anchors from the class's
 * FlowgraphInput and FlowgraphOutput attributes. SyncVia fires an output along the graph's links,
 * and SyncFrom runs the parameterless method named after the input that was reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace flowgraph
{
	/// <summary>
	/// Graph drives every node in a fixed order: it sets graph and calls init on each node, then
	/// OnStarted on each, then update every frame only while both the graph and the node have
	/// isRunning set. start and end are the overridable points that switch isRunning.
	/// </summary>
	[System.Serializable]
	public class Node
	{
		public Graph graph;
		public string title;
		public bool isRunning;
		public bool acceptsEvents;
		public List<Anchor> inputs = new List<Anchor>();
		public List<Anchor> outputs = new List<Anchor>();

		public Node()
		{
			// Anchors are built per instance, so each node holds its own output Values, and
			// Graph.connect retyping an Other input changes only this node's anchor.
			foreach (FlowgraphInput input in GetType().GetCustomAttributes<FlowgraphInput>())
			{
				inputs.Add(new Anchor(input.name, input.type));
			}
			foreach (FlowgraphOutput output in GetType().GetCustomAttributes<FlowgraphOutput>())
			{
				outputs.Add(new Anchor(output.name, output.type));
			}
		}

		public virtual string Title
		{
			get
			{
				// A set title wins; otherwise the FlowgraphNode name is used, else the class name,
				// so a Probe, which has no such attribute, shows "Probe".
				if (!string.IsNullOrEmpty(title))
				{
					return title;
				}
				FlowgraphNode node = GetType().GetCustomAttribute<FlowgraphNode>();
				return node != null ? node.name : GetType().Name;
			}
		}

		public virtual void init()
		{
		}

		public virtual void OnStarted()
		{
		}

		public virtual void update(float dt)
		{
		}

		public virtual void start()
		{
			isRunning = true;
		}

		public virtual void end()
		{
			isRunning = false;
		}

		public virtual void forceEnd()
		{
			isRunning = false;
		}

		public virtual float GetProgress()
		{
			// Negative infinity marks a node that reports no progress.
			return float.NegativeInfinity;
		}

		public Anchor getInput(string name)
		{
			return inputs.FirstOrDefault(anchor => anchor.title == name);
		}

		public Anchor getOutputByTitle(string name)
		{
			return outputs.FirstOrDefault(anchor => anchor.title == name);
		}

		public void SyncVia(string outputName)
		{
			// The matching links are copied first so that a target which adds links while it runs
			// does not break this loop; each target runs to completion, with everything it fires,
			// before the next link in add order is followed.
			foreach (Link link in graph.links.Where(link => link.from == this && link.output == outputName).ToList())
			{
				link.to.SyncFrom(link.input);
			}
		}

		public virtual void SyncFrom(string inputName)
		{
			// Only a parameterless instance method, public or not, whose name equals the input
			// title is called; value inputs such as "0" or "text" match no method and are passed
			// over.
			MethodInfo method = GetType().GetMethod(inputName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
			{
				// DoNotWrapExceptions lets an exception from the node's method surface as itself
				// rather than inside a TargetInvocationException.
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}

		public object getInputValue(string name, object defaultValue)
		{
			// Values are pulled when read: the first link into this input is found and its source
			// node is asked through getValue; an unlinked input gives defaultValue.
			Link link = graph.links.FirstOrDefault(l => l.to == this && l.input == name);
			return link != null ? link.from.getValue(link.output) : defaultValue;
		}

		public string getInputString(string name, string defaultValue)
		{
			object value = getInputValue(name, null);
			return value != null ? value.ToString() : defaultValue;
		}

		public virtual object getValue(string name)
		{
			Anchor output = getOutputByTitle(name);
			// A name with no output falls back to the linked input of that name, so asking a node
			// for an input passes on the value of the node wired into it.
			return output != null ? output.Value : getInputValue(name, null);
		}

		public virtual void setValue(string outputName, object value)
		{
			// outputName must name an output; otherwise getOutputByTitle gives null and this line
			// throws a NullReferenceException.
			getOutputByTitle(outputName).Value = value;
		}
	}
}
