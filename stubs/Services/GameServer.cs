// Stand-in for the game server: in-process, no network; keeps the player's balances in PlayerPrefs and answers from them.
using UnityEngine;

public static class GameServer {
	/// <summary>Status codes of the answers.</summary>
	public const int Success = 0, NotEnoughEnergy = 1, NotEnoughGold = 2, Refused = 3;
	/// <summary>One mission takes one unit of energy.</summary>
	const int MissionEnergy = 1;
	/// <summary>A refill of energy or health costs this much gold (the price the game checks before asking).</summary>
	const int RefillPrice = 10;

	const string Key = "Server.";

	public static int Gold { get { return PlayerPrefs.GetInt(Key + "Gold"); } }
	public static int Cash { get { return PlayerPrefs.GetInt(Key + "Cash"); } }
	public static int Experience { get { return PlayerPrefs.GetInt(Key + "XP"); } }
	/// <summary>Training points, counted from 2 as the latest level is (2 means no training mission cleared).</summary>
	public static int TrainingPoints { get { return PlayerPrefs.GetInt(Key + "TP", 2); } }
	static float Energy { get { return PlayerPrefs.GetFloat(Key + "Energy"); } }

	public static void AddGold(int amount) { PlayerPrefs.SetInt(Key + "Gold", Gold + amount); }
	public static void AddCash(int amount) { PlayerPrefs.SetInt(Key + "Cash", Cash + amount); }

	static void SyncPlayer(float energy, float health) {
		PlayerPrefs.SetFloat(Key + "Energy", energy);
		PlayerPrefs.SetFloat(Key + "Health", health);
	}

	/// <summary>Takes the player's energy and health as the game reports them; a mission starts only with energy left.</summary>
	public static (int code, string message) StartMission(float energy, float health, int level) {
		SyncPlayer(energy, health);
		if (Energy < MissionEnergy) return (NotEnoughEnergy, "Not enough energy for mission " + level);
		PlayerPrefs.SetFloat(Key + "Energy", Energy - MissionEnergy);
		return (Success, "Mission " + level + " started");
	}

	/// <summary>Credits the mission's rewards: kill points go to the training points.</summary>
	public static (int code, string message) CompleteMission(float energy, float health, int killPoints, int xp, int gold, int cash, int level) {
		SyncPlayer(energy, health);
		PlayerPrefs.SetInt(Key + "XP", Experience + xp);
		PlayerPrefs.SetInt(Key + "TP", TrainingPoints + killPoints);
		AddGold(gold);
		AddCash(cash);
		return (Success, "Mission " + level + " complete");
	}

	/// <summary>Sells a refill for RefillPrice gold; the game then fills its own energy or health.</summary>
	public static (int code, string message) BuyRefill(int itemId) {
		if (Gold < RefillPrice) return (NotEnoughGold, "Not enough gold for a refill");
		AddGold(-RefillPrice);
		return (Success, "Refill " + itemId + " bought");
	}

	/// <summary>Records the gun as bought; the game takes the offer's price from its own balance.</summary>
	public static (int code, string message) BuyWeapon(int gunId) {
		PlayerPrefs.SetInt(Key + "Gun" + gunId, 1);
		return (Success, "Gun " + gunId + " bought");
	}

	/// <summary>No receipt is taken as paid: verification always refuses.</summary>
	public static (int code, string message) VerifyPurchase(string purchaseData, string signature) {
		return (Refused, "Purchase not verified");
	}
}
