/*
 * Keeps the player's level progress and chosen level mode in PlayerPrefs, and exposes each saved
 * value as an int or LevelType property. Every getter first writes a default when its key is
 * missing, then reads the stored value back. The private fields therefore only mirror the last
 * value read or written, and PlayerPrefs holds the real state. IncrementSelectedLevel uses
 * SelectedLevelType to pick which saved counters to advance. GetBaseEnemyHealth derives enemy
 * health from the endless counter that method raises.
 */
using UnityEngine;

public class LevelInfoManager : SingeltonBase<LevelInfoManager>
{
	void Start ()
	{
	}
	
	void Update ()
	{
	
	}

	#region Enums
	/// <summary>
	/// Numbering starts at 1, so Missions is saved as 1 in selected_level_type, and Boss, Endless
	/// and SpecialOffer follow as 2, 3 and 4.
	/// </summary>
	public enum LevelType
	{
		Missions = 1,
		Boss,
		Endless,
		SpecialOffer
	}
	#endregion

	#region Mission Vars
	private const int baseEnemyHealth = 28;
	private LevelType selectedLevelType;
	#endregion

	#region Missions Properties
	/// <summary>
	/// Unlike the properties below, these two thresholds are plain fields, fixed at 10 and 15, and
	/// never touch PlayerPrefs.
	/// </summary>
	public int UnlockBossAt {
		get {
			return unlockBossAt;
		}
	}
	public int UnlockEndlessAt {
		get {
			return unlockEndlessAt;
		}
	}

	private int prefSetForOldPlayers;

	private int unlockBossAt = 10;

	private int unlockEndlessAt = 15;

	private int unlockBossFirstTime;

	private int unlockEndlessFirstTime;

	private int selectedSniperLevel;

	private int unlockedSniperLevel;

	private int unlockedBossLevel;
	
	private int bossLevelsCompleted;

	private int selectedBossLevel;

	private int timesPlayedEndlessLevel;
	private int prevBossMissionStatus;
	private int prevEndlessMissionStatus;

	private int numOfBossesUnlocked;
	
	public int NumOfBossesUnlocked
	{
		get { 
			if(!PlayerPrefs.HasKey("num_bosses_unlocked")) {
				PlayerPrefs.SetInt("num_bosses_unlocked",0);
			}
			numOfBossesUnlocked = PlayerPrefs.GetInt("num_bosses_unlocked");
			return numOfBossesUnlocked;
		}
		set { 
			numOfBossesUnlocked = value;
			PlayerPrefs.SetInt("num_bosses_unlocked",numOfBossesUnlocked);
		}
	}

	public int UnlockBossFirstTime
	{
		get { 
			if(!PlayerPrefs.HasKey("unlock_boss_first_time")) {
				PlayerPrefs.SetInt("unlock_boss_first_time",0);
			}
			unlockBossFirstTime = PlayerPrefs.GetInt("unlock_boss_first_time");
			return unlockBossFirstTime;
		}
		set { 
			unlockBossFirstTime = value;
			PlayerPrefs.SetInt("unlock_boss_first_time",unlockBossFirstTime);
		}
	}

	public int UnlockEndlessFirstTime
	{
		get { 
			if(!PlayerPrefs.HasKey("unlock_endless_first_time")) {
				PlayerPrefs.SetInt("unlock_endless_first_time",0);
			}
			unlockEndlessFirstTime = PlayerPrefs.GetInt("unlock_endless_first_time");
			return unlockEndlessFirstTime;
		}
		set { 
			unlockEndlessFirstTime = value;
			PlayerPrefs.SetInt("unlock_endless_first_time",unlockEndlessFirstTime);
		}
	}

