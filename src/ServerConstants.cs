/// <summary>
/// What the game server answers: the status codes of its replies.
/// </summary>
public static class ServerConstants
{
	public enum ResponceStatusCodes
	{
		Success = GameServer.Success,
		NotEnoughEnergy = GameServer.NotEnoughEnergy,
		NotEnoughGold = GameServer.NotEnoughGold,
		Refused = GameServer.Refused
	}
}
