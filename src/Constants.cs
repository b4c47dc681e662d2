using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's shared static state: the selected mission and its briefing texts, per-mission flags and
/// kill counters, the analytics flow strings, and the player's wallet, which is kept in PlayerPrefs.
/// </summary>
public class Constants
{
	public enum Android_Scene
	{
		MENU,
		STORE,
		LOADING,
		GAMEPLAY,
		LEVELFAILCOMPLETE
	}

	/// <summary>
	/// GOLD comes first, so a Medals field that nothing assigns reads GOLD.
	/// </summary>
	public enum Medals
	{
		GOLD,
		SILVER,
		BRONZE
	}

	/// <summary>
	/// A weapon as the server describes it; id is the server's gun number.
	/// </summary>
	public class WeaponInfo
	{
		public long id;
	}

	/// <summary>
	/// The player's profile as the server last sent it.
	/// </summary>
	public class GangBO
	{
		public int experiencePoints;
	}

	public const bool isAmazonBuild = false;
	public const string FACEBOOK_PAGE_LINK = "https://www.facebook.com/";
	public static Android_Scene Current_Scene = Android_Scene.MENU;

	// The selected mission: one-based level number, episode and mode ("Level" + (n - 1) names the scene),
	// and the briefing texts and rewards copied from its level data.
	public static int Selected_Level = 1;
	public static int CURRENT_EPISODE = 1;
	public static string LevelType = Sniper3DLevelWindow.LevelType.Level.ToString();
	public static bool IsLevelSelected, LevelSwitchFromMenu, CurrentLevelRequiresSniper;
	public static string MissionTitle = "", Objective = "", Target = "", Intel = "", WinMessage = "", FailMessage = "", Level_Message = "";
	public static int TargetImageType, CashReward, Level_XP;

	// Flags of the running mission. BeginPressed holds the enemies until the briefing is closed.
	public static bool BeginPressed, isGameOver, LevelFail, MenuFromPause, missionEnded;
	public static bool isZoomed, ZoomPressed, KillShotActive, DontPause, IsFirstBulletFired, IsMovementOverride, DoubleFoldBegin;
	public static bool IsKilledByPlayer, CivillianWasCop, isGotHit, isDeadByBite, SNIPER_3D_GAMEPLAY_TUTORIAL;
	public static Transform TransForBlood;

	// Counters of the running mission.
	public static int Bullet_Fired, HeadShots, WingShots, totalEnemies, totalSpawn, killBonus;
	public static int kill_count_soldier, kill_count_rocket, kill_count_copCar, kill_count_copter;
	public static int kill_count_classic1, kill_count_classic2, kill_count_planeMg, kill_count_planeRocket, kill_count_bomberMirage;
	public static int Total_Dragons, KIll_count_dragons;
	/// <summary>
	/// Seconds a kill may take for the medal times.
	/// </summary>
	public const float TIME_PER_KILL = 6f;

	// Where the menu was entered from, and what it shows on arrival.
	public static bool isComingFromGameplay, isComingFromLevels, isComingFromTutorial, StoreFromMenu, GotoGunshop, CashSelected;
	public static bool shouldShowPromoWeapon, hasPlayedWithPromo, shoulShowSuggestionScreen;
	/// <summary>
	/// The gun the server offers at a discount; null while there is no offer.
	/// </summary>
	public static WeaponInfo discountedWeaponInfo;
	public static GangBO CachedServerData_GangBO = new GangBO();
	/// <summary>
	/// Localized price of each in-app product, by product id.
	/// </summary>
	public static Dictionary<string, string> InApp_PriceList = new Dictionary<string, string>();
	/// <summary>
	/// Time left on the daily, weekly and monthly rewards; 0 while none runs.
	/// </summary>
	public static float DailyTimer, WeeklyTimer, MonthlyTimer;
	/// <summary>
	/// Result screens seen this session; the rate prompt comes on every SHOW_RATEUS_VALUE-th.
	/// </summary>
	public static int RATEUS_COUNTER;
	public const int SHOW_RATEUS_VALUE = 3;

