/*
 * Emits each element of the Array input, one per update. Sync copies the input into items and
 * starts, or ends and fires OnFinished at once when the input is null or empty. Each running
 * update sets Item, fires OnStep and advances. The update that emits the last element also fires
 * OnFinished, so three elements take three updates.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

namespace flowgraph.nodes.common
{
	[System.Serializable]
	[FlowgraphNode("Foreach")]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphInput("Array", AnchorType.Array)]
	[FlowgraphOutput("OnFinished", AnchorType.Default)]
	[FlowgraphOutput("OnStep", AnchorType.Event)]
	[FlowgraphOutput("Item", AnchorType.Other)]
	public class Foreach : Node
	{
		private int totalElements;
		private int currentElement;
		private List<object> items;

		public Foreach()
		{

		}

		public void Sync()
		{
			currentElement = 0;
			totalElements = 0;
			object array = getInputValue("Array", null);
			if (array != null)
			{
				// Any IEnumerable is accepted, so a string yields its characters; a value that
				// isn't one counts as empty.
				System.Collections.IEnumerable arr = array as System.Collections.IEnumerable ?? new object[0];
				items = new List<object>(arr.Cast<object>());
				totalElements = items.Count;
				Debug.Log("ARRAY LENGTH : " + totalElements);
			}
			else
			{
				Debug.LogWarning("INPUT ARRAY IS NULL");
			}

			if (totalElements > 0)
			{
				start();
			}
			else
			{
				end();
				SyncVia("OnFinished");
			}
		}

		public override void update(float dt)
		{
			base.update (dt);

			if(isRunning)
			{
				setValue("Item", items[currentElement]);
				SyncVia("OnStep");
				currentElement++;

				if(currentElement >= totalElements)
				{
					end();
					SyncVia("OnFinished");
				}
			}
		}

		public override float GetProgress()
		{
			if(isRunning && totalElements > 0)
			{
				return Mathf.Clamp01(Mathf.Round(currentElement) / Mathf.Round(totalElements));
			}
			return Mathf.NegativeInfinity;
		}
	}
}
