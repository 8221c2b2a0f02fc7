/*
 * Steps through an array only when asked. Sync copies the Array value, publishes Length and, if
 * there are elements, starts and emits the first one. Each further Increment emits the next Item
 * and Index and fires OnStep, ending after the last. end always fires OnFinished, so empty input
 * finishes at once.
 */
using System;
using System.Linq;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("While")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("Array", AnchorType.Array)]
	[FlowgraphInput("Increment", AnchorType.Function)]
	[FlowgraphOutput("OnFinished", AnchorType.Default)]
	[FlowgraphOutput("OnStep", AnchorType.Event)]
	[FlowgraphOutput("Item", AnchorType.Other)]
	[FlowgraphOutput("Length", AnchorType.Integer)]
	[FlowgraphOutput("Index", AnchorType.Integer)]
	public class While : Node 
	{
		private int totalElements;
		private int currentElement;
		private object[] items;

		public While()
		{
		}
		
		public void Sync()
		{
			currentElement = 0;
			totalElements = 0;
			object array = getValue("Array");

			if(array != null)
			{
				var  a = array as System.Collections.IEnumerable ?? new object[0];
				// OfType drops null elements, so [a, null, b] gives Length 2. Any IEnumerable is
				// accepted; a value that isn't one counts as empty.
				items = a.OfType<object>().ToArray();
				totalElements = items.Length;
			}
			setValue("Length", totalElements);

			if(totalElements > 0)
			{
				start ();
				Increment ();
			}
			else
			{
				end();
			}
		}

		public override void start ()
		{
			base.start ();
		}

		public override void end ()
		{
			base.end ();
			SyncVia("OnFinished");
		}

		private void Increment()
		{
			setValue("Item", items[currentElement]);
			setValue("Index", currentElement);
			SyncVia("OnStep");
			currentElement++;

			if(currentElement >= totalElements)
			{
				end();
			}
		}

		public override float GetProgress()
		{
			if(isRunning && totalElements > 0)
			{
				return UnityEngine.Mathf.Clamp01(UnityEngine.Mathf.Round (currentElement) / UnityEngine.Mathf.Round (totalElements));
			}
			return float.NegativeInfinity;
		}
	}
}