	/// <summary>
	/// The stored int is cast straight back to LevelType without a range check, so a saved number
	/// outside the enum comes back as that raw value.
	/// </summary>
	public LevelType SelectedLevelType
	{
		get { 
			if(!PlayerPrefs.HasKey("selected_level_type")) {
				PlayerPrefs.SetInt("selected_level_type",(int)LevelType.Missions);
			}
			selectedLevelType = (LevelType)PlayerPrefs.GetInt("selected_level_type");
			return selectedLevelType;
		}
		set { 
			selectedLevelType = value;
			PlayerPrefs.SetInt("selected_level_type",(int)selectedLevelType);
		}
	}

	/// <summary>
	/// Defaults to 1 on first read. A stored value above 20 is clamped to 20 and written back, so
	/// the saved key is corrected on read. Values below 1 pass through, and the setter stores
	/// anything without clamping.
	/// </summary>
	public int SelectedSniperLevel
	{
		get { 
			if(!PlayerPrefs.HasKey("selected_sniper_level")) {
				PlayerPrefs.SetInt("selected_sniper_level",1);
			}
			selectedSniperLevel = PlayerPrefs.GetInt("selected_sniper_level");
			if(selectedSniperLevel>20)
			{
				selectedSniperLevel=20;
				PlayerPrefs.SetInt("selected_sniper_level",selectedSniperLevel);
			}
			return selectedSniperLevel;
		}
		set { 
			selectedSniperLevel = value;
			PlayerPrefs.SetInt("selected_sniper_level",selectedSniperLevel);
		}
	}

	/// <summary>
	/// Highest unlocked mission level, defaulting to 1. IncrementSelectedLevel keeps it at or below
	/// 20, but the setter accepts any value.
	/// </summary>
	public int UnlockedSniperLevel
	{
		get { 
			if(!PlayerPrefs.HasKey("unlocked_sniper_level")) {
				PlayerPrefs.SetInt("unlocked_sniper_level",1);
			}
			unlockedSniperLevel = PlayerPrefs.GetInt("unlocked_sniper_level");
			return unlockedSniperLevel;
		}
		set { 
			unlockedSniperLevel = value;
			PlayerPrefs.SetInt("unlocked_sniper_level",unlockedSniperLevel);
		}
	}

	/// <summary>
	/// Highest unlocked boss level, defaulting to 1. IncrementSelectedLevel keeps it at or below 5,
	/// but the setter accepts any value.
	/// </summary>
	public int UnlockedBossLevel
	{
		get { 
			if(!PlayerPrefs.HasKey("unlocked_boss_level")) {
				PlayerPrefs.SetInt("unlocked_boss_level",1);
			}
			unlockedBossLevel = PlayerPrefs.GetInt("unlocked_boss_level");
			return unlockedBossLevel;
		}
		set { 
			unlockedBossLevel = value;
			PlayerPrefs.SetInt("unlocked_boss_level",unlockedBossLevel);
		}
	}

	public int BossLevelsCompleted
	{
		get { 
			if(!PlayerPrefs.HasKey("boss_levels_completed")) {
				PlayerPrefs.SetInt("boss_levels_completed",0);
			}
			bossLevelsCompleted = PlayerPrefs.GetInt("boss_levels_completed");
			return bossLevelsCompleted;
		}
		set { 
			bossLevelsCompleted = value;
			PlayerPrefs.SetInt("boss_levels_completed",bossLevelsCompleted);
		}
	}

	/// <summary>
	/// Counts endless runs advanced through IncrementSelectedLevel and feeds GetBaseEnemyHealth.
	/// </summary>
	public int TimesPlayedEndlessLevel
	{
		get { 
			if(!PlayerPrefs.HasKey("Times_Played_endless_level")) {
				PlayerPrefs.SetInt("Times_Played_endless_level",0);
			}
			timesPlayedEndlessLevel = PlayerPrefs.GetInt("Times_Played_endless_level");
			return timesPlayedEndlessLevel;
		}
		set { 
			timesPlayedEndlessLevel = value;
			PlayerPrefs.SetInt("Times_Played_endless_level",timesPlayedEndlessLevel);
		}
	}

