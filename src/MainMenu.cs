using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

#if UNITY_EDITOR
using UnityEditor;
#endif
public class MainMenu : MonoBehaviour {

    public static MainMenu Instance;
    Stack<MenuAct> _menuActStack;

    IAPScreenManager IAPHandler = null;
    public NewStoreScript StorePrefab;
    public float cameraRotSpeed = 10f;

    public GameObject SigIn_Btn;


    IEnumerator CheckAdLoad()
    {

        yield return null;



    }

    #region Gameobjects
    public GameObject LevelSelectScreen;

    public AnimateTweenUsingPositionArray OptionsMenu, MainMenuBottomBar, StoreCategoryBottom;
    public Transform environmentCamera;

    public Animator anim;

    #endregion

    #region Variables

    public int numberOfLevelsInEpisode1 = 10;

    string messageToShowOnConnectionScreen = "Connecting";

    #endregion

    #region AnimatedMenus

    public AnimateTweenUsingPositionArray BackButton, TopBar, BG, Main2, Energy, Health, Leaderboard;
    public AnimateTweenUsingPositionArray LevelsMain, LevelsEpisode, LevelsTraining, LevelModes;
    public AnimateTweenUsingPositionArray[] LevelsSerial;

    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;
    public AnimateTweenUsingPositionArray StoreTitle, OffersButtons, GunsModel, CategoryUpgradeSection;

    public AnimateTweenUsingPositionArray MachineBottomBar, RifleBottomBar, SpecialBottomBar, UpgradeSectionBottomBar, UpgradeSectionUpgradePanel, UpgradeSectionTimer, UpgradeSectionButtons, ButtonsCategorySection;
    public AnimateTweenUsingPositionArray IAPScreen, ConnectingScreen;
    public ErrorScreenHandler errorScreen;

    public TextMesh connectingScreenTxt;
    public TextMesh coinCurrency;
    public TextMesh cashCurrency;

    public TextMesh levelNumber;
    public Transform levelBar, EnergyBar;

    public TextMesh levelUpScreenVal, levelUpScreenReward, soundLabel, musicLabel, notificationLabel;

    public TextMesh energyTime, healthTime;

    public GameObject[] energyBars, healthBars;

    public GameObject SwapOutBtn, sparks;

    #endregion

    #region Tutorial

    public AnimateTweenUsingPositionArray tutorialFlow1;
    public AnimateTweenUsingPositionArray tutorialFlow2;
    public AnimateTweenUsingPositionArray tutorialFlow4;
    public AnimateTweenUsingPositionArray tutorialFlow5;

    #endregion

    private bool isEnergyView = false, isHealthView = false, isLeaderboardView = false;

    public bool isIAPView = false;

    public AudioSource energyRefillSound, energyConsumedSound, levelUpSound;

    public TextMesh position, killCount;

    private int leaderboardStatus = 0;

    public AnimateTweenUsingPositionArray SquadScreen;
    public AnimateTweenUsingPositionArray SquadCharactersScreen;
    public AnimateTweenUsingPositionArray SquadSelectScreen;

    public GameObject SelectScreenHpBar,SelectScreenAccuracyBar,SelectScreenSpeedBar;

    LevelData data;

    bool ignoreInput = false, isOnConnectingScreen = false;

    public SquadMemberMenuData[] squadDetails;
    public TextMesh squadMemberName, Speciality, BIO, SquadPriceText;
    public GameObject squadBuy, squadSelect, BuyGoldIcon, BuyCashIcon;
    int index;
    bool squadPurchaseDone = false;
    bool isShowingConnectingForLeaderboard = false, loadingEnergy = false, GA_HasStarted = false;

    void PushMenuAct(MenuAct _menuAct)
    {
        _menuActStack.Push(_menuAct);
    }
    public void PopMenuAct()
    {
        
        Debug.LogError("PopMenuAct()");
        if(_menuActStack.Count != 0)
        {
            MenuAct a=_menuActStack.Pop(); 
            Debug.LogError("PopMenuAct()");
            a.PopMenu();
        }
   }

    public void OnIAPGetCoins()
    {
        IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
        IAPHandler.CoinsPanel.InAnimation();
        IAPHandler.CoinsButton.OutAnimation();
        IAPHandler.CashButton.OutAnimation();

        var menu=new MenuAct();
        menu.MenuPop +=()=>{HideCoinsPanel();};
        PushMenuAct(menu);
    }

    void HideCoinsPanel()
    {
        IAPHandler.CoinsPanel.OutAnimation();
        IAPHandler.CoinsButton.InAnimation();
        IAPHandler.CashButton.InAnimation();
    }

