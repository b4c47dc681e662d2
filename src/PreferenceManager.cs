using UnityEngine;

/// <summary>
/// The player's saved progress and settings in PlayerPrefs. A missing key reads as on a first launch:
/// level 1, the first gun, sound, music and notifications on, nothing hired, shown or rated yet.
/// </summary>
public class PreferenceManager
{
	const string LEVEL_NUMBER = "LEVEL_NUMBER";
	const string LATEST_LEVEL = "LATEST_LEVEL";
	const string FINISHED_LEVEL = "FINISHED_LEVEL_";
	const string SELECTED_GUN = "SELECTED_GUN";
	const string AIRGUN_RATE = "AIRGUN_RATE_";
	const string SQUAD = "SQUAD_";
	const string SQUAD_GUN = "SQUAD_GUN_";
	const string SOUND = "SOUND";
	const string MUSIC = "MUSIC";
	const string NOTIFICATION = "NOTIFICATION";
	const string GAME_TUTORIAL_SHOWN = "GAME_TUTORIAL_SHOWN";
	const string STORE_TUTORIAL_SHOWN = "STORE_TUTORIAL_SHOWN";
	const string PROMO_SHOWN = "PROMO_SHOWN";
	const string PROMO_SHOWN_TWICE = "PROMO_SHOWN_TWICE";
	const string LEADERBOARD_SCORE = "LEADERBOARD_SCORE";
	const string HUNTS = "HUNTS";
	const string KILL_SHOTS = "KILL_SHOTS";
	const string ADS_REMOVED = "ADS_REMOVED";
	const string RATED_US = "RATED_US";
	const string TIMES_PLAYED = "TIMES_PLAYED";

