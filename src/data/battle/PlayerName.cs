/*
 * Reads the player name from BattleController.Instance.battle, or returns an empty string when
 * there is no instance; setValue is overridden to do nothing.
 */
using System;

namespace flowgraph.nodes.data.battle
{
	[FlowgraphNode("PlayerName")]
	[FlowgraphOutput("Value", AnchorType.String)]
	public class PlayerName : Node
	{
		public PlayerName()
		{

		}

		public override object getValue(string name)
		{
			if (BattleController.Instance != null)
			{
				return BattleController.Instance.battle.PlayerName;
			}

			return string.Empty;
		}
		
		public override void setValue (string outputTitle, object value)
		{
		}
	}
}
