/*
 * Sets the SpriteRenderer colour of the GameObject given on the input, which carries the object
 * rather than the renderer, to color. It logs a warning when either is missing and always
 * continues through Sync.
 */
using UnityEngine;

namespace flowgraph.nodes.unity.sprites
{
	[FlowgraphNode("SetColor")]
	[FlowgraphInput("SpriteRenderer", AnchorType.Other)]
	[FlowgraphInput("Sync", AnchorType.Default)]
	[FlowgraphOutput("Sync", AnchorType.Default)]
	public class SetColor : Node
	{
		public Color color;

		public SetColor()
		{

		}

		public void Sync()
		{
			GameObject componentObj = getInputValue("SpriteRenderer", null) as GameObject;

			if (componentObj != null)
			{
				SpriteRenderer render = componentObj.GetComponent<SpriteRenderer>();
				if(render != null)
				{
					render.color = color;
				}
				else
				{
					Debug.LogWarning("Node SetColor didn't find your renderer!");
				}
			}
			else
			{
				Debug.LogWarning("Node SetColor didn't find your gameObject!");
			}

			SyncVia("Sync");
		}
	}
}