	public int SelectedBossLevel
	{
		get { 
			if(!PlayerPrefs.HasKey("selected_boss_level")) {
				PlayerPrefs.SetInt("selected_boss_level",1);
			}
			selectedBossLevel = PlayerPrefs.GetInt("selected_boss_level");
			return selectedBossLevel;
		}
		set { 
			selectedBossLevel = value;
			PlayerPrefs.SetInt("selected_boss_level",selectedBossLevel);
		}
	}


	/// <summary>
	/// Defaults to 0 when absent; nothing in this class changes it except its own setter.
	/// </summary>
	public int SetPreferenceForOldPlayers
	{
		get { 
			if(!PlayerPrefs.HasKey("Preference_for_Old_Players")) {
				PlayerPrefs.SetInt("Preference_for_Old_Players",0);  
			}
			prefSetForOldPlayers = PlayerPrefs.GetInt("Preference_for_Old_Players");
			return prefSetForOldPlayers;
		}
		set { 
			prefSetForOldPlayers = value;
			PlayerPrefs.SetInt("Preference_for_Old_Players",prefSetForOldPlayers);  
		}
	}

	public int PrevBossMissionStatus
	{
		get { 
			if(!PlayerPrefs.HasKey("prev_boss_status")) {
				PlayerPrefs.SetInt("prev_boss_status",0);  //0 is false, 1 is true
			}
			prevBossMissionStatus = PlayerPrefs.GetInt("prev_boss_status");
			return prevBossMissionStatus;
		}
		set { 
			prevBossMissionStatus = value;
			PlayerPrefs.SetInt("prev_boss_status",prevBossMissionStatus);  //0 is false, 1 is true
		}
	}

	public int PrevEndlessMissionStatus
	{
		get { 
			if(!PlayerPrefs.HasKey("prev_endless_status")) {
				PlayerPrefs.SetInt("prev_endless_status",0);  //0 is false, 1 is true
			}
			prevEndlessMissionStatus = PlayerPrefs.GetInt("prev_endless_status");
			return prevEndlessMissionStatus;
		}
		set { 
			prevEndlessMissionStatus = value;
			PlayerPrefs.SetInt("prev_endless_status",prevEndlessMissionStatus);  //0 is false, 1 is true
		}
	}

	#endregion

	#region Methods
	/// <summary>
	/// Adds 3 health per recorded endless play. With TimesPlayedEndlessLevel at 4 this returns 28 +
	/// 12 = 40, and with no saved key it returns 28.
	/// </summary>
	public int GetBaseEnemyHealth() {
		return baseEnemyHealth + (3*TimesPlayedEndlessLevel);
	}
	/// <summary>
	/// Advances progress for whichever mode SelectedLevelType holds. SpecialOffer, or any saved
	/// value outside the enum, matches no case and changes nothing.
	/// </summary>
	public void IncrementSelectedLevel() {
		switch(SelectedLevelType) {
		case LevelType.Missions:
			// The unlock check runs before the selection moves, so the unlocked level rises only
			// when the player was on their furthest level. Unlocked 7 and selected 7 both become
			// 8, while selected 3 with unlocked 7 only moves the selection to 4. At 20 neither
			// value changes.
			if(UnlockedSniperLevel == SelectedSniperLevel && (UnlockedSniperLevel + 1) <= 20) {
				UnlockedSniperLevel += 1;
			}
			if((SelectedSniperLevel + 1) <= 20) {
				SelectedSniperLevel += 1;
			}
			break;
		case LevelType.Boss:
			// Same pattern capped at 5 boss levels: unlocked 4 and selected 4 both become 5, and a
			// selection already at 5 stays put.
			if(UnlockedBossLevel == SelectedBossLevel && (UnlockedBossLevel + 1) <= 5) {
				UnlockedBossLevel += 1;
			}
			if((SelectedBossLevel + 1) <= 5) {
				SelectedBossLevel += 1;
			}
			break;
		case LevelType.Endless:
			// Each increment raises the value GetBaseEnemyHealth returns by 3.
			TimesPlayedEndlessLevel += 1;
			break;
		}
	}
	#endregion
}