	// Analytics flows: each step is appended to a string and the whole string is logged as one design event.
	public static string EventFlowString = "", EventFlowString2 = "", EventTutorialString = "", EventTutorialFinish = "";

	const string GUN_UNLOCKED = "GUN_UNLOCKED_";

	static Dictionary<MonoBehaviour, Coroutine> textTypers = new Dictionary<MonoBehaviour, Coroutine>();

	public static void LogGAEvent(string eventName)
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent(eventName);
	}

	public static void ReportEventFlowString()
	{
		LogGAEvent(EventFlowString);
	}

	public static void AppendAndLog(ref string flow, string step)
	{
		flow += step;
		LogGAEvent(flow);
	}

	/// <summary>
	/// Appends the step only to a flow that already holds mark (the flow it belongs to was started).
	/// </summary>
	public static void AppendIfContainsAndLog(ref string flow, string step, string mark)
	{
		if (flow.Contains(mark))
			AppendAndLog(ref flow, step);
	}

	/// <summary>
	/// Kill points of this mission: each kill counter times its enemy kind's points. A rocket soldier
	/// counts as a commando; reaching the exit checkpoint counts as one rocket kill.
	/// </summary>
	public static int getLevelKP()
	{
		return GameMethods.calculateLevelKillPoints(kill_count_soldier, EnemyDO.KP_SOLDIER)
			+ GameMethods.calculateLevelKillPoints(kill_count_rocket, EnemyDO.KP_COMMANDO)
			+ GameMethods.calculateLevelKillPoints(kill_count_copCar, EnemyDO.KP_COPCAR)
			+ GameMethods.calculateLevelKillPoints(kill_count_copter, EnemyDO.KP_COPTER);
	}

	/// <summary>
	/// Cash of this mission: the level's reward, the cash of each kill and the cop-car kill bonuses.
	/// </summary>
	public static int getLevelCash()
	{
		return CashReward + kill_count_soldier * EnemyDO.CASH_SOLDIER + kill_count_rocket * EnemyDO.CASH_ROCKET
			+ kill_count_copCar * EnemyDO.CASH_COPCAR + kill_count_copter * EnemyDO.CASH_COPTER + killBonus;
	}

	/// <summary>
	/// Clears what a mission counted and ended with, before a retry, the next mission or the menu.
	/// </summary>
	public static void reset()
	{
		kill_count_soldier = kill_count_rocket = kill_count_copCar = kill_count_copter = 0;
		kill_count_classic1 = kill_count_classic2 = kill_count_planeMg = kill_count_planeRocket = kill_count_bomberMirage = 0;
		killBonus = 0;
		isGameOver = false;
		LMC.gameplayOver = false;
	}

	// Coins and cash are the gold and cash the game server keeps (ServerPreference): one balance each.
	public static int getPlayerCoins()
	{
		return ServerPreference.GetGold();
	}

	public static void setPlayerCoins(int coins)
	{
		ServerPreference.AddGold(coins - getPlayerCoins());
	}

	public static void incrementPlayerCoins(int coins)
	{
		setPlayerCoins(getPlayerCoins() + coins);
	}

	public static void decrementPlayerCoins(int coins)
	{
		setPlayerCoins(getPlayerCoins() - coins);
	}

	public static int getPlayerCash()
	{
		return ServerPreference.GetCash();
	}

	public static void setPlayerCash(int cash)
	{
		ServerPreference.AddCash(cash - getPlayerCash());
	}

	public static void incrementPlayerCash(int cash)
	{
		setPlayerCash(getPlayerCash() + cash);
	}

	public static int getPlayerXp()
	{
		return PreferenceManager.getXP();
	}

	/// <summary>
	/// gun is the one-based gun number (gun list index + 1); the first gun is the player's from the start.
	/// </summary>
	public static bool getIsGunUnLocked(int gun)
	{
		return PlayerPrefs.GetInt(GUN_UNLOCKED + gun, gun == 1 ? 1 : 0) != 0;
	}

	public static void setIsGunUnLocked(int gun, bool unlocked)
	{
		PlayerPrefs.SetInt(GUN_UNLOCKED + gun, unlocked ? 1 : 0);
	}

	/// <summary>
	/// The sound on the child named soundName of the scene's "AudioContainer" object; null when there is none.
	/// </summary>
	public static AudioSource getAudioFromContainer(string soundName)
	{
		GameObject sound = GameObject.Find("AudioContainer/" + soundName);
		return sound ? sound.GetComponent<AudioSource>() : null;
	}

	/// <summary>
	/// Unsigned difference of two angles in degrees, the short way round: 350 and 10 are 20 apart.
	/// </summary>
	public static float AngleDiff(float a, float b)
	{
		return Mathf.Abs(Mathf.DeltaAngle(a, b));
	}

	/// <summary>
	/// Brings the angle back within one turn, then clamps it to min..max.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360f)
			angle += 360f;
		if (angle > 360f)
			angle -= 360f;
		return Mathf.Clamp(angle, min, max);
	}

	/// <summary>
	/// Word-wraps text to lines of at most lineLength characters; a word longer than a line (text
	/// without spaces) is cut across lines.
	/// </summary>
	public static string ResolveTextSize(string text, int lineLength)
	{
		StringBuilder lines = new StringBuilder();
		int column = 0;
		foreach (string word in text.Split(' '))
		{
			if (column > 0 && column + 1 + word.Length > lineLength)
			{
				lines.Append('\n');
				column = 0;
			}
			else if (column > 0)
			{
				lines.Append(' ');
				column++;
			}
			foreach (char c in word)
			{
				if (column == lineLength)
				{
					lines.Append('\n');
					column = 0;
				}
				lines.Append(c);
				column++;
			}
		}
		return lines.ToString();
	}

	/// <summary>
	/// Counts the text from one whole number to another over time seconds, on the runner's coroutines.
	/// </summary>
	public static void AnimateText(MonoBehaviour runner, Text text, int from, int to, float time)
	{
		runner.StartCoroutine(CountText(text, from, to, time));
	}

	/// <summary>
	/// Types text into destination on the runner's coroutines: after startDelay seconds, one character every
	/// timeOfTyping seconds. A runner types one text at a time.
	/// </summary>
	public static void TextTyper(MonoBehaviour runner, string text, Text destination, float startDelay, float timeOfTyping)
	{
		StopTextTyper(runner);
		textTypers[runner] = runner.StartCoroutine(TypeText(text, destination, startDelay, timeOfTyping));
	}

	public static void StopTextTyper(MonoBehaviour runner)
	{
		Coroutine typer;
		if (textTypers.TryGetValue(runner, out typer))
		{
			runner.StopCoroutine(typer);
			textTypers.Remove(runner);
		}
	}

	// Both run on real time, so a dialog or result shown while the game is paused or frozen still animates.
	static IEnumerator CountText(Text text, int from, int to, float time)
	{
		for (float start = Time.unscaledTime; Time.unscaledTime - start < time; )
		{
			text.text = ((int)Mathf.Lerp(from, to, (Time.unscaledTime - start) / time)).ToString();
			yield return null;
		}
		text.text = to.ToString();
	}

	static IEnumerator TypeText(string text, Text destination, float startDelay, float timeOfTyping)
	{
		for (float end = Time.unscaledTime + startDelay; Time.unscaledTime < end; )
			yield return null;
		foreach (char c in text)
		{
			destination.text += c;
			for (float end = Time.unscaledTime + timeOfTyping; Time.unscaledTime < end; )
				yield return null;
		}
	}
}
