using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The game's calls to its server. Each call runs as a coroutine on the calling script: the server answers a frame
/// later, as a reply over the network would come, and the callback gets the status code and message. The version and
/// mode values the game sends are not used by the server.
/// </summary>
public static class ServerCallHandler
{
	public static void SyncMissionStart(MonoBehaviour caller, float energy, float health, float version, int mode, int level, Action<ServerConstants.ResponceStatusCodes, string> callback)
	{
		caller.StartCoroutine(Call(() => GameServer.StartMission(energy, health, level), callback));
	}

	public static void SyncMissionComplete(MonoBehaviour caller, float energy, float health, float version, int killPoints, int xp, int gold, int cash, int mode, int level, Action<ServerConstants.ResponceStatusCodes, string> callback)
	{
		caller.StartCoroutine(Call(() => GameServer.CompleteMission(energy, health, killPoints, xp, gold, cash, level), callback));
	}

	/// <summary>
	/// itemID 1 refills health, 2 energy.
	/// </summary>
	public static void BuyRefill(MonoBehaviour caller, int itemID, Action<ServerConstants.ResponceStatusCodes, string, int> callback)
	{
		caller.StartCoroutine(Call(() => GameServer.BuyRefill(itemID), (code, msg) => callback(code, msg, itemID)));
	}

	public static void BuyWeaponFromGameplay(MonoBehaviour caller, int gunID, Action<ServerConstants.ResponceStatusCodes, string, int> callback)
	{
		caller.StartCoroutine(Call(() => GameServer.BuyWeapon(gunID), (code, msg) => callback(code, msg, gunID)));
	}

	/// <summary>
	/// The server refuses every receipt, so no product id comes back to the callback.
	/// </summary>
	public static void VerifyInappPurchase(MonoBehaviour caller, string purchaseData, string signature, Action<ServerConstants.ResponceStatusCodes, string, string> callback)
	{
		caller.StartCoroutine(Call(() => GameServer.VerifyPurchase(purchaseData, signature), (code, msg) => callback(code, msg, string.Empty)));
	}

	public static void PrintMessageInLog(string message)
	{
		Debug.Log("Server: " + message);
	}

	static IEnumerator Call(Func<(int code, string message)> request, Action<ServerConstants.ResponceStatusCodes, string> callback)
	{
		yield return null;
		(int code, string message) reply = request();
		callback((ServerConstants.ResponceStatusCodes)reply.code, reply.message);
	}
}
