/*
 * Runs the end-of-mission results screen. When enabled, it hides the gameplay UI and calls
 * SetValues. SetValues computes the time bonus, accuracy and totals, updates tutorial and progress
 * flags, logs analytics, starts the count-up animation and sends the result to the server.
 * Constants.isGameOver selects the loss path throughout: fail panels appear at once, while a win's
 * panels slide in only after the server call succeeds. The Retry, Next and Menu handlers clear the
 * shared Constants counters and leave through LoadingScene, with SwitchScreenScript.Target naming
 * the destination.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Linq;

public class LevelWinFail : MonoBehaviour
{
    /// <summary>
    /// Matched as a substring of the loaded scene name; a match grants one kill point in SetValues.
    /// </summary>
    private const string TrainingLevel = "TrainingLevel";

    public AnimateTweenUsingPositionArray MainScreen;
    public AnimateTweenUsingPositionArray BottomArea;

    public GameObject bgscreenWin;
    public GameObject bgscreenFail;

    public Text CashReward;
    public Text TimeBonusText;
    public Text AccuracyText;
    public Text HeadShots;
    public Text TotalReward;
    public Text TotalRewardGems;

    public Text Message;
    public Text connectingScreenTxt;
    public Text totalKP;

    public GameObject WinTitle;
    public GameObject LoseTitle;

    public GameObject MenuButton;
    public GameObject HudItems;
    public GameObject GameItems;
    public GameObject rewardedADBtn;

    int reward;
    int xp;

    public Transform[] WinContextComponents;
    public Transform[] FailContextComponents;
    public AnimateTweenUsingPositionArray retryOnlyDialouge;
    /// <summary>
    /// The delay before the result screen on a loss. OnEnable sets it to 0, and
    /// ServerCallMissionComplete also waits on it.
    /// </summary>
    float waitTime = 4.0f;
    /// <summary>
    /// The cash paid by the rewarded video. SetValues replaces the starting 1000 with the total
    /// reward on a win, or 0 on a loss.
    /// </summary>
    int goldReward = 1000;

    public AnimateTweenUsingPositionArray MissionCash;
    public AnimateTweenUsingPositionArray TimeBonusCash;
    public AnimateTweenUsingPositionArray AccuracyCash;
    public AnimateTweenUsingPositionArray HeadShotCash;
    
	Sniper3dEpisodeInfo _EpisodeInfo;
    Sniper3DEnemyHandler enemyhandler; 
    float timeBonusValue;
    float AccuracyValue;

    bool IsMissionAFailure;
    void Start()
    {
        // Start runs after the first OnEnable, so SetValues has already run. Restoring normal time
        // lets the scaled-time Invoke calls and WaitForSeconds waits in this class proceed.
        Time.timeScale = 1;
        _EpisodeInfo = FindObjectOfType<Sniper3dEpisodeInfo>();

        if( FindObjectOfType<Sniper3DGameplayTutorialManager>() )
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().gameObject.SetActive(false);
        }
        Constants.missionEnded = true;

        SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowLevelEndAd();
        SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowCrossPromotionOnNoInventory(Constants.Selected_Level);

        Invoke("enableProps", 1 );             
    }

    void Update()
    {
        // Polled every frame, so the button appears as soon as an ad finishes loading, including
        // the reload that AddReward requests.
        if( !TapdaqManager.IsRewardedAdLoaded )
        {
            rewardedADBtn.SetActive(false);
        }
        else
        {
            rewardedADBtn.SetActive(true);
        }
    }

    void enableProps()
    {
        if( FindObjectOfType<EnvironmentManager>() )
        {
            FindObjectOfType<EnvironmentManager>().EnableProps(); 
        } 
    }

    void OnEnable()
    {
        // Must be looked up before SetValues, which reads totalEnemies from it to compute
        // accuracy.
        enemyhandler = FindObjectOfType<Sniper3DEnemyHandler>();

        Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
        if (Constants.shouldShowPromoWeapon && !Constants.hasPlayedWithPromo)
        {
            Constants.hasPlayedWithPromo = true;
        }
        Methods.resumeGame();
        // Each results screen, win or loss, counts as one hunt; the total is submitted at the end
        // of SetValues.
        PreferenceManager.setHuntsNumber(PreferenceManager.getHuntsNumber() + 1);
        HudItems.SetActive(false);
        GameItems.SetActive(false);
        Constants.BeginPressed = false;
        SetValues();
        // On a loss, the fail screen is shown after waitTime (0 on both branches) without waiting
        // for the server. A win's panels appear only when ServerCallMissionComplete succeeds.
        if (Constants.isGameOver)
        {
            if (Constants.isDeadByBite)
            {
                Constants.isDeadByBite = false;
                waitTime = 0;
            }
            else
            {
                waitTime = 0;
            }
            Invoke("ShowLevelWinFail", waitTime);
        }
    }
   

    private void ShowLevelWinFail()
    {
        bgscreenFail.SetActive(true);
        bgscreenWin.SetActive(false);
        // Moves both panels to position 0, each with its own timing value.
        BottomArea.MoveToPostion(0,false, 0.2f);
        MainScreen.MoveToPostion(0,false, 0.6f);
    }

    private void ShowAdd()
    {
        Debug.Log("Mopub show request to admanager");
        SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowAd();
    }

    public void OnMainMenu()
    {
        Constants.isComingFromLevels = true;
        ShowAdd();
        // Per-mission counters are cleared so the next mission starts from zero.
        Constants.reset();
        int Normal = 0;
        Constants.Total_Dragons = Normal;
        Constants.KIll_count_dragons = Normal;

        Constants.WingShots = Normal;
        Constants.HeadShots = Normal;
        // A pending tutorial takes precedence. Otherwise the gameplay flag is set only when a
        // suggestion or promo screen is due.
        if (!PreferenceManager.getGameTutorialShowin())
        {
            Constants.isComingFromTutorial = true;
        }
        else if (Constants.shoulShowSuggestionScreen || Constants.hasPlayedWithPromo)
        {
            Constants.isComingFromGameplay = true;
        }
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Menu", ":Play");
        // The destination is stored in SwitchScreenScript.Target before LoadingScene loads;
        // OnRetry and OnNext follow the same pattern.
        SwitchScreenScript.Target = "Menu";
        Application.LoadLevel("LoadingScene");

        SingeltonBase<MainMenu>.Instance.LoadMenuItems();
    }
    

    public void RestartMission()
    {
        OnRetry();
    }

    public void OnRetry()
    {
        ShowAdd();
        Constants.reset();
        int Normal = 0;
        Constants.Total_Dragons = Normal;
        Constants.KIll_count_dragons = Normal;
        Constants.WingShots = Normal;
        Constants.HeadShots = Normal;
        // The Retry tag is added once per event flow, so repeated retries do not append it again.
        if (!Constants.EventFlowString.Contains("Retry"))
        {
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString, ":Retry", "FreeDialogue");
        }

        // Energy is checked locally first. The server then confirms the start, and energy is spent
        // only on its Success reply.
        if (EnergyManager.HasEnoughEnergyToPlay())
        {
            ServerCallHandler.SyncMissionStart(this, EnergyManager.EnergyValue, HealthManager.HealthValue, 3f, 1, Constants.Selected_Level, (ServerConstants.ResponceStatusCodes code, string msg) => {
                switch (code)
                {
                    case ServerConstants.ResponceStatusCodes.Success:
                        EnergyManager.UseEnergy();
                        Constants.Bullet_Fired = 0;
                        // Reloads the current scene through the loading scene.
                        SwitchScreenScript.Target = Application.loadedLevelName;
                    Application.LoadLevel("LoadingScene");
                        break;
                    // The server can still refuse for lack of energy, in which case the player is
                    // sent on as if they had pressed Next.
                    case ServerConstants.ResponceStatusCodes.NotEnoughEnergy:
                        OnNext();
                        break;
                    default:
                        // Any other status leaves for the menu, whose Play shows the server's
                        // error and retries from there.
                        OnMainMenu();
                        break;
                }
            });
        }
        else
        {
            // Without enough energy, retry falls back to OnNext.
            OnNext();
        }
    }

    private void OnMoreGames()
    {
    }

    public void OnRewardedVideoButton()
    {
        SingeltonBase<TapdaqManager>.Instance.ShowRewardedVideo(AddReward);
    }
    /// <summary>
    /// The reward type is ignored: goldReward, as set by SetValues, is paid, then another rewarded
    /// ad is requested.
    /// </summary>
    private void AddReward(Tapdaq.TDVideoReward type)
    {
        Constants.incrementPlayerCash(goldReward);
        SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Rewarded);
    }

    public void OnNext()
    {
        Constants.isComingFromLevels = true;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Victory:Next");
        ShowAdd();
        Constants.reset();
        int Normal = 0;
        Constants.Total_Dragons = Normal;
        Constants.KIll_count_dragons = Normal;
        Constants.WingShots = Normal;
        Constants.HeadShots = Normal;
        if (!PreferenceManager.getGameTutorialShowin())
        {
            Constants.isComingFromTutorial = true;
        }
        else
        {
            Constants.isComingFromGameplay = true;
        }
        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":Next", "TutorialComplete");
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Next", ":Play");
        // Only levels up to 2 chain straight into a level scene. For example, Selected_Level 2
        // sets Target to "Level2" and then raises Selected_Level to 3. Higher levels return to the
        // menu.
        if (Constants.Selected_Level <= 2)
        {
            SwitchScreenScript.Target = "Level" + (Constants.Selected_Level);
            Constants.Selected_Level++;
        }
        else
        {
            SwitchScreenScript.Target = "Menu";
        }
        Application.LoadLevel("LoadingScene");

        SingeltonBase<MainMenu>.Instance.LoadMenuItems();
    }

    /// <summary>
    /// Copies a level's mission texts, cash reward and minimum XP into Constants, and flags the
    /// level as requiring a sniper.
    /// </summary>
    private void setMissionDetails(Sniper3DLevelData data)
    {
        Constants.MissionTitle = data.Title;
        Constants.Objective = data.Objective;
        Constants.Target = data.Target;
        Constants.Intel = data.Intel;
        Constants.WinMessage = data.WinCaseMessage;

        Constants.FailMessage = data.FailCaseMessage;

        Constants.CashReward = data.CashCost;

        Constants.Level_Message = data.Message1;
        Constants.Level_XP = data.MinimumXP;
        Constants.CurrentLevelRequiresSniper = true;
    }

    void SetValues()
    {
        int Cash = Constants.getLevelCash();
        
        int Gold = Constants.HeadShots;
        
        int KillPoints;
        
        float missionTime = SingeltonBase<GameManager>.Instance.getMissionCompleteTime();
        float bulletsFired = SingeltonBase<GameManager>.Instance.getBulletsFired();
        // Example: a 25 s mission gives 1000 / 25 = 40. A 5 s mission gives 200, clamped down to
        // 100, and a 200 s mission gives 5, raised to 10.
        timeBonusValue = Mathf.Clamp(Mathf.Round(1000 / missionTime), 10, 100);
        // Enemies per bullet times ten; for example, 6 enemies and 4 shots give 15. bulletsFired
        // is a float, so zero shots give infinity, which the win branch later turns into 0 through
        // its > 1000 check.
        AccuracyValue = Mathf.Round(enemyhandler.totalEnemies / bulletsFired * 10);

        // Scenes whose name contains "TrainingLevel" award one kill point; all others award none.
        if (Application.loadedLevelName.Contains(TrainingLevel))
        {
            KillPoints = 1;
        }
        else
        {

            KillPoints = 0;
        }
        int xP = Constants.getLevelKP();



        if (xP == 0)
        {
            IsMissionAFailure = true;
        }

        // Must be worked out before the three setters below. It is true only when the selected
        // level is a tutorial level whose flag is still unset, which is the first time that level
        // reaches this screen.
        bool hasPlayerFinishedCompletedTutorial = false;

        if ((Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
            ||
            Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2() ||
            Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            hasPlayerFinishedCompletedTutorial = true;
        }
        else if (Constants.Selected_Level - 1 >= 3)
        {
            hasPlayerFinishedCompletedTutorial = false;
        }


        // Each tutorial flag is set on the first visit, win or loss, so later visits to the same
        // level no longer count as a tutorial finish.
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2() )
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial2(true);
        }

        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3() )
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial3(true);
        }

        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() )
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
        }

        // A level already recorded as finished earns no XP on replay; otherwise a win stores it as
        // the latest level. The finished flag itself is set only after the server confirms the
        // win.
        if (PreferenceManager.GetHasFinishedLevel(Constants.Selected_Level))
        {
            xP = 0;
        }
        else
        {
            if( !Constants.isGameOver )
            {
                PreferenceManager.setLatestLevel(SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel);
            }                 
        }

        Debug.Log("Cash : " + Cash);
        Debug.Log("Gold : " + Gold);
        Debug.Log("KillPoints : " + KillPoints);

        if (Constants.isGameOver)
        {
            foreach (Transform winContext in WinContextComponents)
            {
                winContext.gameObject.SetActive(false);
            }
            foreach (Transform failContext in FailContextComponents)
            {
                failContext.gameObject.SetActive(true);
            }

            // Analytics are sent only for non-negative level numbers.
            if (Constants.Selected_Level >= 0)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Failure");
                SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "CartoonEnv",  "Fail", "Mission" + Constants.Selected_Level.ToString(), 0);
            }
            Constants.shoulShowSuggestionScreen = true;
            LoseTitle.SetActive(true);
            WinTitle.SetActive(false);
            reward = Cash;
            // On a loss, XP is half a percent of the level cash, truncated. For example, 2000 cash
            // gives 10, and 150 gives 0.
            Constants.Level_XP = (int)(reward * 0.005f);
        }
        else
        {
            
            if (Constants.Selected_Level >= 0)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Success");
                SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete,"CartoonEnv", "Success", "Mission" + Constants.Selected_Level.ToString(), 0);
            }

            LoseTitle.SetActive(false);
            WinTitle.SetActive(true);
            MenuButton.SetActive(true);

            // The menu button is hidden on the first pass through a tutorial level and shown
            // otherwise.
            if (hasPlayerFinishedCompletedTutorial)
            {
                MenuButton.SetActive(false);
            }
            else
            {
                MenuButton.SetActive(true);
            }
                
            foreach (Transform winContext in WinContextComponents)
            {
                winContext.gameObject.SetActive(true);
            }
            foreach (Transform failContext in FailContextComponents)
            {
                failContext.gameObject.SetActive(false);
            }
            Constants.shoulShowSuggestionScreen = false;

            // Missions and Endless advance the selected level, while Boss and Endless record a
            // status of 1 for the previous run.
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions ||
                SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
            {
                SingeltonBase<LevelInfoManager>.Instance.IncrementSelectedLevel();
            }

            if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
            {
                SingeltonBase<LevelInfoManager>.Instance.PrevBossMissionStatus = 1;
            }
            else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
            {
                SingeltonBase<LevelInfoManager>.Instance.PrevEndlessMissionStatus = 1;

                Sniper3DTutorialPreferenceManager.SetHasBeenThroughEndlessTutorial(true);
            }
        }

        int totalReward = 0;
        if (Constants.isGameOver)
        {
            // A loss shows zeros and sends no cash, XP or video reward.
            CashReward.text = "0";
            HeadShots.text = "0";
            TotalReward.text = "0";
            TotalRewardGems.text = "0"; ;
            xP = 0;
            Cash = 0;
            CashReward.text = Cash.ToString();
            goldReward = 0;
        }
        else
        {
            CashReward.text = Cash.ToString();
            TimeBonusText.text = timeBonusValue.ToString();

            // Anything above 1000, such as the infinite value from zero shots, is shown and
            // counted as 0.
            if (AccuracyValue > 1000)
            {
                AccuracyValue = 0;
            }
            AccuracyText.text = AccuracyValue.ToString();
            HeadShots.text = Constants.HeadShots.ToString();
            Cash += Constants.HeadShots * 10;
            // The total is the time bonus plus accuracy, for example 40 + 15 = 55. Headshots go to
            // the gem total instead, and the rewarded video pays the same amount as the total.
            totalReward = Convert.ToInt32(Mathf.Round(timeBonusValue + AccuracyValue));
            TotalReward.text = totalReward.ToString();
            TotalRewardGems.text = Gold.ToString();
            goldReward = totalReward;
        }
        // The count-up parses the label texts written above, so it must start after they are set.
        StartCoroutine(AnimateStats());

        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":LoadingStart", "TutorialComplete");
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Result", ":Play");

        // The leaderboard score is cumulative: the stored score plus this mission's total, saved
        // back after submitting.
        int ldscore = PreferenceManager.getLeaderBoardScore() + totalReward;
        SingeltonBase<LeaderBoardManager>.Instance.OnAddScoreToLeaderBorad(ldscore);
        // Sends the total reward as cash and the headshot count as gold; won is false on a loss.
        StartCoroutine(ServerCallMissionComplete(totalReward, Gold, KillPoints, xP, !Constants.isGameOver));

        PreferenceManager.setLeaderBoardScore(ldscore);

        PlayServicesManager.SubmitScoreXP( PreferenceManager.getXP() );
        PlayServicesManager.SubmitScoreKILLS( PreferenceManager.getKillShots() );
        PlayServicesManager.SubmitScoreHUNTS( PreferenceManager.getHuntsNumber() );
    }

    /// <summary>
    /// Reveals the stat labels in sequence: all are hidden, then after a 2 s pause each counts up
    /// from 0 at 0.25 s intervals. The total is then built in stages as each cash tween finishes.
    /// First it counts to the time bonus, then to time bonus plus accuracy, and the gem count
    /// follows only when headshots are non-zero.
    /// </summary>
    IEnumerator AnimateStats()
    {
        CashReward.gameObject.SetActive(false);
        TimeBonusText.gameObject.SetActive(false);
        AccuracyText.gameObject.SetActive(false);
        HeadShots.gameObject.SetActive(false);
        TotalReward.gameObject.SetActive(false);
        TotalRewardGems.gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        CashReward.gameObject.SetActive(true);
        Constants.AnimateText(this, CashReward, 0, Convert.ToInt32(CashReward.text), 0.2f);
        yield return new WaitForSeconds(0.25f);
        TimeBonusText.gameObject.SetActive(true);
        Constants.AnimateText(this, TimeBonusText, 0, Convert.ToInt32(TimeBonusText.text), 0.2f);
        yield return new WaitForSeconds(0.25f);
        AccuracyText.gameObject.SetActive(true);
        Constants.AnimateText(this, AccuracyText, 0, Convert.ToInt32(AccuracyText.text), 0.2f);
        yield return new WaitForSeconds(0.25f);
        HeadShots.gameObject.SetActive(true);
        Constants.AnimateText(this, HeadShots, 0, Convert.ToInt32(HeadShots.text), 0.2f);
        yield return new WaitForSeconds(0.25f);
        yield return new WaitForSeconds(0.25f);
        int currentReward = Convert.ToInt32(TotalReward.text);
        TotalReward.text = "0";
        TotalRewardGems.text = "0";
        TotalReward.gameObject.SetActive(true);
        TotalRewardGems.gameObject.SetActive(true);
        TimeBonusCash.MoveToPostion(0, true, 1, () =>
        {
            // The labels are parsed back with Convert.ToInt32, so they must hold whole numbers.
            Constants.AnimateText(this, TotalReward, 0, Convert.ToInt32(TimeBonusText.text), 0.2f);
            AccuracyCash.MoveToPostion(0, true, 1, () =>
            {
                Constants.AnimateText(this, TotalReward, Convert.ToInt32(TimeBonusText.text), Convert.ToInt32(TimeBonusText.text) + Convert.ToInt32(AccuracyText.text), 0.2f);
                if (HeadShots.text != "0")
                {
                    HeadShotCash.MoveToPostion(0, true, 0.3f, () =>
                    {
                        Constants.AnimateText(this, TotalRewardGems, 0, Convert.ToInt32(HeadShots.text), 0.2f);
                    });
                }
            });
        });
    }

    /// <summary>
    /// Sends the mission result to the server. On success it records a win, may offer the promo
    /// weapon after a loss, and shows the panels with the matching background. Any other status
    /// starts the coroutine again with the same arguments, so it repeats until the server replies
    /// with Success.
    /// </summary>
    IEnumerator ServerCallMissionComplete(int cashToGive, int goldToGive, int killPointsToGive, int xpToGive, bool won)
    {
        // A loss waits 1 s and then waitTime - 1 s; a win waits one frame.
        if(Constants.isGameOver)
        {
            yield return new WaitForSeconds(1);

            yield return new WaitForSeconds( waitTime - 1);
        }
        else
        {
            yield return null;
        }

        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallSent", "TutorialComplete");
        ServerCallHandler.SyncMissionComplete(this, EnergyManager.EnergyValue, HealthManager.HealthValue, 3f, killPointsToGive, xpToGive, goldToGive, cashToGive, 1, Constants.Selected_Level, (ServerConstants.ResponceStatusCodes code, string msg) => {
            if (code == ServerConstants.ResponceStatusCodes.Success)
            {
                Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallReceiveSuccess", "TutorialComplete");
                if(won)
                {
                    // Marking the level finished here makes later replays earn no XP in SetValues.
                    PreferenceManager.SetHasFinishedLevel(Constants.Selected_Level, true);
                }
                else
                {
                    // The promo weapon is offered after a loss only when a discounted gun exists
                    // and is still locked, the player has at least 11 experience points, and the
                    // promo has been shown once but not twice.
                    if (Constants.discountedWeaponInfo != null && !Constants.getIsGunUnLocked((int)Constants.discountedWeaponInfo.id) &&
                        Constants.CachedServerData_GangBO.experiencePoints >= 11 && PreferenceManager.getIsPromoShown() && !PreferenceManager.getIsPromoShownTwice())
                    {
                        Constants.shouldShowPromoWeapon = true;
                        // Records the second showing so this offer is not repeated.
                        PreferenceManager.resetIsPromoShown();
                        PreferenceManager.setIsPromoShownTwice();

                        if(retryOnlyDialouge != null) {

                            Constants.EventFlowString += ":FreeDialogue";
                            Constants.ReportEventFlowString();
                            retryOnlyDialouge.MoveToPostion(0);
                        }
                    }
                }

                // For a loss, these repeat the panel moves that ShowLevelWinFail already made.
                BottomArea.MoveToPostion(0,false, 0.2f);
                MainScreen.MoveToPostion(0,false, 0.6f);

                if (Constants.isGameOver)
                {
                    bgscreenFail.SetActive(true);
                    bgscreenWin.SetActive(false);
                }
                else
                {
                    bgscreenWin.SetActive(true);
                    bgscreenFail.SetActive(false);
                }
                Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":LoadingEnd", "TutorialComplete");
            }
            else
            {
                Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":CallFail", "TutorialComplete");
                // Each retry goes through the same wait at the top of the coroutine before calling
                // again.
                StartCoroutine(ServerCallMissionComplete(cashToGive, goldToGive, killPointsToGive, xpToGive, won));
            }
        });
    }
}
