/*
 * Builds and drives the level-selection panel for one episode. GenerateLevelsPanelForEpisode marks
 * each level locked or selected from the saved latest level, replaces the buttons with new ones
 * and fills each from the episode data. Clicks then update the selection, and LevelSelected copies
 * a level's texts and rewards into static Constants. Levels are numbered globally: a level's index
 * in its episode is its number minus one minus LevelToUnlockEpisode, so with the default of 10,
 * level 12 is index 1. CurrentLevel comes from GetLatestLevel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Sniper3DLevelManager : MonoBehaviour {

    [Tooltip("Is Level Panel Grid or Scroll")]
    public bool isScrollablePanel;
    /// <summary>
    /// Zero-based index into _EpisodeInfo._EpisodeData, one less than the episode number passed in.
    /// </summary>
    private int EpisodeNum = 0;

    [Tooltip("Level Button Object to be created in LevelButtonContainer")]
    public GameObject LevelButtonPrefab;

    [Tooltip("The Parent Container of LevelButtons")]
    public GameObject LevelButtonContainer;

    [Tooltip("Level Info For All Episodes")]
    public Sniper3dEpisodeInfo _EpisodeInfo;

    private MainMenu MenuScript;

    public AnimateTweenUsingPositionArray IAPScreen;

    private int SelectedGunID, OtherGunID;
    private int CurrentLevel;
    private bool IsStart = false;
    private int TrainingLevelsPlayed = 0;

    private Sniper3DLevelWindow[] windows;

    // FOR GRID 
    public Transform ContentWindow;

    public IEnumerator Start()
    {
        yield return new WaitForSeconds(0.2f);
        MenuScript = SingeltonBase<MainMenu>.Instance;
        MenuScript.LevelsEpisode = GetComponent<AnimateTweenUsingPositionArray>();
        SetLatestLevel();
    }

    public void GenerateLevelsPanelForEpisode(int _episodeNum)
    {
        // Episode numbers start at 1; zero or negative numbers leave the panel unchanged.
        if (_episodeNum < 1)
            return;
        EpisodeNum = _episodeNum-1;
        IsStart = true;
        CurrentLevel = GetLatestLevel();

        int latestLevel = PreferenceManager.getLatestLevel();

        // for locking and unlocking levels
        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            // With LevelToUnlockEpisode at 10, index 2 is unlocked when the saved latest level is
            // 12 or more, and it is selected when that level is exactly 12.
            if (latestLevel >= i + _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = false;
            }
            else
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = true;
            }

            if (i + _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode == latestLevel)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true;
            }
            else
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false;
            }
        }

        // delete all child level buttons if any
        windows = GetComponentsInChildren<Sniper3DLevelWindow>();
        if (windows != null && windows.Length > 0)
        {
            foreach (Sniper3DLevelWindow window in windows)
            {
                // Detaching before Destroy keeps the old buttons out of the
                // GetComponentsInChildren call below, because Destroy takes effect only at the end
                // of the frame.
                window.transform.parent = null;
                Destroy(window.gameObject);
            }
        }

        //generate number of levels
        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            GameObject window = Instantiate(LevelButtonPrefab);
            window.transform.parent = LevelButtonContainer.transform;
            // Scale is reset after parenting, because assigning a parent keeps the world scale.
            window.transform.localScale = new Vector3(1, 1, 1);
        }
        windows = null;
        // Buttons get their level index in the order GetComponentsInChildren returns them.
        windows = GetComponentsInChildren<Sniper3DLevelWindow>();
        int _index = 0;

        // setting data for levels
        foreach (Sniper3DLevelWindow window in windows)
        {
            window.SetWindow(_EpisodeInfo._EpisodeData[EpisodeNum], _index);
            _index++;
        }

        if (isScrollablePanel)
        {
            ScrollToCurrent();
        }
    }


    public void ScrollToCurrent()
    {
        if (CurrentLevel >= 3)
        {
            ContentWindow.localPosition = new Vector3(0, ContentWindow.localPosition.y, ContentWindow.localPosition.z);
            // From level 3 on, x is reset and then moved left by 250 per level past 3 (wrapping
            // every 27 levels) plus 300; for level 5, (5-3)*250+300 gives x = -800.
            ContentWindow.localPosition += Vector3.left * ((((CurrentLevel - 3) % 27) * 250) + 300);
        }
    }

    //if an Episode > bought. CurrentLevel - 1 is greater then Locked Level avoid the visibilty of Locked Levels. 
    public void AvoidLockedLevelShow()
    {
        // CurrentLevel is clamped to the latest level only when it is more than one past it; the
        // logged mission index is CurrentLevel - 1.
        if (CurrentLevel - 1 > GetLatestLevel())
            CurrentLevel = GetLatestLevel();

        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, "" + ":Missions" + (CurrentLevel - 1), ":Play");
    }

    public int ReturnLevelForGA()
    {
        // Zero-based mission index, the same value AvoidLockedLevelShow logs.
        return CurrentLevel - 1;
    }

    void Update()
    {
       
    }


    void OnPlayButtonPressed()
    {
        GunBuyStoreTutorial GunBuyS = FindObjectOfType<GunBuyStoreTutorial>();
        if(GunBuyS)
        {
            LeanTween.cancel(GunBuyS.StartButtonEp1.gameObject);            
        }

        Constants.Selected_Level = CurrentLevel;

        // Levels above 15 turn on the second environment and lower levels the first; level 16
        // gives 15, which is over 14.
        if (Constants.Selected_Level - 1 > 14)
        {
            FindObjectOfType<EnvironmentManager>().TurnOnEnvironment2();
        }
        else
        {
            FindObjectOfType<EnvironmentManager>().TurnOnEnvironment1();
        }

        Constants.LevelType = Sniper3DLevelWindow.LevelType.Level.ToString();
        // CurrentLevel must lie within this episode's range, or the computed index falls outside
        // _LevelData.
        LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[CurrentLevel - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode]);

        Play();
    }

    void Play()
    {
        // Reaches MainMenu's OnPlayButtonPressed by name through SendMessage.
        FindObjectOfType<MainMenu>().SendMessage("OnPlayButtonPressed");
    }

    /// <summary>
    /// Reads the clicked level's global number from Constants.Selected_Level, marks it as selected
    /// and refreshes every existing button from the data.
    /// </summary>
    public void OnLevelWindowClicked()
    {
        // when we click a window
        CurrentLevel = Constants.Selected_Level;

        // setting which window is selected
        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            // The global level number is turned into this episode's index, as for the data below.
            if (i == CurrentLevel - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true;
            }
            else
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false;
            }
        }
        int _index = 0;

        // Uses the buttons found by the last GenerateLevelsPanelForEpisode call, so that method
        // must run first.
        foreach (Sniper3DLevelWindow window in windows)
        {
            window.SetWindow(_EpisodeInfo._EpisodeData[EpisodeNum], _index);
            _index++;
        }
            LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[CurrentLevel - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode]);
    }

    // THIS IS TO AVOID THE SELECTED LEVEL DATA DONT TRANSFER TO GUN_BUY SCREEN
    public void setLevelInfoInConstants()
    {
        // Reads the current episode at the selected global level's index in it.
        LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[Constants.Selected_Level - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode]);
    }

    /// <summary>
    /// Copies one level's texts, rewards and image type into the static Constants fields.
    /// </summary>
    public void LevelSelected(Sniper3DLevelData data)
    {
        Constants.MissionTitle = data.Title;
        Constants.Objective = data.Objective;
        Constants.Target = data.Target;
        Constants.Intel = data.Intel;
        Constants.WinMessage = data.WinCaseMessage;
        Constants.FailMessage = data.FailCaseMessage;
        Constants.TargetImageType = (int)data.imageType;

        Constants.CashReward = data.CashCost;
        Constants.Level_Message = data.Message1;
        Constants.Level_XP = data.MinimumXP;
    }


    public void OpenSurvivalLevel()
    {
        FindObjectOfType<MainMenu>().SendMessage("OnPlayButtonPressed");
    }

    /// <summary>
    /// Takes an episode index: it copies only the reward fields, sets Selected_Level from
    /// CurrentLevel and always marks the level as needing a sniper.
    /// </summary>
    public void LevelSelected(int index)
    {
        Sniper3DLevelData data = _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[index];
        Constants.CashReward = data.CashCost;
        Constants.Level_Message = data.Message1;
        Constants.Level_XP = data.MinimumXP;
        Constants.Selected_Level = CurrentLevel;

            Constants.CurrentLevelRequiresSniper = true;
    }

    public void SetLatestLevel()
    {
        CurrentLevel = GetLatestLevel();
    }

    public int GetLatestLevel()
    {
        // Ignores saved progress: returns 1 until the gameplay tutorial is done, and 19 after
        // that.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            return 1;
        }

        return 19;
    }

    /// <summary>
    /// Hides the first button whose LevelID is 0 and moves the content one unit left.
    /// </summary>
    private void DisableTutorial()
    {
        foreach (Sniper3DLevelWindow window in windows)
        {
            if (window.LevelID == 0)
            {
                window.gameObject.SetActive(false);
                ContentWindow.localPosition += Vector3.left;
                break;
            }
        }
    }
}