	static bool GetBool(string key, bool defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	/// <summary>
	/// The last level played to its end (one-based).
	/// </summary>
	public static int getLevelNumber()
	{
		return PlayerPrefs.GetInt(LEVEL_NUMBER, 1);
	}

	public static void setLevelNumber(int level)
	{
		PlayerPrefs.SetInt(LEVEL_NUMBER, level);
	}

	/// <summary>
	/// The highest level reached (one-based); the level windows up to it are unlocked.
	/// </summary>
	public static int getLatestLevel()
	{
		return PlayerPrefs.GetInt(LATEST_LEVEL, 1);
	}

	public static void setLatestLevel(int level)
	{
		PlayerPrefs.SetInt(LATEST_LEVEL, level);
	}

	public static bool GetHasFinishedLevel(int level)
	{
		return GetBool(FINISHED_LEVEL + level, false);
	}

	public static void SetHasFinishedLevel(int level, bool finished)
	{
		SetBool(FINISHED_LEVEL + level, finished);
	}

	/// <summary>
	/// Gun list index of the gun the player carries: the offered gun while the player tries it.
	/// </summary>
	public static int getSelectedGun()
	{
		if (SingeltonBase<SmartDiscountManager>.Instance.TryGunOfferActive == 1)
			return SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId;
		return PlayerPrefs.GetInt(SELECTED_GUN, 0);
	}

	public static void setSelectedGun(int gun)
	{
		PlayerPrefs.SetInt(SELECTED_GUN, gun);
	}

	// A gun's clip size, stability and rate of fire (gun list index) are the gun list's.
	public static int getAirGunCapacity(int gun)
	{
		return SingeltonBase<LoadGunData>.Instance.GunDataList[gun].GunClipSize;
	}

	public static float getAirGunStability(int gun)
	{
		return SingeltonBase<LoadGunData>.Instance.GunDataList[gun].GunStability;
	}

	public static float getAirGunRateOfFire(int gun)
	{
		return SingeltonBase<LoadGunData>.Instance.GunDataList[gun].GunRateOfFire;
	}

	// Fire rate upgrade of air guns 1 to 4, in percent.
	public static int getAirGunRate1()
	{
		return PlayerPrefs.GetInt(AIRGUN_RATE + 1, 0);
	}

	public static int getAirGunRate2()
	{
		return PlayerPrefs.GetInt(AIRGUN_RATE + 2, 0);
	}

	public static int getAirGunRate3()
	{
		return PlayerPrefs.GetInt(AIRGUN_RATE + 3, 0);
	}

	public static int getAirGunRate4()
	{
		return PlayerPrefs.GetInt(AIRGUN_RATE + 4, 0);
	}

	/// <summary>
	/// Whether squad member (0 to 3) has been hired.
	/// </summary>
	public static bool getSquad(int member)
	{
		return GetBool(SQUAD + member, false);
	}

	public static void setSquad(int member, bool hired)
	{
		SetBool(SQUAD + member, hired);
	}

	/// <summary>
	/// One-based gun number a squad member carries; 0 before one is given.
	/// </summary>
	public static int getGunForSquad(int member)
	{
		return PlayerPrefs.GetInt(SQUAD_GUN + member, 0);
	}

	public static void setGunForSquad(int member, int gun)
	{
		PlayerPrefs.SetInt(SQUAD_GUN + member, gun);
	}

	public static bool getSoundStatus()
	{
		return GetBool(SOUND, true);
	}

	public static void setSoundStatus(bool on)
	{
		SetBool(SOUND, on);
	}

	public static bool getMusicStatus()
	{
		return GetBool(MUSIC, true);
	}

	public static void setMusicStatus(bool on)
	{
		SetBool(MUSIC, on);
	}

	public static bool getNotificationStatus()
	{
		return GetBool(NOTIFICATION, true);
	}

	public static void setNotificationStatus(bool on)
	{
		SetBool(NOTIFICATION, on);
	}

	// getGameTutorialShowin and setGameTutorialShown are one flag, as are getStoreTutorialShown and
	// setStoreTutorialShowin.
	public static bool getGameTutorialShowin()
	{
		return GetBool(GAME_TUTORIAL_SHOWN, false);
	}

	public static void setGameTutorialShown()
	{
		SetBool(GAME_TUTORIAL_SHOWN, true);
	}

	public static bool getStoreTutorialShown()
	{
		return GetBool(STORE_TUTORIAL_SHOWN, false);
	}

	public static void setStoreTutorialShowin()
	{
		SetBool(STORE_TUTORIAL_SHOWN, true);
	}

	public static bool getIsPromoShown()
	{
		return GetBool(PROMO_SHOWN, false);
	}

	public static void resetIsPromoShown()
	{
		SetBool(PROMO_SHOWN, false);
	}

	public static bool getIsPromoShownTwice()
	{
		return GetBool(PROMO_SHOWN_TWICE, false);
	}

	public static void setIsPromoShownTwice()
	{
		SetBool(PROMO_SHOWN_TWICE, true);
	}

	public static int getLeaderBoardScore()
	{
		return PlayerPrefs.GetInt(LEADERBOARD_SCORE, 0);
	}

	public static void setLeaderBoardScore(int score)
	{
		PlayerPrefs.SetInt(LEADERBOARD_SCORE, score);
	}

	/// <summary>
	/// Missions played to a result screen, won or lost.
	/// </summary>
	public static int getHuntsNumber()
	{
		return PlayerPrefs.GetInt(HUNTS, 0);
	}

	public static void setHuntsNumber(int hunts)
	{
		PlayerPrefs.SetInt(HUNTS, hunts);
	}

	/// <summary>
	/// The experience points the server has added up from the missions completed.
	/// </summary>
	public static int getXP()
	{
		return ServerPreference.GetXP();
	}

	public static int getKillShots()
	{
		return PlayerPrefs.GetInt(KILL_SHOTS, 0);
	}

	public static void setKillShots(int kills)
	{
		PlayerPrefs.SetInt(KILL_SHOTS, kills);
	}

	public static bool AdsRemoved
	{
		get { return GetBool(ADS_REMOVED, false); }
		set { SetBool(ADS_REMOVED, value); }
	}

	public static bool HasRatedUs
	{
		get { return GetBool(RATED_US, false); }
	}

	public static int NumberOfTimesGameIsPlayed
	{
		get { return PlayerPrefs.GetInt(TIMES_PLAYED, 0); }
		set { PlayerPrefs.SetInt(TIMES_PLAYED, value); }
	}
}
