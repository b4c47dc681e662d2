/*
 * Drives the level-selection screen, which has four tabs: missions, boss, endless and special
 * offer, indexed 0 to 3 in DisabledButtons and SelectedButtons. Each tab handler stores its
 * LevelType in the LevelInfoManager singleton and then calls AnimatePanelsOnScreenView, which
 * slides the panels according to that type. For missions and boss, it also refreshes the level
 * text inside a tween callback. Start syncs the unlocked level, advances the boss unlock counters,
 * opens a tab and sizes the progress bars. Update counts down the special offer and restarts it
 * when it reaches zero. Buying the offer either spends coins through the store script or starts an
 * in-app gold purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class LevelWindowManager : MonoBehaviour {

    /// <summary>
    /// Only _EpisodeData[0] is read, and mission number N maps to _LevelData[N - 1].
    /// </summary>
    public Sniper3dEpisodeInfo NormalLevelsInfo;
    /// <summary>
    /// Boss levels are read the same way: boss number N maps to _EpisodeData[0]._LevelData[N - 1].
    /// </summary>
    public Sniper3dEpisodeInfo BossLevelInfo;

    public GameObject LevelsPanel;
    public GameObject EndlessPanel;

    /// <summary>
    /// Each of these tweens is sent to position 1 to leave view and to position 0 to come into
    /// view, as AnimatePanelsOnScreenView uses them.
    /// </summary>
    public AnimateTweenUsingPositionArray SpecialOfferPanel;
    public AnimateTweenUsingPositionArray MissionsPanel;
    public AnimateTweenUsingPositionArray EndlessPanelTween;
    public AnimateTweenUsingPositionArray MissionsButtons;

    public Text MissionTitle;
    public Text MissionTarget;
    public Text MissionDescription;

    /// <summary>
    /// Only the Image component is toggled, by UpdateArrowButtons.
    /// </summary>
    public Image PrevButton;
    public Image NextButton;

    public GameObject BossLockedButton;
    public GameObject EndlessLockedButton;

    public GameObject MissionsFillBar;
    public GameObject BossFillBar;

    public Text EnergyValue;
    public Text GoldValue;
    public Text XPValue;

    /// <summary>
    /// Indexed by tab (0 missions, 1 boss, 2 endless, 3 special offer). Element 3 also carries the
    /// Button that is made non-interactable when no offer gun exists.
    /// </summary>
    public GameObject[] DisabledButtons;
    /// <summary>
    /// Exactly the entry for the current tab is active.
    /// </summary>
    public GameObject[] SelectedButtons;

    public GameObject menuScreenModel;
    /// <summary>
    /// Indexed by SelectedBossLevel - 1, so it needs one entry per boss level.
    /// </summary>
    public GameObject[] _3DModelsCameras;
    public GameObject RenderPlane;

    public GameObject bossOverlay;
    public GameObject EndlessOverlay;

    public GameObject bossComingSoon;
    public GameObject EndlessComingSoon;

    public GameObject StartButton;

    public GameObject BuyButton;
    public Text bossOverlayText;
    public Text EndlessOverlayText;

    public Text OriginalPriceText;
    public Text DiscountedPriceText;
    public Text DiscountText;
    public Text DiscountText1;
    public Text SpecialOfferTimer;
    public Text SniperName;
    public GameObject GunsParent;
    /// <summary>
    /// Indexed by the offer's gunModelIndex; only the offered gun is shown.
    /// </summary>
    public GameObject[] GunsModels;

    /// <summary>
    /// Indexed by each level's imageType cast to int.
    /// </summary>
    public Sprite[]    targetLevelImages;
    public Image       targetImage;

    public AnimateTweenUsingPositionArray CongratsPanel;
    /// <summary>
    /// Also indexed by gunModelIndex and shown after a coin purchase.
    /// </summary>
    public GameObject[] RewardGuns;
    public Text RewardAmount;
    public Text RewardType;
    public Text GunBuyRewradDescription;
    public GameObject rewardIcon;

    SmartDiscountManager discountManager;
    int LatestNormalLevel = 0;
    NewStoreScript storeScript;
    /// <summary>
    /// Makes the preference sync in SetLatestLevel run only once per instance.
    /// </summary>
    bool isFirstTime = true;

    public MissionsScreenTutorialManager missionTutorialManager;

    /// <summary>
    /// Set when Start has already opened the boss tab, so that the missions tab is not opened over
    /// it.
    /// </summary>
    bool MissionTypeClicked = false;

    /// <summary>
    /// Remaining offer time, refreshed every frame by Update.
    /// </summary>
    TimeSpan ts ;

    /// <summary>
    /// Snapshot of the running offer, taken at Start after one frame and again when the offer tab
    /// opens. onSpecialOfferBuyClicked prices against the latest snapshot.
    /// </summary>
    private SmartDiscountManager.DiscountedGunData discountedGunData;

    /// <summary>
    /// Start is a coroutine so that the offer data can be read after waiting to the end of the
    /// first frame.
    /// </summary>
    IEnumerator Start()
    {
        SingeltonBase<MainMenu>.Instance.LevelModes = GetComponent<AnimateTweenUsingPositionArray>();
        // This runs first so that every UnlockedSniperLevel check below sees the synced value.
        SetLatestLevel();

        // The threshold rises by 5 per boss unlocked. For example, with UnlockBossAt 10 and
        // NumOfBossesUnlocked 1, the threshold is 15. At level 15 the counter becomes 2, so the
        // next threshold is 20. This means each crossing counts only once.
        if(SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel >= (SingeltonBase<LevelInfoManager>.Instance.UnlockBossAt+5*SingeltonBase<LevelInfoManager>.Instance.NumOfBossesUnlocked))
        {
            // On the very first unlock, the boss tab is opened and the flag is set. This branch
            // does not raise UnlockedBossLevel.
            if (SingeltonBase<LevelInfoManager>.Instance.UnlockBossFirstTime == 0)
            {
                SingeltonBase<LevelInfoManager>.Instance.UnlockBossFirstTime = 1;
                MissionTypeClicked = true;
                onBossMissionsClicked();
                SingeltonBase<LevelInfoManager>.Instance.NumOfBossesUnlocked += 1;
            }
            else
            {
                SingeltonBase<LevelInfoManager>.Instance.NumOfBossesUnlocked += 1;
                // Boss levels are capped at 5.
                if (SingeltonBase<LevelInfoManager>.Instance.UnlockedBossLevel + 1 <= 5)
                    SingeltonBase<LevelInfoManager>.Instance.UnlockedBossLevel += 1;
            }
        }
        // This branch runs even if the boss tab was just opened above, and switches the view back
        // to missions.
        if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel >= SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessAt && SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessFirstTime == 0)
        {
            SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessFirstTime = 1;
            onNormalMissionsClicked();
        }
        else
        {
            // Otherwise the missions tab opens, unless the boss tab is already showing.
            if(!MissionTypeClicked)
                onNormalMissionsClicked();
        }
        
        // The width is (UnlockedSniperLevel - 1) / 20. For example, level 11 gives 0.5, level 1
        // gives 0, and level 21 fills the bar.
        MissionsFillBar.transform.localScale = new Vector3((SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel-1) / 20.0f, 1.0f, 1.0f);

        if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel < SingeltonBase<LevelInfoManager>.Instance.UnlockBossAt)
        {
            BossFillBar.transform.localScale = new Vector3(0.0f, 1.0f, 1.0f);
        }
        else
        {
            // The width is completed boss levels out of 5. For example, 2 completed gives 0.4.
            BossFillBar.transform.localScale = new Vector3(SingeltonBase<LevelInfoManager>.Instance.BossLevelsCompleted / 5.0f, 1.0f, 1.0f);
        }

        // These references are used later by the buy and confirmation handlers.
        discountManager = FindObjectOfType<SmartDiscountManager>();
        storeScript = FindObjectOfType<NewStoreScript>();

        yield return new WaitForEndOfFrame();
        discountedGunData = SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject;
        // When no offer gun exists, the offer tab button is disabled and the timer shows a
        // placeholder.
        if (SingeltonBase<SmartDiscountManager>.Instance.GunFound == 0)
        {
            DisabledButtons[3].GetComponent<Button>().interactable = false;
            SpecialOfferTimer.text = "--:--";
        }
    }
   
    /// <summary>
    /// Each frame, the remaining time is formatted as days:hours:minutes:seconds. For example, 1
    /// day, 2 h, 3 min and 4 s shows as "01:02:03:04".
    /// </summary>
    void Update ()
    {
        ts = SingeltonBase<SmartDiscountManager>.Instance.RemainingOfferTime();
        SpecialOfferTimer.text = String.Format("{0:00}:{1:00}:{2:00}:{3:00}", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);

        //when the timer reach zero.. start a new one
        if (ts.TotalSeconds <= 0)
        {
            // At or past zero, the end event is logged and the discount is recalculated. The end
            // time is then set to now plus OfferDays, and the start event is logged. That second
            // log reads RunningOfferObject after the recalculation.
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":Ended");
            SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();
            SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = DateTime.Now;
            // The end time is set in two steps, first to now and then moved forward. For example,
            // with OfferDays 3, the offer ends three days from this frame.
            SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime.AddDays(SingeltonBase<SmartDiscountManager>.Instance.OfferDays);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":Started");
        }


    } 
    

    //Switch Between Tabs
    public void onNormalMissionsClicked()
    {
        // Only the missions path sets Constants.IsLevelSelected here.
        Constants.IsLevelSelected = true;
        setDisabledButtons(0);
        setSelectedButton(0);
        SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType = LevelInfoManager.LevelType.Missions;

        // The boss model cameras and the render plane are switched back on only by
        // Update3DModelCamera.
        foreach (GameObject obj in _3DModelsCameras)
        {
            obj.SetActive(false);
        }

        RenderPlane.SetActive(false);
        // Of the four tabs, only this one shows the Start button.
        StartButton.SetActive(true);
        bossOverlay.SetActive(false);
        EndlessOverlay.SetActive(false);
        DisableSpecialOffersPanel();
        AnimatePanelsOnScreenView();
    }

    public void onBossMissionsClicked()
    {
        // This handler does not turn on any boss model camera. Update3DModelCamera is called from
        // the arrow handlers.
        setDisabledButtons(1);
        setSelectedButton(1);
        SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType = LevelInfoManager.LevelType.Boss;
        StartButton.SetActive(false);
        bossOverlay.SetActive(false);
        EndlessOverlay.SetActive(false);
        DisableSpecialOffersPanel();
        AnimatePanelsOnScreenView();
    }

    public void Update3DModelCamera()
    {
        foreach (GameObject obj in _3DModelsCameras)
        {
            obj.SetActive(false);
        }

        // Boss level 1 uses camera 0. A selected level of 0, or one beyond the array, throws.
        _3DModelsCameras[SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel - 1].SetActive(true);
        RenderPlane.SetActive(true);
    }

    public void onEndlessMissionsClicked()
    {
        // Activating the panel here matters because the other methods tween EndlessPanelTween only
        // while EndlessPanel is active in the hierarchy.
        EndlessPanel.SetActive(true);

        // Until the endless tutorial has been completed, the tutorial hand points at the play
        // button.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughEndlessTutorial())
        {
            missionTutorialManager.EnforcePlayButton();
        }
        
        setDisabledButtons(2);
        setSelectedButton(2);
        SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType = LevelInfoManager.LevelType.Endless;
        RenderPlane.SetActive(false);
        StartButton.SetActive(false);
        bossOverlay.SetActive(false);
        EndlessOverlay.SetActive(false);
        DisableSpecialOffersPanel();
        AnimatePanelsOnScreenView();

    }

    //Special Offer
    public void onSpecialOffersClicked()
    {
        setDisabledButtons(3);
        setSelectedButton(3);
        SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType = LevelInfoManager.LevelType.SpecialOffer;

        StartButton.SetActive(false);
        BuyButton.SetActive(true);
        discountedGunData = SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject;

        // Only the model at gunModelIndex is activated, and the price texts are filled in that
        // same pass. If the index is outside GunsModels, every model stays hidden and the texts
        // keep their old values.
        for (int i = 0; i < GunsModels.Length; i++)
        {
            if (i == discountedGunData.gunModelIndex)
            {
                GunsModels[discountedGunData.gunModelIndex].gameObject.SetActive(true);
                UpdateSpecialOfferTextes(discountedGunData);
            }
            else
            {
                GunsModels[i].gameObject.SetActive(false);
            }
        }

        AnimatePanelsOnScreenView();
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":LevelSelection:Show");

    }

    /// <summary>
    /// A duration of 0 moves the offer panel out of view at once.
    /// </summary>
    public void DisableSpecialOffersPanel()
    {
        BuyButton.SetActive(false);
        SpecialOfferPanel.MoveToPostion(1, false, 0f);
    }

    public void onSpecialOfferBuyClicked()
    {
        //if you have the cash
        if (Constants.getPlayerCoins() >= discountedGunData.DiscountedPrice)
        {
            // Coin path: the store script is handed the gun id and the discounted price. OnBuyGun
            // runs before OnSelectGun, and the matching reward gun is shown in the congratulations
            // panel.
            storeScript.gunMoveCounter = discountedGunData.GunId;
            storeScript.DiscountedPrice = discountedGunData.DiscountedPrice;
            storeScript.OnBuyGun();
            // If no CongratsPanel exists, the purchase still goes through without it.
            if(FindObjectOfType<CongratsPanel>())
                FindObjectOfType<CongratsPanel>().InAnimation();
            RewardGuns[discountedGunData.gunModelIndex].SetActive(true);

            storeScript.OnSelectGun();
            // After switching back to the missions tab, the offer is counted as claimed and then
            // restarted, using the same steps Update runs when the timer reaches zero.
            onNormalMissionsClicked();
            discountManager.LastIAPClaimed += 1;
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":Ended");
            SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();
            SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = DateTime.Now;
            SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime.AddDays(SingeltonBase<SmartDiscountManager>.Instance.OfferDays);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":Started");

            // If no further gun can be offered, the offer tab is disabled.
            if (SingeltonBase<SmartDiscountManager>.Instance.GunFound == 0)
            {
                DisabledButtons[3].GetComponent<Button>().interactable = false;
                SpecialOfferTimer.text = "--:--";
            }

            // This log reads RunningOfferObject after the recalculation.
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":BuyButton:GunPurchased");
        }
        else
        {
            // With too few coins, gold is bought through the in-app store using the offer's
            // inappString. Nothing else changes here.
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":BuyButton:IAPCalled");
            InAppHandler.Purchase_Gold(discountedGunData.inappString);
        }
    }

    /// <summary>
    /// This runs the steps that follow a purchase: selecting the gun, returning to missions,
    /// counting the claim and recalculating. It does not reset OfferEndTime and does not log any
    /// events.
    /// </summary>
    public void onSpecialOfferConfirmation()
    {
        storeScript.OnSelectGun();
        onNormalMissionsClicked();
        discountManager.LastIAPClaimed += 1;

        SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();

        if (SingeltonBase<SmartDiscountManager>.Instance.GunFound == 0)
        {
            DisabledButtons[3].GetComponent<Button>().interactable = false;
            SpecialOfferTimer.text = "--:--";
        }
    }

    /// <summary>
    /// The bound here is the level data length, not the unlocked level. UpdateArrowButtons keeps
    /// the Next arrow from going past the unlocked level. Endless and special offer ignore this
    /// call.
    /// </summary>
    public void OnNextMission()
    {
        switch (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType)
        {
            case LevelInfoManager.LevelType.Missions:
                if (SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel < NormalLevelsInfo._EpisodeData[0]._LevelData.Length)
                {
                    Constants.IsLevelSelected = true;
                    SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel += 1;
                    UpdateArrowButtons();
                    UpdateLevelInfo(NormalLevelsInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel, MissionTitle, MissionTarget, MissionDescription);
                }
                break;
            case LevelInfoManager.LevelType.Boss:
                if (SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel < BossLevelInfo._EpisodeData[0]._LevelData.Length)
                {
                    SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel += 1;
                    UpdateArrowButtons();
                    UpdateLevelInfo(BossLevelInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel, MissionTitle, MissionTarget, MissionDescription);
                    Update3DModelCamera();
                }
                break;
        }
    }

    /// <summary>
    /// Levels are 1-based, so the lowest level that can be selected is 1.
    /// </summary>
    public void OnPreviousMission()
    { 
        switch (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType)
        {
            case LevelInfoManager.LevelType.Missions:
                if (SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel > 1)
                {
                    Constants.IsLevelSelected = true;
                    SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel -= 1;
                    UpdateArrowButtons();
                    UpdateLevelInfo(NormalLevelsInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel, MissionTitle, MissionTarget, MissionDescription);
                }
                break;
            case LevelInfoManager.LevelType.Boss:
                if (SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel > 1)
                {
                    SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel -= 1;
                    UpdateArrowButtons();
                    UpdateLevelInfo(BossLevelInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel, MissionTitle, MissionTarget, MissionDescription);
                    Update3DModelCamera();
                }
                break;
        }
    }

    
    /// <summary>
    /// When SetPreferenceForOldPlayers is 0, UnlockedSniperLevel is copied from PreferenceManager's
    /// latest level, and the flag is set to 1 so that later instances skip the copy. The selection
    /// is always reset to the unlocked level.
    /// </summary>
    public void SetLatestLevel()
    {

        int preference = SingeltonBase<LevelInfoManager>.Instance.SetPreferenceForOldPlayers;
        if (isFirstTime)
        {
            if (SingeltonBase<LevelInfoManager>.Instance.SetPreferenceForOldPlayers == 0)
            {
                if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel != GetLatestLevel())
                {
                    SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel = GetLatestLevel();
                }
                SingeltonBase<LevelInfoManager>.Instance.SetPreferenceForOldPlayers = 1;
            }
            isFirstTime = false;
        }

        SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel = SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel;
    }

    public int GetLatestLevel()
    {
        return PreferenceManager.getLatestLevel();
    }

    //Update Methods
    public void UpdateLevelInfo(Sniper3DLevelInfo levelInfoObject, int LvlNum, Text TitleObj, Text TargetObj, Text DescObj)
    {
        // LvlNum is 1-based, for example "3/20"; a value of 0 or above the level count throws on
        // the array index below.
        // The level shown is the one Start plays (the Start button shows on the missions tab only),
        // with its briefing and reward; a boss level is not mission LvlNum.
        if (levelInfoObject == NormalLevelsInfo._EpisodeData[0])
            Constants.Selected_Level = LvlNum;
        // The level manager is looked up on every call.
        FindObjectOfType<Sniper3DLevelManager>().LevelSelected(levelInfoObject._LevelData[LvlNum - 1]);
        // For example, level 3 of 20 shows "3/20".
        TitleObj.text = LvlNum + "/" + levelInfoObject._LevelData.Length;
        TargetObj.text = levelInfoObject._LevelData[LvlNum - 1].Target;
        DescObj.text = Constants.ResolveTextSize(levelInfoObject._LevelData[LvlNum - 1].Objective, 25);
        EnergyValue.text = levelInfoObject._LevelData[LvlNum - 1].EnergyCost.ToString();
        GoldValue.text = levelInfoObject._LevelData[LvlNum - 1].CashCost.ToString();
        // The cast imageType must be a valid index into targetLevelImages.
        targetImage.sprite = targetLevelImages[(int)levelInfoObject._LevelData[LvlNum - 1].imageType];
    }

    /// <summary>
    /// The entry for tab i is hidden and all others are shown. A locked tab then has its entry
    /// hidden and its locked button shown. Locked buttons are never turned off here.
    /// </summary>
    public void setDisabledButtons(int i)
    {
        for (int j = 0; j < DisabledButtons.Length; j++)
        {
            if (j == i)
            {
                DisabledButtons[j].SetActive(false);
            }
            else
            {
                DisabledButtons[j].SetActive(true);
            }
        }

        // For example, with UnlockBossAt 10 and the unlocked level at 9, the boss tab stays
        // locked.
        if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel < SingeltonBase<LevelInfoManager>.Instance.UnlockBossAt)
        {
            DisabledButtons[1].SetActive(false);
            BossLockedButton.SetActive(true);
        }

        if (SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel < SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessAt)
        {
            DisabledButtons[2].SetActive(false);
            EndlessLockedButton.SetActive(true);
        }
    }

    public void setSelectedButton(int i)
    {
        for (int j = 0; j < SelectedButtons.Length; j++)
        {
            if (j == i)
            {
                SelectedButtons[j].SetActive(true);
            }
            else
            {
                SelectedButtons[j].SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Both arrows are re-enabled first, then turned off at the ends: Prev at level 1, and Next
    /// when the selection equals the unlocked level. For example, with selected 5 and unlocked 5,
    /// only Prev is enabled. Endless and special offer leave both arrows on.
    /// </summary>
    private void UpdateArrowButtons()
    {

        // An arrow's Image is what a tap hits, so with it off the arrow takes no taps.
        PrevButton.enabled = true;
        NextButton.enabled = true;


        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
        {
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel == 1)
                PrevButton.enabled = false;
            // This is an equality test, so a selection above the unlocked level keeps Next
            // enabled.
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel == SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel)
                NextButton.enabled = false;
        }
        else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
        {
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel == 1)
                PrevButton.enabled = false;
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel == SingeltonBase<LevelInfoManager>.Instance.UnlockedBossLevel)
                NextButton.enabled = false;
        }
    }

    /// <summary>
    /// Once the boss tab has been unlocked, this just opens it. Otherwise an overlay gives the
    /// count. For example, with UnlockBossAt 10 and NumOfBossesUnlocked 0, it shows "Play 9
    /// Missions to unlock". The selected level type is left unchanged.
    /// </summary>
    public void showBossUnlockRequirementMsg()
    {
        if(SingeltonBase<LevelInfoManager>.Instance.UnlockBossFirstTime == 1)
        {
            onBossMissionsClicked();
        }
        else
        {
            bossOverlay.SetActive(true);
            bossOverlayText.text = "Play " + ((SingeltonBase<LevelInfoManager>.Instance.UnlockBossAt + (5 * SingeltonBase<LevelInfoManager>.Instance.NumOfBossesUnlocked)) - 1).ToString() + " Missions to unlock";
            StartButton.SetActive(false);
            // The boss level's text is loaded behind the overlay.
            UpdateLevelInfo(BossLevelInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel, MissionTitle, MissionTarget, MissionDescription);
            DisableSpecialOffersPanel();
            SpecialOfferPanel.MoveToPostion(1, false, 0.1f);
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(1, false, 0.1f);
            }
            // The missions panel slides out and straight back in. The text was already set above,
            // so the callback only returns it to view.
            MissionsPanel.MoveToPostion(1, false, 0.1f, () =>
            {
                MissionsPanel.MoveToPostion(0, false, 0.1f);
            }); 
        }
    }

    /// <summary>
    /// Works like the boss case. For example, with UnlockEndlessAt 15, it shows "Play 14 Missions
    /// to unlock". The missions panel leaves and the endless panel comes in, if it is active.
    /// </summary>
    public void showEndlessUnlockRequirementMsg()
    {
        if (SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessFirstTime == 1)
        {
            onEndlessMissionsClicked();
        }
        else
        {
            EndlessOverlay.SetActive(true);
            EndlessOverlayText.text = "Play " + (SingeltonBase<LevelInfoManager>.Instance.UnlockEndlessAt - 1).ToString() + " Missions to unlock";
            StartButton.SetActive(false);
            DisableSpecialOffersPanel();
            SpecialOfferPanel.MoveToPostion(1, false, 0.1f);
            MissionsPanel.MoveToPostion(1, false, 0.1f);
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(0, false, 0.1f);
            }
        }
    }

    /// <summary>
    /// The running pulse is cancelled and the local scale reset before the ping-pong tween starts,
    /// so the pulse always grows from 1 to 2.
    /// </summary>
    public void UpdateSpecialOfferTextes(SmartDiscountManager.DiscountedGunData discountedGunData)
    {
        OriginalPriceText.text = discountedGunData.OriginalPrice.ToString();
        DiscountedPriceText.text = discountedGunData.DiscountedPrice.ToString();

        LeanTween.cancel(DiscountedPriceText.gameObject);
        DiscountedPriceText.transform.localScale = Vector3.one;
        LeanTween.scale(DiscountedPriceText.gameObject, Vector2.one * 2, 0.5f).setLoopPingPong();

        // The same percentage fills both discount labels.
        DiscountText.text = discountedGunData.DiscountPercentage.ToString() + "%";
        DiscountText1.text = discountedGunData.DiscountPercentage.ToString() + "%";

        SniperName.text = discountedGunData.GunName;
    }

    /// <summary>
    /// For missions and boss, the new text and arrows are set in the callback after the missions
    /// panel has left view, so they change while hidden, and the panel then slides back in.
    /// </summary>
    public void AnimatePanelsOnScreenView()
    {
        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
        {
            SpecialOfferPanel.MoveToPostion(1, false, 0.1f);
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(1, false, 0.1f);
            }
            MissionsPanel.MoveToPostion(1, false, 0.1f, () =>
            {
                UpdateLevelInfo(NormalLevelsInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel, MissionTitle, MissionTarget, MissionDescription);
                UpdateArrowButtons();
                MissionsPanel.MoveToPostion(0, false, 0.1f);
                bossComingSoon.SetActive(false);
                EndlessComingSoon.SetActive(false);
            });
        }
        else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
        {
            SpecialOfferPanel.MoveToPostion(1, false, 0.1f);
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(1, false, 0.1f);
            }
            MissionsPanel.MoveToPostion(1, false, 0.1f, () =>
            {
                UpdateLevelInfo(BossLevelInfo._EpisodeData[0], SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel, MissionTitle, MissionTarget, MissionDescription);
                UpdateArrowButtons();
                MissionsPanel.MoveToPostion(0, false, 0.1f);
                // Only the boss tab shows bossComingSoon.
                bossComingSoon.SetActive(true);
                EndlessComingSoon.SetActive(false);
            });
        }
        else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
        {
            // Here the missions panel leaves without a callback, so its text is not refreshed.
            SpecialOfferPanel.MoveToPostion(1, false, 0.1f);
            MissionsPanel.MoveToPostion(1, false, 0.1f);
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(0, false, 0.1f);
            }
            bossComingSoon.SetActive(false);
            EndlessComingSoon.SetActive(true);
        }
        else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.SpecialOffer)
        {
            // Every other panel is moved out and the offer panel is brought into view.
            MissionsPanel.MoveToPostion(1, false, 0.1f);
            if (EndlessPanel.activeInHierarchy)
            {
                EndlessPanelTween.MoveToPostion(1, false, 0.1f);
            }
            SpecialOfferPanel.MoveToPostion(0, false, 0.1f);
            bossComingSoon.SetActive(false);
            EndlessComingSoon.SetActive(false);
        }
    }
}