    public void OnIAPGetCash()
    {
        IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
        IAPHandler.CashPanel.InAnimation();
        IAPHandler.CoinsButton.OutAnimation();
        IAPHandler.CashButton.OutAnimation();

        var menu=new MenuAct();
        menu.MenuPop +=()=>{HideCashPanel();};
        PushMenuAct(menu);
      
    }
    void HideCashPanel()
    {
        IAPHandler.CashPanel.OutAnimation();
        IAPHandler.CoinsButton.InAnimation();
        IAPHandler.CashButton.InAnimation();
    }

    public void OnEnergyPressed()
    {
        Debug.LogError("OnEnergyPressed::");
        Energy.InAnimation();
        var menu=new MenuAct();
        menu.MenuPop +=()=>{HideEnergyPanel();};
        PushMenuAct(menu);
        ignoreInput=true;
    }
    void HideEnergyPanel()
    {
        Energy.OutAnimation();
    }

    public void OnEpisode(int EpisodeNo)
    {
        BG.OutAnimation();
        LevelModes.OutAnimation();
        LevelsEpisode.InAnimation();

        Constants.CURRENT_EPISODE = EpisodeNo;
        var menu=new MenuAct();
        menu.MenuPop +=()=>{Episode();};
        PushMenuAct(menu);
    }
    void Episode()
    {
     LevelModes.InAnimation();
     LevelsEpisode.OutAnimation();
     BG.InAnimation();
    }

    public void OnLevelUpScreen()
    {
         
        LevelUp.InAnimation();
        var menu=new MenuAct();
        menu.MenuPop +=()=>{HideLevelUp();};
        PushMenuAct(menu);
    }
    void HideLevelUp()
    {
     LevelUp.OutAnimation();
    }

    public void SetIgnoreInput(bool flag)
    {
        ignoreInput = flag;
    }

    void Start()
    {
        _menuActStack=new Stack<MenuAct>();
        TopBar.InAnimation();
        MainMenuBottomBar.InAnimation();

        var menu=new MenuAct();
        menu.MenuPop +=()=>{HideBottomBar();};
        PushMenuAct(menu);
       
      Instance = this;

    }
    void HideBottomBar()
    {
        MainMenuBottomBar.OutAnimation();
    }
    #region SquadHire

    public void OnSquadButton()
    {
        var menu=new MenuAct();
        SquadScreen.InAnimation();

        menu.MenuPop +=SquadScreen.OutAnimation;
        PushMenuAct(menu);
    }

    public void OnSquadCharacterCancel()
    {
        SquadSelectScreen.MoveToPostion(1, false, 0.1f);
        SquadCharactersScreen.MoveToPostion(0, false, 0.1f);
    }

