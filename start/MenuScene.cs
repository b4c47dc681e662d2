/*
 * Builds the menu scene entirely in code: a camera, the cross-scene managers unless an earlier
 * load left them, the per-scene managers, prefabs held under an inactive parent, the intro, and a
 * hidden MenuUI tree. Every panel, label and button under MenuUI is wired into MainMenu's fields,
 * and most buttons send a method name to MainMenu or another component. Build calls BuildStore,
 * BuildSquad, BuildMissions and BuildMaps in that order, because BuildMissions reads
 * menu.IAPScreen and Build's tutorial wiring reads menu.LevelModes. SceneKit.Fill then gives any
 * field still unset a placeholder object, and a final pass parks off screen every panel that never
 * got slide positions.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Start {
	/// <summary>
	/// The "Menu" scene: the intro, the main menu, mission select, store, squad, energy and health, settings.
	/// Panels slide off the screen to hide (SceneKit.Panel); buttons are named after what the player reads on them.
	/// </summary>
	public static class MenuScene {
		/// <summary>
		/// Runs top to bottom once. Fields wired by hand come before each SceneKit.Fill call,
		/// because Fill only replaces fields that are still unset and would otherwise put
		/// placeholders where real objects belong.
		/// </summary>
		public static void Build() {
			// Tagged MainCamera so Camera.main finds it.
			Camera camera = SceneKit.Add<Camera>("Main Camera");
			camera.tag = "MainCamera";

			// What the game keeps across scenes itself (DontDestroyOnLoad), made when no load before made it, and the
			// managers it finds by type.
			if (!Object.FindObjectOfType<InAppHandler>()) SceneKit.Add<InAppHandler>("InAppHandler");
			// The arrays are assigned only when this build creates the loader; a loader surviving
			// from an earlier scene keeps whatever data it already holds.
			if (!Object.FindObjectOfType<LevelDataLoader>()) {
				LevelDataLoader loader = SceneKit.Add<LevelDataLoader>("LevelDataLoader");
				loader.ep1 = LevelDataAssets.Episode1();
				// The map reads an episode's data at its mission number less one: episode 2's missions stand at 10 to 19.
				loader.ep2 = LevelDataAssets.Episode1().Concat(LevelDataAssets.Episode2()).ToArray();
			}
			// Each of these three managers follows the same rule: made once, then reused by later
			// loads through the type search.
			if (!Object.FindObjectOfType<SquadMembersStats>()) SceneKit.Add<SquadMembersStats>("SquadMembersStats");
			// The FuelServiceManager tag is set only on a newly made object; a surviving one keeps
			// its own tag.
			if (!Object.FindObjectOfType<FuelPushServiceHandler>()) SceneKit.Add<FuelPushServiceHandler>("FuelPushService").gameObject.tag = "FuelServiceManager";
			if (!Object.FindObjectOfType<TapStreamManager>()) SceneKit.Add<TapStreamManager>("TapStream");
			// Unguarded: these managers are created on every build of this scene.
			SceneKit.Add<SmartDiscountManager>("SmartDiscountManager");
			SceneKit.Add<LevelInfoManager>("LevelInfoManager");
			// Kept so BuildStore can read the gun list's prices.
			LoadGunData guns = SceneKit.Add<LoadGunData>("LoadGunData");
			// Fill gives the environment manager an empty child for each public engine-object
			// field.
			SceneKit.Fill(SceneKit.Add<EnvironmentManager>("EnvironmentManager"));
			PoolHandler pool = SceneKit.Add<PoolHandler>("PoolHandler");
			// splat is assigned before Fill, so Fill leaves it alone and fills only the pool's
			// other fields. It is deactivated so its components do not run.
			pool.splat = SceneKit.Add<BloodSplatScript>("Splat", pool.transform);
			pool.splat.gameObject.SetActive(false);
			SceneKit.Fill(pool);

			// Prefabs: held under an inactive object, so only their copies take part.
			Transform prefabs = SceneKit.Object("Prefabs").transform;
			// Deactivating the parent makes every prefab below it inactive in the hierarchy.
			// Copies made from them are the only versions that update.
			prefabs.gameObject.SetActive(false);
			GameObject episodePrefab = SceneKit.Object("EpisodePanel", prefabs);
			// A plain GameObject starts with an ordinary Transform. Adding RectTransform replaces
			// it, so the episode panel can sit in UI layouts.
			episodePrefab.AddComponent<RectTransform>();
			EpisodePanelData episodeData = episodePrefab.AddComponent<EpisodePanelData>();
			episodeData.EpisodeName = SceneKit.Add<Text>("EpisodeName", episodePrefab.transform);
			// The lock icon is a child label whose GameObject the episode panel toggles.
			episodeData.LockIcon = Label("EpisodeLocked", episodePrefab.transform, "Locked").gameObject;
			SceneKit.Add<Button>("Episode", episodePrefab.transform);
			Sniper3DLevelWindow windowPrefab = SceneKit.Add<Sniper3DLevelWindow>("LevelWindow", prefabs);
			// The level window itself is the clickable UI Button. Its number, locked and chosen
			// states are child objects.
			windowPrefab.gameObject.AddComponent<Button>();
			windowPrefab.LevelNumber = SceneKit.Add<Text>("LevelNumber", windowPrefab.transform);
			windowPrefab.LockedState = Label("Locked", windowPrefab.transform, "Locked").gameObject;
			windowPrefab.SelectedState = Label("Chosen", windowPrefab.transform, "Chosen").gameObject;

			// The intro: on the first launch its cameras play, then the menu (MenuUI) comes.
			IntroCinematics intro = SceneKit.Add<IntroCinematics>("Intro");
			// Both intro cameras and the two animators sit under this environment object.
			intro.env = SceneKit.Object("Environment", intro.transform);
			intro.zombieCam = Label("ZombieCam", intro.env.transform, "A zombie walks the empty street.").gameObject;
			intro.CivilianCam = Label("CivilianCam", intro.env.transform, "It has seen a civilian.").gameObject;
			// The civilian camera's Animator is added but switched off. Both cameras then start
			// inactive until the intro turns them on.
			intro.CivilianCam.AddComponent<Animator>().enabled = false;
			intro.zombieCam.SetActive(false);
			intro.CivilianCam.SetActive(false);
			intro.zombieAnimator = SceneKit.Add<Animator>("Zombie", intro.env.transform);
			intro.playerAnimator = SceneKit.Add<Animator>("Sniper", intro.env.transform);
			// The player camera is a child of the sniper, so it moves with the sniper's animation.
			intro.PlayerCam = SceneKit.Object("PlayerCam", intro.playerAnimator.transform);
			// Fill runs after the hand wiring, so it only supplies the intro fields that are still
			// empty.
			SceneKit.Fill(intro);
			GameObject ui = SceneKit.Object("MenuUI");
			// The menu root starts inactive and is handed to the intro as its only loadingscene
			// entry.
			ui.SetActive(false);
			intro.loadingscene = new[] { ui };
			Transform u = ui.transform;

			MainMenu menu = SceneKit.Add<MainMenu>("MainMenu", u);
			// m is the send-message target for most buttons below. Each method string must match a
			// MainMenu method, and the match is checked only when the button is tapped, not at
			// build time.
			GameObject m = menu.gameObject;

			// Top bar: balances, energy and health (value and time to the next unit), level.
			menu.TopBar = Panel("TopBar", u, true);
			Transform top = menu.TopBar.transform;
			// Label(Button(...)) puts the TextMesh on the button's own object, so the value shown
			// on the button is the label MainMenu updates.
			menu.coinCurrency = Label(Button("Coins", top, m, "OnCoins"));
			menu.cashCurrency = Label(Button("Cash", top, m, "OnCash"));
			menu.energyTime = Label(Button("Energy", top, m, "OnEnergyPressed"));
			menu.healthTime = Label(Button("Health", top, m, "OnHealthPressed"));
			menu.levelNumber = Label("Level", top);
			// The energy bar is an empty transform; its flash animation sits on a child object.
			menu.EnergyBar = SceneKit.Object("EnergyBar", top).transform;
			SceneKit.Add<Animation>("EnergyBarFlash", menu.EnergyBar);

			menu.MainMenuBottomBar = Panel("BottomBar", u, true);
			Transform bottom = menu.MainMenuBottomBar.transform;
			// Kept for the menu tutorial's LevelButton.
			tk2dUIItem play = Button("Play", bottom, m, "OnPlayButtonPressed");
			Button("Missions", bottom, m, "OnPlayNew");
			Button("Store", bottom, m, "OnStoreButtonPressed");
			menu.SwapOutBtn = Button("Squad", bottom, m, "OnSquadButton").gameObject;
			// ScaleAnimation on the squad button is added here; its fields stay at their defaults.
			menu.SwapOutBtn.AddComponent<ScaleAnimation>();
			Button("HireSquad", bottom, m, "ForceHireSquad");
			Button("Options", bottom, m, "OnOptionsPressed");
			Button("Offers", bottom, m, "OnOffersPressed");

			// Hidden at start. Shown and hidden panels differ only in which of their two positions
			// they begin at.
			menu.BackButton = Panel("BackButton", u, false);
			Button("Back", menu.BackButton.transform, m, "OnBackButtonPressed");
			menu.BG = Panel("BG", u, true);
			// The background panel also carries the menu's AudioSource.
			menu.BG.gameObject.AddComponent<AudioSource>();
			menu.Main2 = Panel("Main2", u, true);

			// Energy and health panels.
			menu.Energy = Panel("EnergyPanel", u, false);
			// The price in this text is display only; nothing here sets what a refill costs.
			Label("EnergyRefill", menu.Energy.transform, "Fill your energy for 10 coins");
			Button("RefillEnergy", menu.Energy.transform, m, "OnEnergyRefillPressed");
			Button("CloseEnergy", menu.Energy.transform, m, "OnEnergyRefillCanceled");
			menu.Health = Panel("HealthPanel", u, false);
			Label("HealthRefill", menu.Health.transform, "Fill your health for 10 coins");
			Button("RefillHealth", menu.Health.transform, m, "OnHealthRefillPressed");
			Button("CloseHealth", menu.Health.transform, m, "OnHealthRefillCanceled");
			menu.LevelUp = Panel("LevelUp", u, false);
			menu.levelUpScreenVal = Label("NewLevel", menu.LevelUp.transform);
			menu.levelUpScreenReward = Label("LevelUpReward", menu.LevelUp.transform);
			Button("ContinueLevelUp", menu.LevelUp.transform, m, "OnLevelUpContinuePressed");

			menu.ConnectingScreen = Panel("ConnectingScreen", u, false);
			menu.connectingScreenTxt = Label("Connecting", menu.ConnectingScreen.transform);
			// Not a sliding panel. The error screen hides by deactivation, and its Retry and Close
			// buttons message the error handler's object, not MainMenu.
			menu.errorScreen = SceneKit.Add<ErrorScreenHandler>("ErrorScreen", u);
			menu.errorScreen.messageText = Label("Error", menu.errorScreen.transform);
			Button("Retry", menu.errorScreen.transform, menu.errorScreen.gameObject, "OnRetry");
			Button("Close", menu.errorScreen.transform, menu.errorScreen.gameObject, "OnClose");
			menu.errorScreen.gameObject.SetActive(false);

			// Settings.
			menu.OptionsMenu = Panel("Options", u, false);
			Transform options = menu.OptionsMenu.transform;
			// The labels on the Sounds, Music and Notifications buttons let MainMenu show each
			// setting's state on the button itself.
			menu.soundLabel = Label(Button("Sounds", options, m, "OnSoundsPressed"));
			menu.musicLabel = Label(Button("Music", options, m, "OnMusicPressed"));
			menu.notificationLabel = Label(Button("Notifications", options, m, "OnNotificationPressed"));
			Button("Like", options, m, "OnFBLikePressed");
			Button("RemoveAds", options, m, "OnRemoveAdsPressed");
			Button("Restore", options, m, "OnRestorePressed");

			// Order matters: BuildMissions reads menu.IAPScreen, which BuildStore sets.
			BuildStore(menu, u, guns);
			BuildSquad(menu, u);
			Sniper3DLevelManager levels = BuildMissions(menu, u, episodePrefab, windowPrefab);
			BuildMaps(menu, u);

			// The menu's first-run walkthrough: Play, then Start.
			Sniper3DMenuTutorialManager tutorial = SceneKit.Add<Sniper3DMenuTutorialManager>("MenuTutorial", u);
			// Each pointer is a hidden label; the tutorial decides when to show it.
			tutorial.PlayButton = Pointer(menu.MainMenuBottomBar.transform, "Tap Play").transform;
			tutorial.LevelStart = Pointer(menu.LevelModes.transform, "Tap Start").transform;
			tutorial.LevelButton = play.transform;
			// GetComponent finds the LevelWindowManager that BuildMissions added to the LevelModes
			// panel.
			tutorial.StartButton = menu.LevelModes.GetComponent<LevelWindowManager>().StartButton.transform;
			SceneKit.Fill(tutorial);

			menu.LevelSelectScreen = SceneKit.Object("LevelSelectScreen", u);
			// Twelve slots, Slot1 to Slot12, each a label with a BoxCollider and a tk2dSprite. The
			// screen hides by deactivation rather than sliding.
			LevelSelection selection = menu.LevelSelectScreen.AddComponent<LevelSelection>();
			selection.levels = Enumerable.Range(1, 12).Select(i => {
				GameObject slot = Label("Slot" + i, selection.transform).gameObject;
				slot.AddComponent<BoxCollider>();
				slot.AddComponent<tk2dSprite>();
				return slot;
			}).ToArray();
			menu.LevelSelectScreen.SetActive(false);
			menu.RateUs = Panel("RateUs", u, false);
			menu.RateUs.gameObject.AddComponent<RateUsScript>();

			// Fill runs last so it only covers MainMenu fields left unset above.
			SceneKit.Fill(menu);
			// The object list is copied before iterating. Any panel created outside Panel, for
			// example by Fill, still has null Positions. It gets its current spot as the shown
			// place and is moved off screen: a panel at (0,0,0) ends at (0, 2*OffScreen, 0).
			foreach (GameObject go in Engine.AllObjects().ToArray())
				foreach (AnimateTweenUsingPositionArray panel in go.GetComponents<AnimateTweenUsingPositionArray>())
					if (panel.Positions == null) SceneKit.Panel(panel, false);
		}

		/// <summary>The gun shop with its tutorial, and the in-app screen.</summary>
		static void BuildStore(MainMenu menu, Transform u, LoadGunData guns) {
			// m is the send-message target for the shop's menu-level buttons.
			GameObject m = menu.gameObject;
			menu.StoreCategoryBottom = Panel("Store", u, false);
			Transform s = menu.StoreCategoryBottom.transform;
			// The Store panel's object carries NewStoreScript. MainMenu holds the same instance as
			// StorePrefab.
			NewStoreScript store = menu.StorePrefab = s.gameObject.AddComponent<NewStoreScript>();
			// Prices are copied once at build time, one per gun in GunDataList order.
			store.GunPrices = guns.GunDataList.Select(g => g.GunPrice).ToArray();
			store.GunName = Label("Gun", s);
			store.GunPrice = Label("Price", s);
			menu.StoreTitle = Panel("StoreTitle", u, false);
			Label("Title", menu.StoreTitle.transform, "Gun shop");
			menu.OffersButtons = Panel("OffersButtons", u, false);
			Button("GetCoins", menu.OffersButtons.transform, m, "OnOffersPressed");

			StoreTutorial tutorial = SceneKit.Add<StoreTutorial>("StoreTutorial", s);
			Transform t = tutorial.transform;
			// Collided adds a BoxCollider to each button, which tk2d's UI uses to detect touches.
			// Gun buttons message the store script; Back and Play message MainMenu.
			tutorial.btnGunLeft = Collided(Button("PreviousGun", s, store.gameObject, "OnPreviousGun"));
			tutorial.btnGunRight = Collided(Button("NextGun", s, store.gameObject, "OnNextGun"));
			tutorial.btnBuyGun = Collided(Button("Buy", s, store.gameObject, "OnBuyGun"));
			tutorial.btnSelectGun = Collided(Button("Select", s, store.gameObject, "OnSelectGun"));
			tutorial.btnUpgradeGun = Collided(Button("UpgradeGun", s, store.gameObject, "OnUpgradeGun"));
			tutorial.btnShieldUpgrade = Collided(Button("UpgradeShield", s, store.gameObject, "OnUpgradeShield"));
			// UpgradeHealth has no target or method and is disabled, but the tutorial still holds
			// it.
			tutorial.btnHealthUpgrade = Collided(SceneKit.Add<tk2dUIItem>("UpgradeHealth", s));
			tutorial.btnHealthUpgrade.enabled = false;
			tutorial.btnBack = Collided(Button("StoreBack", s, m, "OnBackButtonPressed"));
			tutorial.btnPlay = Collided(Button("StorePlay", s, m, "OnPlayButtonPressed"));
			tutorial.bg = SceneKit.Object("Backdrop", t);
			// Each dialog is a hidden label under the tutorial. Its Continue button sends the
			// named method to the tutorial's object.
			tutorial.welcomeDialog = Dialog("Welcome", t, "Welcome to the gun shop: let us make you stronger.", "OnWelcomeContinuePressed");
			tutorial.upgradeGunDialog = Dialog("UpgradeGunIntro", t, "Upgrades make your gun hit harder.", "OnUpgradeGunContinuePressed");
			// A null method means the dialog gets no Continue button; the player moves on by
			// tapping UpgradeGun instead.
			tutorial.upgradeGunDetailsDialog = Dialog("UpgradeGunDetails", t, "Tap UpgradeGun.", null);
			tutorial.upgradeGunArrow = Pointer(tutorial.upgradeGunDetailsDialog.transform, "-> UpgradeGun");
			// The arrow is activated, but it sits inside an inactive dialog, so it appears only
			// when that dialog is shown.
			tutorial.upgradeGunArrow.SetActive(true);
			tutorial.upgradeGunSuccessDialog = Dialog("GunUpgraded", t, "Your gun is upgraded.", "OnGunUpgradeSuccessContinue");
			tutorial.upgradeShieldDetailDialog = Dialog("UpgradeShieldDetails", t, "Now your shield: it takes the enemy's fire.", "OnUpgradeShieldContinuePressed");
			// This arrow sits directly under the tutorial and stays hidden until the tutorial
			// activates it.
			tutorial.upgradeShieldArrow = Pointer(t, "Tap UpgradeShield");
			tutorial.upgradeShieldSuccessDialog = Dialog("ShieldUpgraded", t, "Your shield is upgraded.", "OnShieldUpgradeSuccessContinue");
			tutorial.tutorialCompleteDialog = Dialog("TutorialComplete", t, "You are ready. Good hunting!", "OnCompleteTutorialContinue");

			// The in-app screen: coin and cash packs (billing answers), remove ads, restore.
			menu.IAPScreen = Panel("IAPScreen", u, false);
			Transform i = menu.IAPScreen.transform;
			IAPScreenManager iap = i.gameObject.AddComponent<IAPScreenManager>();
			Button("Back", i, m, "OnBackButtonPressed");
			// The two category buttons start shown; the pack lists they open start off screen.
			iap.CoinsButton = Panel("CoinsButton", i, true);
			Button("BuyCoins", iap.CoinsButton.transform, m, "OnIAPGetCoins");
			iap.CashButton = Panel("CashButton", i, true);
			Button("BuyCash", iap.CashButton.transform, m, "OnIAPGetCash");
			iap.CoinsPanel = Panel("CoinPacks", i, false);
			iap.CashPanel = Panel("CashPacks", i, false);
			// The loop bound comes from the gold ID array, but the same index also reads
			// InAppIDsCash, GoldQuantities and CashQuantities. All four must be at least as long
			// as the gold ID array.
			for (int n = 0; n < InAppHandler.InAppIDsGold.Length; n++) {
				// Each lambda needs its own copy of the index. A lambda capturing n directly would
				// see its final value: with three packs, every button would call Purchase_Gold(3).
				int pack = n;
				// Each pack button is named after its product ID and labelled with its quantity,
				// e.g. "500 coins" when GoldQuantities[n] is 500.
				Label(UiButton(InAppHandler.InAppIDsGold[n], iap.CoinsPanel.transform, () => InAppHandler.Purchase_Gold(pack)), InAppHandler.GoldQuantities[n] + " coins");
				Label(UiButton(InAppHandler.InAppIDsCash[n], iap.CashPanel.transform, () => InAppHandler.Purchase_Cash(pack)), InAppHandler.CashQuantities[n] + " cash");
			}
			InAppScreenHandler balance = SceneKit.Add<InAppScreenHandler>("Balance", i);
			balance.coinCurrency = Label("YourCoins", balance.transform);
			balance.cashCurrency = Label("YourCash", balance.transform);
			// Fill runs after the two currency labels are set, so only the handler's other fields
			// get placeholders.
			SceneKit.Fill(balance);
			Button("RemoveAds", i, balance.gameObject, "removeAdsSelected");
			Button("Restore", i, balance.gameObject, "restoreSelected");
		}

		/// <summary>The squad: the four members, one's details with Hire, and the hire tutorial's pointers.</summary>
		static void BuildSquad(MainMenu menu, Transform u) {
			// m is the send-message target for the squad screen's buttons.
			GameObject m = menu.gameObject;
			menu.SquadScreen = Panel("SquadScreen", u, false);
			Transform q = menu.SquadScreen.transform;
			Button("Back", q, m, "OnBackButtonPressed");
			// The roster starts shown inside the squad screen; the single-member view starts off
			// screen.
			menu.SquadCharactersScreen = Panel("SquadMembers", q, true);
			menu.SquadSelectScreen = Panel("SquadMember", q, false);
			Transform one = menu.SquadSelectScreen.transform;
			string[] names = { "Rook", "Vega", "Hale", "Orion" };
			string[] specialities = { "Steady aim", "Quick reload", "Long range", "Never misses" };
			string[] bios = { "Fresh from training, eager to prove himself.", "A former cop who knows every street.",
				"Mountain hunter, patient as stone.", "Veteran of the first outbreak." };
			menu.squadDetails = new SquadMemberMenuData[4];
			for (int n = 0; n < 4; n++) {
				// Member buttons 1 to 4 send onSquadCharacter1 to onSquadCharacter4, so button n+1
				// pairs with squadDetails[n].
				Label(Button("Member" + (n + 1), menu.SquadCharactersScreen.transform, m, "onSquadCharacter" + (n + 1)), names[n]);
				menu.squadDetails[n] = new SquadMemberMenuData { SquadMember = SceneKit.Object("Model" + (n + 1), one),
					Name = names[n], Speciality = specialities[n], BIO = bios[n], isCostGold = n % 2 == 0 };
				// The member models start hidden; showing the right one is left to MainMenu.
				menu.squadDetails[n].SquadMember.SetActive(false);
			}
			menu.squadMemberName = Label("Name", one);
			menu.Speciality = Label("Speciality", one);
			menu.BIO = Label("Bio", one);
			menu.squadBuy = Button("Hire", one, m, "onBuyButton").gameObject;
			Button("Cancel", one, m, "OnSquadCharacterCancel");
			menu.squadSelect = Label("Hired", one, "In your squad").gameObject;
			menu.BuyGoldIcon = Label("PaysGold", one, "Hire for gold").gameObject;
			menu.BuyCashIcon = Label("PaysCash", one, "Hire for cash").gameObject;

			// The hire tutorial's three pointers are hidden labels under its own object.
			HireSquadTutorial hire = SceneKit.Add<HireSquadTutorial>("HireSquadTutorial", u);
			hire.SquadButtonPointer = Pointer(hire.transform, "Tap Member2");
			hire.SquadMemberPointer = Pointer(hire.transform, "Tap Hire");
			hire.PlayPointer = Pointer(hire.transform, "Tap Play");
		}

		/// <summary>The mission screen (tabs, briefing, special offer, endless, episodes) and an episode's level panel.</summary>
		static Sniper3DLevelManager BuildMissions(MainMenu menu, Transform u, GameObject episodePrefab, Sniper3DLevelWindow windowPrefab) {
			GameObject m = menu.gameObject;
			// The episode panel carries both the level manager and its episode info.
			menu.LevelsEpisode = Panel("LevelsEpisode", u, false);
			Transform e = menu.LevelsEpisode.transform;
			Sniper3DLevelManager levels = e.gameObject.AddComponent<Sniper3DLevelManager>();
			levels._EpisodeInfo = e.gameObject.AddComponent<Sniper3dEpisodeInfo>();
			levels.isScrollablePanel = true;
			levels.ContentWindow = SceneKit.Object("Content", e).transform;
			// Level windows go under LevelWindows, whose Row component lines them up. They are
			// copied from the inactive prefab.
			levels.LevelButtonContainer = SceneKit.Object("LevelWindows", levels.ContentWindow);
			levels.LevelButtonContainer.AddComponent<Row>();
			levels.LevelButtonPrefab = windowPrefab.gameObject;
			// Set by BuildStore, which must run first.
			levels.IAPScreen = menu.IAPScreen;
			// This Start button messages the level manager. The Start button on LevelModes below
			// messages MainMenu instead.
			SceneKit.Add<GunBuyStoreTutorial>("GunBuyStoreTutorial", u).StartButtonEp1 = Button("Start", e, levels.gameObject, "OnPlayButtonPressed").transform;

			menu.LevelModes = Panel("LevelModes", u, false);
			Transform t = menu.LevelModes.transform;
			LevelWindowManager modes = t.gameObject.AddComponent<LevelWindowManager>();
			modes.NormalLevelsInfo = SceneKit.Add<Sniper3dEpisodeInfo>("MissionData", t);
			modes.BossLevelInfo = SceneKit.Add<Sniper3dEpisodeInfo>("BossData", t);
			modes.BossLevelInfo._EpisodeData = Sniper3dEpisodeInfo.BossEpisodes();
			// The four arrays are parallel by index: 0 Missions, 1 Boss, 2 Endless, 3 Offer. Index
			// 2 is read later as the endless tab.
			UnityAction[] tabs = { modes.onNormalMissionsClicked, modes.onBossMissionsClicked, modes.onEndlessMissionsClicked, modes.onSpecialOffersClicked };
			string[] names = { "Missions", "Boss", "Endless", "Offer" };
			modes.DisabledButtons = new GameObject[4];
			modes.SelectedButtons = new GameObject[4];
			for (int n = 0; n < 4; n++) {
				// DisabledButtons hold the clickable UI Buttons that run each tab's action.
				// SelectedButtons are plain labels showing the tab name.
				modes.DisabledButtons[n] = UiButton(names[n] + "Tab", t, tabs[n]).gameObject;
				modes.SelectedButtons[n] = Label("Tab", t, names[n]).gameObject;
			}
			// Both locked buttons message the LevelWindowManager on this same object and start
			// inactive.
			modes.BossLockedButton = Button("BossLocked", t, t.gameObject, "showBossUnlockRequirementMsg").gameObject;
			modes.EndlessLockedButton = Button("EndlessLocked", t, t.gameObject, "showEndlessUnlockRequirementMsg").gameObject;
			modes.BossLockedButton.SetActive(false);
			modes.EndlessLockedButton.SetActive(false);
			modes.StartButton = Button("Start", t, m, "OnPlayButtonPressed").gameObject;
			modes.SpecialOfferTimer = SceneKit.Add<Text>("OfferEnds", t);

			// Starts shown inside LevelModes.
			modes.MissionsPanel = Panel("MissionPanel", t, true);
			Transform b = modes.MissionsPanel.transform;
			modes.MissionTitle = SceneKit.Add<Text>("Mission", b);
			modes.MissionTarget = SceneKit.Add<Text>("Target", b);
			modes.MissionDescription = SceneKit.Add<Text>("Objective", b);
			modes.EnergyValue = SceneKit.Add<Text>("EnergyCost", b);
			modes.GoldValue = SceneKit.Add<Text>("Reward", b);
			modes.XPValue = SceneKit.Add<Text>("XP", b);
			modes.targetImage = SceneKit.Add<Image>("TargetImage", b);
			// One placeholder sprite per ImageType name, named after it and ordered as
			// Enum.GetNames returns them, which is by value.
			modes.targetLevelImages = Enum.GetNames(typeof(Sniper3DLevelData.ImageType)).Select(n => new Sprite { name = n }).ToArray();
			// PrevButton and NextButton hold the Image added to each UI Button, not the Button
			// itself.
			modes.PrevButton = UiButton("Previous", b, modes.OnPreviousMission).gameObject.AddComponent<Image>();
			modes.NextButton = UiButton("Next", b, modes.OnNextMission).gameObject.AddComponent<Image>();
			modes.bossOverlay = SceneKit.Object("BossOverlay", t);
			modes.bossOverlayText = SceneKit.Add<Text>("BossUnlock", modes.bossOverlay.transform);
			modes.bossOverlay.SetActive(false);
			modes.EndlessOverlay = SceneKit.Object("EndlessOverlay", t);
			modes.EndlessOverlayText = SceneKit.Add<Text>("EndlessUnlock", modes.EndlessOverlay.transform);
			modes.EndlessOverlay.SetActive(false);
			modes.bossComingSoon = Label("BossMissions", t, "Boss missions: take down the strongest").gameObject;
			modes.EndlessComingSoon = Label("EndlessMode", t, "Endless: hold out as long as you can").gameObject;

			modes.SpecialOfferPanel = Panel("OfferPanel", t, false);
			Transform o = modes.SpecialOfferPanel.transform;
			modes.SniperName = SceneKit.Add<Text>("OfferGun", o);
			modes.OriginalPriceText = SceneKit.Add<Text>("Was", o);
			modes.DiscountedPriceText = SceneKit.Add<Text>("Now", o);
			modes.DiscountText = SceneKit.Add<Text>("Discount", o);
			modes.DiscountText1 = SceneKit.Add<Text>("Off", o);
			modes.BuyButton = Button("BuyOffer", o, t.gameObject, "onSpecialOfferBuyClicked").gameObject;
			modes.GunsParent = SceneKit.Object("OfferGuns", o);
			// Gun1 to Gun12 under OfferGuns.
			modes.GunsModels = Enumerable.Range(1, 12).Select(n => SceneKit.Object("Gun" + n, modes.GunsParent.transform)).ToArray();
			// The congrats panel sits under MenuUI, not LevelModes, and its Ok button sends
			// OutAnimation to its own object.
			modes.CongratsPanel = Panel("Congrats", u, false);
			modes.CongratsPanel.gameObject.AddComponent<CongratsPanel>();
			Label("Congratulations", modes.CongratsPanel.transform, "The gun is yours!");
			Button("Ok", modes.CongratsPanel.transform, modes.CongratsPanel.gameObject, "OutAnimation");
			modes.RewardGuns = Enumerable.Range(1, 12).Select(n => SceneKit.Object("RewardGun" + n, modes.CongratsPanel.transform)).ToArray();

			modes.EndlessPanelTween = Panel("EndlessPanel", t, false);
			// The endless panel is both a tween panel parked off screen and a deactivated object,
			// so both its position and its active flag keep it hidden.
			modes.EndlessPanel = modes.EndlessPanelTween.gameObject;
			// PlayEndless messages the level manager's OpenSurvivalLevel; its transform is kept
			// for the tutorial.
			Transform endlessPlay = Button("PlayEndless", modes.EndlessPanel.transform, levels.gameObject, "OpenSurvivalLevel").transform;
			modes.EndlessPanel.SetActive(false);
			// BossCamera1 to BossCamera5.
			modes._3DModelsCameras = Enumerable.Range(1, 5).Select(n => SceneKit.Object("BossCamera" + n, t)).ToArray();
			modes.missionTutorialManager = SceneKit.Add<MissionsScreenTutorialManager>("MissionsTutorial", t);
			modes.missionTutorialManager.EndlessEnforcer = Pointer(modes.missionTutorialManager.transform, "Tap EndlessTab");
			modes.missionTutorialManager.PlayEnforcer = Pointer(modes.missionTutorialManager.transform, "Tap PlayEndless");
			// Index 2 is the Endless tab in the tab arrays above.
			modes.missionTutorialManager.EndlessButtonPosition = modes.DisabledButtons[2].transform;
			modes.missionTutorialManager.PlayButtonPosition = endlessPlay;
			SceneKit.Fill(modes.missionTutorialManager);
			// The tutorial is filled before modes, so modes' missionTutorialManager field is
			// already set and Fill leaves it.
			SceneKit.Fill(modes);

			// The episodes list, and the campaign summary that leads to the map.
			GameModes episodes = t.gameObject.AddComponent<GameModes>();
			episodes.ContentPanel = SceneKit.Object("Episodes", t);
			episodes.ContentPanel.AddComponent<RectTransform>();
			episodes.ContentPanel.AddComponent<Row>();
			episodes.EpisodePanelPrefab = episodePrefab;
			GameModeMissionDetails details = SceneKit.Add<GameModeMissionDetails>("CampaignDetails", t);
			// The campaign details read the first mission episode for both the regular and the
			// training level info.
			details._LevelInfo = details._TrainingLevelInfo = Sniper3dEpisodeInfo.MissionEpisodes()[0];
			details.Missions = Label("Cleared", details.transform);
			details.levelDetail = Label("NextMission", details.transform);
			details.reward = Label("NextReward", details.transform);
			details.sniperLevelManager = levels;
			SceneKit.Fill(details);
			Button("Campaign", t, m, "OnCampaignMode");
			// Returned so the caller can reach the episode level manager.
			return levels;
		}

		/// <summary>The campaign: its areas and each area's map of mission buttons.</summary>
		static void BuildMaps(MainMenu menu, Transform u) {
			// m is the target for the area buttons.
			GameObject m = menu.gameObject;
			menu.LevelsMain = Panel("LevelsMain", u, false);
			Button("Area1", menu.LevelsMain.transform, m, "OnSerialHuntPressed1");
			Button("Area2", menu.LevelsMain.transform, m, "OnSerialHuntPressed2");
			// Both areas read from this one array at area*10 + n - 1, so it needs at least 20
			// entries.
			Sniper3DLevelData[] missions = Sniper3dEpisodeInfo.MissionEpisodes()[0]._LevelData;
			menu.LevelsSerial = new AnimateTweenUsingPositionArray[2];
			for (int area = 0; area < 2; area++) {
				// Area1Map and Area2Map start off screen. LevelsSerial[area] holds each one.
				AnimateTweenUsingPositionArray panel = menu.LevelsSerial[area] = Panel("Area" + (area + 1) + "Map", u, false);
				LevelButtonsInitializer map = SceneKit.Add<LevelButtonsInitializer>("Map", panel.transform);
				map.message = Label("Briefing", panel.transform);
				map.reward = Label("MissionReward", panel.transform);
				map.content = map.transform;
				map.scroll = SceneKit.Add<tk2dUIScrollableArea>("Scroll", panel.transform);
				map.scroll.contentContainer = map.gameObject;
				// The scrollable content is twice as long as its visible part.
				map.scroll.ContentLength = 100;
				map.scroll.VisibleAreaLength = 50;
				for (int n = 1; n <= 10; n++) {
					// Global mission number is area*10 + n. For area 1, n 3, the data index is 12
					// and the button is named "13".
					Sniper3DLevelData data = missions[area * 10 + n - 1];
					// Named by its mission number, which the map reads from the name.
					LevelButtonController mission = SceneKit.Add<LevelButtonController>((area * 10 + n).ToString(), map.transform, new Vector3(n * 10, 0, 0));
					// Episode is 1 or 2. Odd n is StandAndDeliever and even n is AtoB.
					mission.episode = area + 1;
					mission.type = n % 2 == 1 ? LevelButtonController.MissionType.StandAndDeliever : LevelButtonController.MissionType.AtoB;
					// unlockXP is this mission's MinimumXP. The xp/kp below is the gap to the next
					// mission's MinimumXP: 0 then 120 gives 120. With exactly 20 entries, the last
					// mission (index 19) has no next mission and gets a flat 50.
					mission.unlockXP = data.MinimumXP;
					mission.message = data.Objective;
					mission.reward = data.CashCost;
					// What a clear is worth, in XP as in the kill points the result screen pays: the step to the next mission.
					mission.xp = mission.kp = (area * 10 + n < missions.Length ? missions[area * 10 + n].MinimumXP : data.MinimumXP + 50) - data.MinimumXP;
					// The Mission button messages the controller's own object. Its TextMesh, on
					// the button itself, shows the mission number.
					tk2dUIItem open = Button("Mission" + n, mission.transform, mission.gameObject, "OnSerialHuntPressed");
					open.gameObject.AddComponent<tk2dSprite>();
					mission.currentState = open.gameObject;
					mission.missionNoTxt = new[] { Label(open) };
					mission.KPCount = new[] { Label("KillPoints", open.transform) };
					mission.bar = SceneKit.Object("Mastery", open.transform).transform;
					Label("MasteryPercecntage", open.transform);
					// The locked state is a sibling of the open button under the controller,
					// holding the unlock condition text.
					mission.lockedState = SceneKit.Object("Locked" + n, mission.transform);
					Label("UnlockConditionText", mission.lockedState.transform);
				}
			}
		}

		// ---- parts ----
		static AnimateTweenUsingPositionArray Panel(string name, Transform parent, bool shown) {
			// Creates the object and its tween together, then records the shown and off-screen
			// positions from its starting local position.
			return SceneKit.Panel(SceneKit.Add<AnimateTweenUsingPositionArray>(name, parent), shown);
		}

		/// <summary>
		/// The method name is sent to target only when the button is tapped.
		/// </summary>
		static tk2dUIItem Button(string name, Transform parent, GameObject target, string method) {
			return SceneKit.Button(name, parent, target, method);
		}

		/// <summary>An engine UI button whose click calls action (a scene's persistent click call).</summary>
		static Button UiButton(string name, Transform parent, UnityAction action) {
			Button button = SceneKit.Add<Button>(name, parent);
			// The listener is added in code, so it exists only on this built instance.
			button.onClick.AddListener(action);
			return button;
		}

		static TextMesh Label(string name, Transform parent, string text = "") {
			// Creates a child object for the text. The empty default leaves the text for the
			// owning component to set.
			return Label(SceneKit.Object(name, parent).transform, text);
		}

		/// <summary>A text on the object itself (a button's own label).</summary>
		static TextMesh Label(Component on, string text = "") {
			// The TextMesh goes on the given component's own object, not on a child.
			TextMesh mesh = on.gameObject.AddComponent<TextMesh>();
			mesh.text = text;
			return mesh;
		}

		/// <summary>A tutorial's pointer: it tells which button to tap. Hidden until the tutorial shows it.</summary>
		static GameObject Pointer(Transform parent, string text) {
			GameObject pointer = Label("Tutorial", parent, text).gameObject;
			// Inactive until the owning tutorial activates it.
			pointer.SetActive(false);
			return pointer;
		}

		/// <summary>A tutorial dialog with a Continue button, hidden until the tutorial shows it.</summary>
		static GameObject Dialog(string name, Transform tutorial, string text, string onContinue) {
			GameObject dialog = Label(name, tutorial, text).gameObject;
			// The Continue button is a child of the dialog but messages the tutorial's object.
			if (onContinue != null) Button("Continue", dialog.transform, tutorial.gameObject, onContinue);
			dialog.SetActive(false);
			return dialog;
		}

		/// <summary>
		/// Adds the collider and returns the same item, so it can wrap a Button call inline.
		/// </summary>
		static tk2dUIItem Collided(tk2dUIItem item) {
			item.gameObject.AddComponent<BoxCollider>();
			return item;
		}
	}

	/// <summary>Stands in for the engine's layout group: keeps its children side by side, as a scroll view's content does.</summary>
	public class Row : MonoBehaviour {
		/// <summary>
		/// Runs every frame after Update, so it overrides any position set elsewhere. Children go
		/// along x in sibling order at steps of 10: the third child sits at (20,0,0).
		/// </summary>
		void LateUpdate() {
			int i = 0;
			foreach (Transform child in transform) child.localPosition = new Vector3(10 * i++, 0, 0);
		}
	}
}
