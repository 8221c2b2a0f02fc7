/*
 * The running battle's controller: the last one created is BattleController.Instance, and its
 * battle holds the names of the player and the enemy.
 */
public class Battle
{
	public string PlayerName;
	public string EnemyName;
}

public class BattleController
{
	public static BattleController Instance;
	public Battle battle = new Battle();

	public BattleController()
	{
		Instance = this;
	}
}