    public void ForceHireSquad()
    {
        var tutorial = FindObjectOfType<HireSquadTutorial>();
        tutorial.DisableAll();
        SquadScreen.MoveToPostion(0, false, 0.1f);
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialHireSquad()) {
            tutorial.enforceSquadClick();
        }
    }

    public void onBuyButton()
    {
        if (index == 0) {
            onSquadSelect1();
        }else if (index == 1) {
            onSquadSelect2();
        }else if (index == 2) {
            onSquadSelect3();
        }else if (index == 3) {
            onSquadSelect4();
        }
    }

    public void onSquadCharacter1()
    {
        index = 0;
        foreach(var d in squadDetails){
            d.SquadMember.SetActive(false);
        }
        squadMemberName.text = squadDetails[index].Name;
        Speciality.text = squadDetails[index].Speciality;
        BIO.text = squadDetails[index].BIO;
        squadDetails[index].SquadMember.SetActive(true);
        SquadCharactersScreen.MoveToPostion(1, false, 0.1f);
        SquadSelectScreen.MoveToPostion(0, false, 0.1f);

        //for Squad stats
        SelectScreenHpBar.transform.localScale= new Vector3 (SquadMembersStats.getInstance().getSquadMembersHealth((SquadMembersStats.SquadMember)index)/SquadMembersStats.getInstance().getSquadMembersHealth(SquadMembersStats.SquadMember.SHARPSHOOTER4),1f,1f);
        SelectScreenAccuracyBar.transform.localScale = new Vector3 (SquadMembersStats.getInstance().getSquadMembersAccuracy((SquadMembersStats.SquadMember)index)/SquadMembersStats.getInstance().getSquadMembersAccuracy(SquadMembersStats.SquadMember.SHARPSHOOTER4),1f,1f);


        //In order to check what should be displayed on Buy button
        setBuySelectButton(index);
    }

    public void onSquadSelect1()
    {
        index = 0;
        if(squadDetails[index].isCostGold){
            if(ServerPreference.GetGold() >= SquadMembersStats.getInstance().getSquadMembersPriceGold(index)){
                ServerPreference.AddGold((int)-SquadMembersStats.getInstance().getSquadMembersPriceGold(index));
                Constants.setPlayerCoins(ServerPreference.GetGold());
                squadPurchaseDone = true;
            }
        }else{
            if(ServerPreference.GetCash() >= SquadMembersStats.getInstance().getSquadMembersPriceCash(index)){
                ServerPreference.AddCash((int)-SquadMembersStats.getInstance().getSquadMembersPriceCash(index));
                Constants.setPlayerCash(ServerPreference.GetCash());
                squadPurchaseDone = true;
            }
        }
        if(squadPurchaseDone){
            SquadSelectScreen.MoveToPostion(1, false, 0.1f);
            SquadCharactersScreen.MoveToPostion(0, false, 0.1f);
            SquadScreen.MoveToPostion(0, false, 0.1f);
            PreferenceManager.setSquad(0, true);
            squadPurchaseDone = false;
        }
    }

    public void onSquadCharacter2()
    {
        index = 1;
        foreach(var d in squadDetails){
            d.SquadMember.SetActive(false);
        }
        squadMemberName.text = squadDetails[index].Name;
        Speciality.text = squadDetails[index].Speciality;
        BIO.text = squadDetails[index].BIO;
        squadDetails[index].SquadMember.SetActive(true);
        SquadCharactersScreen.MoveToPostion(1, false, 0.1f);
        SquadSelectScreen.MoveToPostion(0, false, 0.1f);

        if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial()){
            FindObjectOfType<HireSquadTutorial>().EnforceSquadMemberSelection();
        }
        
        setBuySelectButton(index);
    }

    public void onSquadSelect2()
    {
        index = 1;
        if(squadDetails[index].isCostGold){
            if(ServerPreference.GetGold() >= SquadMembersStats.getInstance().getSquadMembersPriceGold(index)){
                ServerPreference.AddGold((int)-SquadMembersStats.getInstance().getSquadMembersPriceGold(index));
                Constants.setPlayerCoins(ServerPreference.GetGold());
                squadPurchaseDone = true;
            }
        }else{
            if(ServerPreference.GetCash() >= SquadMembersStats.getInstance().getSquadMembersPriceCash(index)){
                ServerPreference.AddCash((int)-SquadMembersStats.getInstance().getSquadMembersPriceCash(index));
                Constants.setPlayerCash(ServerPreference.GetCash());
                squadPurchaseDone = true;
            }
        }
        if(squadPurchaseDone){
            SquadSelectScreen.MoveToPostion(1, false, 0.1f);
            SquadCharactersScreen.MoveToPostion(0, false, 0.1f);
            SquadScreen.MoveToPostion(0, false, 0.1f);

            if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial()){
                FindObjectOfType<HireSquadTutorial>().enforcePlay();
            }

            PreferenceManager.setSquad(1, true);
            squadPurchaseDone = false;
        }
    }

    public void onSquadCharacter3()
    {
        index = 2;
        foreach(var d in squadDetails){
            d.SquadMember.SetActive(false);
        }
        squadMemberName.text = squadDetails[index].Name;
        Speciality.text = squadDetails[index].Speciality;
        BIO.text = squadDetails[index].BIO;
        squadDetails[index].SquadMember.SetActive(true);
        SquadCharactersScreen.MoveToPostion(1, false, 0.1f);
        SquadSelectScreen.MoveToPostion(0, false, 0.1f);

        setBuySelectButton(index);
    }

    public void onSquadSelect3()
    {
        index = 2;
        if(squadDetails[index].isCostGold){
            if(ServerPreference.GetGold() >= SquadMembersStats.getInstance().getSquadMembersPriceGold(index)){
                ServerPreference.AddGold((int)-SquadMembersStats.getInstance().getSquadMembersPriceGold(index));
                Constants.setPlayerCoins(ServerPreference.GetGold());
                squadPurchaseDone = true;
            }
        }else{
            if(ServerPreference.GetCash() >= SquadMembersStats.getInstance().getSquadMembersPriceCash(index)){
                ServerPreference.AddCash((int)-SquadMembersStats.getInstance().getSquadMembersPriceCash(index));
                Constants.setPlayerCash(ServerPreference.GetCash());
                squadPurchaseDone = true;
            }
        }
        if(squadPurchaseDone){
            SquadSelectScreen.MoveToPostion(1, false, 0.1f);
            SquadCharactersScreen.MoveToPostion(0, false, 0.1f);
            SquadScreen.MoveToPostion(0, false, 0.1f);

            if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial()){
                FindObjectOfType<HireSquadTutorial>().enforcePlay();
            }

            PreferenceManager.setSquad(2, true);
            squadPurchaseDone = false;
        }
    }

    public void onSquadCharacter4()
    {
        index = 3;
        foreach(var d in squadDetails){
            d.SquadMember.SetActive(false);
        }
        squadMemberName.text = squadDetails[index].Name;
        Speciality.text = squadDetails[index].Speciality;
        BIO.text = squadDetails[index].BIO;
        squadDetails[index].SquadMember.SetActive(true);
        SquadCharactersScreen.MoveToPostion(1, false, 0.1f);
        SquadSelectScreen.MoveToPostion(0, false, 0.1f);

        setBuySelectButton(index);
    }

    public void onSquadSelect4()
    {
        index = 3;
        if(squadDetails[index].isCostGold){
            if(ServerPreference.GetGold() >= SquadMembersStats.getInstance().getSquadMembersPriceGold(index)){
                ServerPreference.AddGold((int)-SquadMembersStats.getInstance().getSquadMembersPriceGold(index));
                Constants.setPlayerCoins(ServerPreference.GetGold());
                squadPurchaseDone = true;
            }
        }else{
            if(ServerPreference.GetCash() >= SquadMembersStats.getInstance().getSquadMembersPriceCash(index)){
                ServerPreference.AddCash((int)-SquadMembersStats.getInstance().getSquadMembersPriceCash(index));
                Constants.setPlayerCash(ServerPreference.GetCash());
                squadPurchaseDone = true;
            }
        }
        if(squadPurchaseDone){
            SquadSelectScreen.MoveToPostion(1, false, 0.1f);
            SquadCharactersScreen.MoveToPostion(0, false, 0.1f);
            SquadScreen.MoveToPostion(0, false, 0.1f);

            if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial()){
                FindObjectOfType<HireSquadTutorial>().enforcePlay();
            }

            PreferenceManager.setSquad(3, true);
            squadPurchaseDone = false;
        }
    }

    public void setBuySelectButton(int i){
        if(PreferenceManager.getSquad(i)){
            squadSelect.SetActive(true);
            squadBuy.SetActive(false);
        }else{
            squadSelect.SetActive(false);
            squadBuy.SetActive(true);
        }
        if(squadDetails[index].isCostGold){
            //is Cost In Gold
            BuyGoldIcon.SetActive(true);
            BuyCashIcon.SetActive(false);
        }else{
            //is Cost In Cash
            BuyGoldIcon.SetActive(false);
            BuyCashIcon.SetActive(true);
        }
    }

    #endregion

    public void moveGameModesScreenAway()
    {
        LevelModes.MoveToPostion(1, false, 2);
    }

    #region LeaderBoard

    void LoadLeaderboard()
    {
    }

    #endregion


    public void ItemSelected()
    {
        ignoreInput = true;
        CancelInvoke("SelectionAnimationEnded");
        Invoke("SelectionAnimationEnded", 2f);
    }

    void SelectionAnimationEnded()
    {
        ignoreInput = false;
    }

    #region connectingScreen

    IEnumerator LoadingAnim()
    {
    
        while (true)
        {
            if (connectingScreenTxt != null)
            {
                connectingScreenTxt.text = messageToShowOnConnectionScreen + ".";
                yield return new WaitForSeconds(1f);
            }
            else
            {
                yield return null;
            }

            if (connectingScreenTxt != null)
            {
                connectingScreenTxt.text = messageToShowOnConnectionScreen + "..";
                yield return new WaitForSeconds(1f);
            }
            else
            {
                yield return null;
            }

            if (connectingScreenTxt != null)
            {
                connectingScreenTxt.text = messageToShowOnConnectionScreen + "...";
                yield return new WaitForSeconds(1f);
            }
            else
            {
                yield return null;
            }
        }
    }

    public void ShowConnectingScreen(string mesage)
    {
        messageToShowOnConnectionScreen = mesage;
        isOnConnectingScreen = true;
        ConnectingScreen.InAnimation();
        StartCoroutine("LoadingAnim");
    }

    // Server answers call this whether or not the screen was shown.
    public void HideConnectingScreen()
    {
        if (!isOnConnectingScreen)
            return;
        isOnConnectingScreen = false;
        StopCoroutine("LoadingAnim");
        ConnectingScreen.OutAnimation();
    }

    #endregion

    void OnEnable()
    {
        InAppHandler.AdStatusRecieved += AdStatus;
        InAppHandler.CashPurchased += updateCash;
		StartCoroutine(CheckAdLoad());
    }

    void OnDisable()
    {
        InAppHandler.AdStatusRecieved -= AdStatus;
        InAppHandler.CashPurchased -= updateCash;
    }

    void hideTapdaqAd(){
    }
    void showTapdaqAd(){
    }

	void Update()
	{
        energyTime.text = (int)EnergyManager.EnergyValue + "/" + EnergyManager.MAX_ENERGY + " " + TimeSpan.FromSeconds(Mathf.Ceil(EnergyManager.RemainingSeconds)).ToString(@"mm\:ss");
        healthTime.text = (int)HealthManager.HealthValue + "/" + HealthManager.MAX_HEALTH + " " + TimeSpan.FromSeconds(Mathf.Ceil(HealthManager.RemainingSeconds)).ToString(@"mm\:ss");
        levelNumber.text = "" + PreferenceManager.getLatestLevel();
        reloadCash();
    }

    /// <summary>
    /// Brings in the top and bottom bars with the current balances. Gameplay calls it as it leaves
    /// for the menu, on an instance made without the menu's items: then it does nothing, and the
    /// menu's Start brings them in when the menu scene comes.
    /// </summary>
    public void LoadMenuItems()
    {
        if (TopBar == null)
            return;
        TopBar.InAnimation();
        MainMenuBottomBar.InAnimation();
        reloadCash();
    }

    public void reloadCash()
    {
        coinCurrency.text =  "" + Constants.getPlayerCoins();
        cashCurrency.text = "" + Constants.getPlayerCash();
    }

    void AdStatus(bool status)
    {
        print("Ad Status = " + status);
        if (status)
        {
            PreferenceManager.AdsRemoved = true;
			AdManager.hideAdmob();
        }
    }

    void updateCash(int c)
    {
        print("Coins bought" + c);
        reloadCash();
    }

    public void OnStoreButtonPressed()
    {
		ItemSelected();
		Constants.StoreFromMenu = true;
        SwapOutBtn.GetComponent<ScaleAnimation>().enabled = false;
        Constants.Current_Scene = Constants.Android_Scene.STORE;
		Main2.MoveToPostion(1, false, 0f);
		GunsModel.MoveToPostion(1, false, 0f);
		CategoryUpgradeSection.MoveToPostion(1, false, 0f);
		StoreCategoryBottom.MoveToPostion(0, false, 0.5f);
		StoreTitle.MoveToPostion(0, false, 0.6f);
		OffersButtons.MoveToPostion(0, false, 0.7f);
        var menu=new MenuAct();
        menu.MenuPop +=()=>{HideStore();};
        PushMenuAct(menu);

        Constants.EventFlowString = "Gunshop";
        Constants.ReportEventFlowString();
		
        Constants.EventFlowString2 += ":Gunshop";
        GAManager.Instance.LogDesignEvent(Constants.EventFlowString2);

        if (Constants.isComingFromTutorial) {
            tutorialFlow1.MoveToPostion(1, true, 0.5f);
            tutorialFlow2.gameObject.SetActive(true);
            tutorialFlow2.MoveToPostion(0, false, 0.9f);
        }
    }

    void HideStore()
    {
        Main2.InAnimation();
        GunsModel.InAnimation();
        CategoryUpgradeSection.InAnimation();
        StoreCategoryBottom.OutAnimation();
        StoreTitle.OutAnimation();
        OffersButtons.OutAnimation();
    }

    public void OnPlayNew()
    {
        PopMenuAct();
        var menu = new MenuAct();
        MainMenuBottomBar.OutAnimation();

        BackButton.InAnimation();

        LevelModes.InAnimation();


        menu.MenuPop += () => { HidePlayModes(); };
        PushMenuAct(menu);
    }
    void HidePlayModes()
    {
      LevelModes.OutAnimation();

      BackButton.OutAnimation();
      MainMenuBottomBar.InAnimation();
    }

    public void OnPlayButtonPressed()
    {
        ItemSelected();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Play", "MainMenu");
        bool loadRequested = false;
        if (!PreferenceManager.getGameTutorialShowin())
        {
            SwitchScreenScript.Target = "DragonScene1";
            Application.LoadLevel("LoadingScene");
            loadRequested = true;
        }

        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial() && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            Constants.EventTutorialString += ":TapPlay";
            Constants.LogGAEvent(Constants.EventTutorialString);
            Constants.LevelType = Sniper3DLevelWindow.LevelType.Level.ToString();
            SwitchScreenScript.Target = "Level0";
            FindObjectOfType<Sniper3DLevelManager>().LevelSelected(0);
            Application.LoadLevel("LoadingScene");
            loadRequested = true;
        }

        Constants.LevelSwitchFromMenu = true;
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":MissionScreen", ":Play");
        Sniper3DLevelManager manager = FindObjectOfType<Sniper3DLevelManager>();
        manager.AvoidLockedLevelShow();
        manager.ScrollToCurrent();

        MainMenuBottomBar.MoveToPostion(1, false, 0f);
        BackButton.MoveToPostion(0, false, 1);
        LevelModes.MoveToPostion(0, false, 0.5f);
        SwapOutBtn.GetComponent<ScaleAnimation>().enabled = false;


        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial())
        {
            FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
            Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");
        }

        if (loadingEnergy)
        {
            return;
        }

        if (!GA_HasStarted)
        {
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
        }
        else
        {
            return;
        }

        if (Constants.isComingFromTutorial)
        {
            Constants.isComingFromTutorial = false;
            PreferenceManager.setGameTutorialShown();
        }

        // A tutorial scene is loading: the menu starts no mission and spends no energy of its own.
        if (loadRequested)
        {
            return;
        }

        if (EnergyManager.HasEnoughEnergyToPlay())
        {
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
            Debug.Log("Current Gun" + PreferenceManager.getSelectedGun());
            GA_HasStarted = true;
            LoadGameAfterAllChecks();
        }
        else
        {
            OnEnergyPressed();
            // The energy panel comes once; the checks below would bring it again.
            return;
        }
     
        if (Constants.GotoGunshop && !Constants.LevelType.Equals(Sniper3DLevelWindow.LevelType.Survival.ToString()))
        {
            FindObjectOfType<NewStoreScript>().ToGunShop();
            Constants.GotoGunshop = false;
            return;
        }

        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial())
        {
            FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
            Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");
        }

        if (loadingEnergy)
        {
            return;
        }

        if (!GA_HasStarted)
        {
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
        }
        else
        {
            return;
        }

        if (Constants.isComingFromTutorial)
        {
            Constants.isComingFromTutorial = false;
            PreferenceManager.setGameTutorialShown();
            PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID");
        }

        if (EnergyManager.HasEnoughEnergyToPlay())
        {
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
            Debug.Log("Current Gun" + PreferenceManager.getSelectedGun());
            GA_HasStarted = true;
            LoadGameAfterAllChecks();
        }
        else
        {
            OnEnergyPressed();
        }

        if (Constants.GotoGunshop)
        {
            FindObjectOfType<NewStoreScript>().ToGunShop();
            Constants.GotoGunshop = false;
            return;
        }

        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial())
        {
            FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
            Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");
        }

        if (loadingEnergy)
        {
            return;
        }

        if (!GA_HasStarted)
        {
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
        }
        else
        {
            return;
        }

        if (Constants.isComingFromTutorial)
        {
            Constants.isComingFromTutorial = false;
            PreferenceManager.setGameTutorialShown();
            PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID");
        }

        if (EnergyManager.HasEnoughEnergyToPlay())
        {
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
            Debug.Log("Current Gun" + PreferenceManager.getSelectedGun());
            GA_HasStarted = true;
            LoadGameAfterAllChecks();
        }
        else
        {
            OnEnergyPressed();
        }
    }	

	public void OnPlayButtonPressedNew() {
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial())
		{
			FindObjectOfType<Sniper3DMenuTutorialManager>().DisableAll();
			Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapStart");
		}

		if (loadingEnergy)
		{
			return;
		}

		if (!GA_HasStarted)
		{
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Start", ":Play");
		}
		else
		{
			return;
		}

		if (Constants.isComingFromTutorial)
		{
			Constants.isComingFromTutorial = false;
			PreferenceManager.setGameTutorialShown();
			PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID");
		}

		if (EnergyManager.HasEnoughEnergyToPlay())
		{
			Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingStart", ":Play");
			Debug.Log("Current Gun" + PreferenceManager.getSelectedGun());
			GA_HasStarted = true;
			LoadGameAfterAllChecks();
		}
		else
		{
			OnEnergyPressed();

		}
	}

    private void LoadGameAfterAllChecks()
    {
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":CallSent", ":Play");
        ServerCallHandler.SyncMissionStart(this, EnergyManager.EnergyValue, HealthManager.HealthValue, 3f, 1, Constants.Selected_Level, 
            (ServerConstants.ResponceStatusCodes code, string msg)=>{
            switch(code)
            {
                case ServerConstants.ResponceStatusCodes.Success:
                    AllChecksSuccessfullLoadGameplay();
                    Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":CallReceiveSuccess", ":Play");
                    Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":LoadingEnd", ":Play");
                    break;
                case ServerConstants.ResponceStatusCodes.NotEnoughEnergy:
                    OnEnergyPressed();
                    break;
                default:
                    errorScreen.ShowErrorScreen(msg, ()=>{ LoadGameAfterAllChecks(); });
                    Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":CallReceiveFail", ":Play");
                    break;
            }
            GA_HasStarted = false;
            HideConnectingScreen();
        });
    }

    private void AllChecksSuccessfullLoadGameplay()
    {
        //Sounds
        Methods.playSound(energyConsumedSound);

        EnergyManager.UseEnergy();
        loadingEnergy = false;
        ReduceEnergyWithAnim ();
        Invoke("loadGameplayScene", 3);
        loadingEnergy = true;
    }

    void ReduceEnergyWithAnim()
    {

        LeanTween.scaleX(EnergyBar.gameObject,EnergyManager.EnergyPercentage, 0.5f);
        LeanTween.scaleY(EnergyBar.gameObject, 0.5f, 0.25f).setOnComplete(()=>{
            LeanTween.scaleY(EnergyBar.gameObject, 1f, 0.25f);
        });

		EnergyBar.transform.GetChild(0).GetComponent<Animation>().Play();
    }

	void MakeEnergyBarDisappear()
	{
		iTween.ScaleTo(energyBars[(int)EnergyManager.EnergyValue - 1],new Vector3(0,0,1),1);
	}

    void loadGameplayScene()
    {
        GAManager.Instance.LogDesignEvent("Level" + Constants.Selected_Level);

        SwitchScreenScript.Target = "DragonScene" + Constants.Selected_Level.ToString();


        // The mission screen keeps its chosen tab in LevelInfoManager: the endless tab plays the survival level.
        Constants.LevelType = (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless ? Sniper3DLevelWindow.LevelType.Survival : Sniper3DLevelWindow.LevelType.Level).ToString();
        LevelsType = Constants.LevelType;

        if (LevelsType != Sniper3DLevelWindow.LevelType.Survival.ToString())
        {
            SwitchScreenScript.Target = LevelsType + (Constants.Selected_Level-1);

       
        }
        else
        {

            SwitchScreenScript.Target = "SurvivalLevel";
        }
       

        

        Constants.Bullet_Fired = 0;
        Application.LoadLevel("LoadingScene");
    }

    void OnOptionsPressed()
    {
        ItemSelected();
        MainMenuBottomBar.MoveToPostion(1, false, 0f);
        BackButton.MoveToPostion(0, false, 1);
        OptionsMenu.MoveToPostion(0, false, 0.5f);
        BG.MoveToPostion(0, false, 0.25f, () => { environmentCamera.gameObject.SetActive(false); });
        var menu=new MenuAct();
        menu.MenuPop +=()=>{HideOptions();};
        PushMenuAct(menu);
    }
    void HideOptions()
    {
        MainMenuBottomBar.InAnimation();
        BackButton.OutAnimation();
        OptionsMenu.OutAnimation();
        environmentCamera.gameObject.SetActive(true);
    }

    public void OnOffersPressed() {
        ItemSelected();
        OnAdCoinsPressed();
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Offers", ":Play");
    }

    public void OnAdCoinsPressed()
    {
        IAPScreen.InAnimation();
        var menu=new MenuAct();

        menu.MenuPop +=()=>{HideIAPScreen();};

        PushMenuAct(menu);
    }

    void HideIAPScreen ()
   {
       IAPScreen.OutAnimation();
   }


    public void OnCash()
    {
        FindObjectOfType<IAPScreenManager>().onDirectCash();
    }

    public void OnCoins()
    {
        FindObjectOfType<IAPScreenManager>().onDirectCoins();
    }

    void OnStarterPressed()
    {
    }


    public void OnBackButtonPressed()
    {
        Debug.LogError("OnBackButtonPressed");
        PopMenuAct();
    }

    #region Settings

    public void OnSoundsPressed()
    {
        if (PreferenceManager.getSoundStatus() == true)
        {
            PreferenceManager.setSoundStatus(false);
            Methods.isSoundEnabled = false;
            soundLabel.text = "Sounds / Off";
        }
        else
        {
            PreferenceManager.setSoundStatus(true);
            Methods.isSoundEnabled = true;
            soundLabel.text = "Sounds / On";
        }
    }

    public void OnMusicPressed()
    {
        if (PreferenceManager.getMusicStatus() == true)
        {
            PreferenceManager.setMusicStatus(false);
            Methods.isMusicEnabled = false;
            musicLabel.text = "Music / Off";
            Methods.stopMusic(BG.GetComponent<AudioSource>());
        }
        else
        {
            PreferenceManager.setMusicStatus(true);
            Methods.isMusicEnabled = true;
            musicLabel.text = "Music / On";
            Methods.playMusic(BG.GetComponent<AudioSource>());
        }
    }

    public void OnNotificationPressed()
    {
        if (PreferenceManager.getNotificationStatus() == true)
        {
            PreferenceManager.setNotificationStatus(false);
            notificationLabel.text = "Notification / Off";
        }
        else
        {
            PreferenceManager.setNotificationStatus(true);
            notificationLabel.text = "Notification / On";
        }
    }

    void OnRemoveAdsPressed()
    {
        InAppHandler.Purchase_AdRemoval();
    }

    public void OnFBLikePressed()
    {
        Application.OpenURL(Constants.FACEBOOK_PAGE_LINK);
    }

    public void OnRestorePressed()
    {
        InAppHandler.RestorePurchases();
    }
    
    #endregion

    #region EnergyHealth

    public void OnHealthPressed()
    {
        ItemSelected();

        isHealthView = true;
        Health.MoveToPostion(0, false, 0f);
    }

    public void OnEnergyRefillPressed()
    {
        if (Constants.getPlayerCoins() >= 10 && EnergyManager.EnergyPercentage < 1 )
        {
            ServerCallHandler.BuyRefill(this, 2, (code, msg, itemID)=>{
                switch(code)
                {
                    case ServerConstants.ResponceStatusCodes.Success:
                        EnergyManager.FillEnergy();
                        reloadCash();
                        OnEnergyRefillCanceled();
                        Methods.playSound(energyRefillSound);
                        break;
                    default:
                        errorScreen.ShowErrorScreen(msg, ()=>{ OnEnergyRefillPressed(); });
                        break;
                }
                HideConnectingScreen();
            });
        }
        else if (Constants.getPlayerCoins() < 10 )
        {
            StorePrefab.ShowInAppPanel(true);
            OnEnergyRefillCanceled();
            Constants.EventFlowString = string.Empty;
        }
    }

    public void OnHealthRefillPressed()
    {
        if(Constants.getPlayerCoins() >= 10 && HealthManager.HealthPercentage < 1)
        {
            ServerCallHandler.BuyRefill(this, 1, (code, msg, itemID)=>{
                switch(code)
                {
                    case ServerConstants.ResponceStatusCodes.Success:
                        HealthManager.FillHealth();
                        reloadCash();
                        OnHealthRefillCanceled();
                        break;
                    default:
                        errorScreen.ShowErrorScreen(msg, ()=>{ OnHealthRefillPressed(); });
                        break;
                }
                HideConnectingScreen();
            });

            ShowConnectingScreen("Refilling");
        }
        else if (Constants.getPlayerCoins() < 10)
        {
            StorePrefab.ShowInAppPanel(true);
            OnHealthRefillCanceled();
            Constants.EventFlowString = string.Empty;
        }
    }

    public void OnEnergyRefillCanceled()
    {
        ignoreInput = false;

		Energy.MoveToPostion(1, false, 0f);
    }

    public void OnHealthRefillCanceled()
    {
        Health.MoveToPostion(1, false, 0f);
    }

    #endregion

    #region HuntScreenEvents
    void OnSerialHuntPressed1()
    {
        ItemSelected();
        Constants.CURRENT_EPISODE = 1;
        SelectedEpisode = 0;

        LevelsMain.MoveToPostion(1, false, 0f);
        LevelsSerial[SelectedEpisode].MoveToPostion(0, false, 0.25f);
        Constants.EventFlowString2 += ":MissionAreaStart1";
        GAManager.Instance.LogDesignEvent(Constants.EventFlowString2);
        var menu=new MenuAct();
        menu.MenuPop +=()=>{HideSerialHunt();};
        PushMenuAct(menu);
    }

    void OnSerialHuntPressed2()
    {
        ItemSelected();
        Constants.CURRENT_EPISODE = 2;
        SelectedEpisode = 1;

        LevelsMain.MoveToPostion(1, false, 0f);
        LevelsSerial[SelectedEpisode].MoveToPostion(0, false, 0.25f);
        var menu=new MenuAct();
        menu.MenuPop +=()=>{HideSerialHunt();};
        PushMenuAct(menu);
    }
    void HideSerialHunt()
    {
        LevelsSerial[SelectedEpisode].OutAnimation();
        LevelsMain.InAnimation();
    }

    void OnSerialHuntPressed3()
    {
        ItemSelected();
        Constants.CURRENT_EPISODE = 3;
        SelectedEpisode = 2;

        LevelsMain.MoveToPostion(1, false, 0f);
        LevelsSerial[SelectedEpisode].MoveToPostion(0, false, 0.25f);
    }

    void OnSerialHuntPressed4()
    {
        ItemSelected();
        Constants.CURRENT_EPISODE = 4;
        SelectedEpisode = 3;

        LevelsMain.MoveToPostion(1, false, 0f);
        LevelsSerial[SelectedEpisode].MoveToPostion(0, false, 0.25f);
    }

    void OnSpecialHuntPressed()
    {

    }

    #endregion

    public void OnLevelUpContinuePressed()
    {
        ignoreInput = false;
		ServerPreference.AddGold(1);
		reloadCash();
        EnergyManager.FillEnergy();
        LevelUp.MoveToPostion(1, false, 0f);
    }

    void ShowLevelUpScreen(int level)
    {
        ignoreInput = true;
        levelUpScreenVal.text = "" + level;
        levelUpScreenReward.text = "1";
        coinCurrency.text = "" + Constants.getPlayerCoins();
        LevelUp.MoveToPostion(0, false, 0f);
        Methods.playSound(levelUpSound);
    }
    #region CampaignSucbmenu

    public void OnCampaignMode()
    {
        Constants.CURRENT_EPISODE = 1;
        LevelModes.MoveToPostion(1, false, 0.5f);
        LevelsMain.MoveToPostion(0, false, 0.5f);
        var menu=new MenuAct();
        menu.MenuPop +=()=>{HideCampaign();};
        PushMenuAct(menu);
    }
    void HideCampaign()
    {
        LevelModes.InAnimation();
        LevelsMain.OutAnimation();
    }

    #endregion

    private string LevelsType;
    private int SelectedEpisode;

    private void chk()
    {
        Energy.OutAnimation();
    }
}
