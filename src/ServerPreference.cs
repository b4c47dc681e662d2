/// <summary>
/// The player's balances as the game server keeps them: gold, cash, experience and training points.
/// </summary>
public static class ServerPreference
{
	public static int GetGold()
	{
		return GameServer.Gold;
	}

	public static int GetCash()
	{
		return GameServer.Cash;
	}

	public static int GetXP()
	{
		return GameServer.Experience;
	}

	/// <summary>
	/// Training points count like the latest level does: 2 means no training mission cleared yet.
	/// </summary>
	public static int GetTP()
	{
		return GameServer.TrainingPoints;
	}

	/// <summary>
	/// A negative amount spends.
	/// </summary>
	public static void AddGold(int amount)
	{
		GameServer.AddGold(amount);
	}

	public static void AddCash(int amount)
	{
		GameServer.AddCash(amount);
	}
}
