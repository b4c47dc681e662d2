using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Start {
	/// <summary>
	/// The gameplay scenes that SwitchScreenScript.Target names: one builder for all, by the selected level
	/// (Constants.Selected_Level; its briefing in Sniper3dEpisodeInfo). In metres, the player looks along +z:
	/// - "Player" (tag Player, PlayerScript) at eye height; under it "FPS", the FPS kit on one object (FPSController,
	///   FPSInputController, FPSmotor, GunHanddle, KillShotManager); under that "FPSmain" (tag MainCamera: Camera,
	///   MouseLook, CameraFade), the view that drags turn, with "FPSCamera" (the guns' NormalCamera) holding "Guns",
	///   one GunMecanim per gun of LoadGunData; "KillShotBullet" (inactive) carries the kill cam.
	/// - "Touch" (the drag recognizer GameManager and MouseLook listen to) and "GameManager".
	/// - "HUD" (tag Hud, HudScript): "BeginScreen" (briefing, Begin), "HudItems" (Fire, Zoom, "ZoomBar" with ZoomIn,
	///   ZoomOut and the slider, Pause, SlowMotion, "SquadBar" with Squad1..Squad4), "PausePanel" (Resume, Quit, Sound),
	///   "Result" (LevelWinFail: Next, Retry, Menu, RewardedVideo), "SpecialOffer" (Buy, TryGun, NoThanks),
	///   "LeaderBoard", "Squad" (SquadSwitcher and the members' views), "Tutorial" (the gameplay tutorial's prompts),
	///   the slow motion; "TutorialActivator" beside it.
	/// - "Enemies" (Sniper3DEnemyHandler): the briefing's zombies from 30 m ahead (tag enemy; body capsule with
	///   Hit_Normal, "Head" box with Hit_Head at eye height), by turns one that shoots back, one that takes cover and
	///   one that makes for "Exit"; two civilians where the briefing speaks of civilians or a crowd. "Paths" holds their
	///   points. The tutorials' parts: the first mission's zombie stands to the right with a "TutorialTarget"; on level 4
	///   the zombie making for the exit crosses a "Tripwire" that brings in the squad.
	/// - "PoolHandler", "AudioContainer", and the kept services (SoundManager, LeaderBoardManager) if none is there.
	/// The mission variants and scripted scenes (VariantScene) take the place of "Enemies" on the levels that hold them.
	/// </summary>
	public static class GameplayScene {
		/// <summary>Every gameplay scene name the code loads.</summary>
		public static IEnumerable<string> Names {
			get {
				return Enumerable.Range(0, 20).Select(n => "Level" + n)
					.Concat(Enumerable.Range(1, 20).Select(n => "DragonScene" + n))
					.Concat(new[] { "SurvivalLevel", "Dragon_simulator_New_Day" });
			}
		}

		/// <summary>The player's eyes, and the height of a head.</summary>
		public const float EyeHeight = 1.65f;
		/// <summary>Degrees the view turns for a pixel of drag (the guns' MouseSensitive).</summary>
		public const float Sensitivity = 0.1f;
		/// <summary>The walk clip's root motion (metres a second) that moves the people.</summary>
		const float WalkSpeed = 1.5f;
		const float SecondsPerEnemy = 45f;
		/// <summary>Health of a zombie (one head shot or two body shots of the first gun), a green one, a civilian.</summary>
		const float ZombieHealth = 50f, GreenHealth = 100f, CivilianHealth = 30f;
		/// <summary>What a shot of a zombie that shoots back takes from the player's health, when it lands.</summary>
		const float ShotDamage = 25f;
		/// <summary>A stay so long that the point is the last.</summary>
		const float Forever = 1000f;
		public static readonly Vector3 ExitAt = new Vector3(30, 0, 60);
		/// <summary>Where the squad members' views are, each looking along +z.</summary>
		static readonly Vector3[] SquadSpots = { new Vector3(16, EyeHeight + 4, 36), new Vector3(19, EyeHeight + 4, 36), new Vector3(-16, EyeHeight + 4, 36), new Vector3(-19, EyeHeight + 4, 36) };
		/// <summary>The first mission's zombie stands this far to the right: its tutorial teaches the drag to it.</summary>
		const float FirstLevelRight = 10f;

		public static void Build(string name) {
			Sniper3DLevelData data = VariantScene.Data(Sniper3dEpisodeInfo.MissionEpisodes()[0]._LevelData[Mathf.Clamp(Constants.Selected_Level, 1, 20) - 1]);
			Kept();
			AudioSource music = SceneKit.Add<Sniper3DGameplayMusic>("GameplayMusic").gameObject.AddComponent<AudioSource>();
			music.clip = new AudioClip();
			music.loop = true;
			PoolHandler pool = Pool();
			DragRecognizer touch = SceneKit.Add<DragRecognizer>("Touch");
			touch.gameObject.AddComponent<FingerDownDetector>();

			FPSController fps;
			MouseLook look;
			PlayerScript player = Player(touch, pool, out fps, out look);
			HudScript hud = Hud(player, data);
			GameManager manager = SceneKit.Add<GameManager>("GameManager");
			manager.hudScript = hud;
			manager.InputController = fps.GetComponent<FPSInputController>();
			manager.drag = touch;

			look.beginScreen = hud.beginScreen;
			look.gunBullets = hud.hudItems.transform.Find("Bullets").GetComponent<Text>();
			look.gunCapacity = hud.hudItems.transform.Find("Capacity").GetComponent<Text>();
			look.scopeSlider = look.szs = hud.ZoomSlider.GetComponent<ScopeZoomScript>();
			SceneKit.Fill(look);
			look.bloodHitEffect = null;

			if (!VariantScene.Build(name, player, data)) Enemies(player, data);
		}

		/// <summary>The services a scene keeps (DontDestroyOnLoad): made here when no scene before made them.</summary>
		static void Kept() {
			if (!Object.FindObjectOfType<SoundManager>())
				SceneKit.Fill(SceneKit.Add<SoundManager>("SoundManager"));
			if (!Object.FindObjectOfType<LeaderBoardManager>())
				SceneKit.Add<LeaderBoardManager>("LeaderBoardManager");
		}

		/// <summary>The pool's prefabs (inactive, copied when used) and the sounds Constants.getAudioFromContainer reads.</summary>
		static PoolHandler Pool() {
			PoolHandler pool = SceneKit.Add<PoolHandler>("PoolHandler");
			pool.splat = SceneKit.Add<BloodSplatScript>("Splat", pool.transform);
			pool.splat.recycleTime = 1f;
			pool.splat.gameObject.SetActive(false);
			pool.shell = SceneKit.Add<Rigidbody>("Shell", pool.transform).gameObject;
			pool.electricEffect = SceneKit.Object("ElectricEffect", pool.transform);
			pool.bulletExplode = SceneKit.Object("BulletExplode", pool.transform);
			pool.bulletHit = SceneKit.Object("BulletHit", pool.transform);
			foreach (GameObject prefab in new[] { pool.shell, pool.electricEffect, pool.bulletExplode, pool.bulletHit }) prefab.SetActive(false);
			Transform sounds = SceneKit.Object("AudioContainer").transform;
			SceneKit.Add<AudioSource>("AutoReload", sounds);
			SceneKit.Add<AudioSource>("SniperReload", sounds);
			return pool;
		}

		static PlayerScript Player(DragRecognizer touch, PoolHandler pool, out FPSController fps, out MouseLook look) {
			PlayerScript player = SceneKit.Add<PlayerScript>("Player", null, new Vector3(0, EyeHeight, 0));
			player.tag = "Player";
			player.gameObject.AddComponent<SquadMemberInitializer>();
			GameObject kit = SceneKit.Object("FPS", player.transform);
			GameObject main = SceneKit.Object("FPSmain", kit.transform);
			main.tag = "MainCamera";
			Camera view = main.AddComponent<Camera>();
			Camera camera = SceneKit.Add<Camera>("FPSCamera", main.transform);
			fps = kit.AddComponent<FPSController>();
			fps.FPSCamera = camera;
			fps.FPSmain = main;
			kit.AddComponent<FPSInputController>();
			kit.AddComponent<FPSmotor>();
			GunHanddle hand = kit.AddComponent<GunHanddle>();
			KillShotManager killShot = kit.AddComponent<KillShotManager>();

			// One gun per LoadGunData entry; the selected one is in hand.
			GameObject guns = SceneKit.Object("Guns", camera.transform, new Vector3(0.2f, -0.2f, 0.4f));
			LoadGunData.GunData[] list = SingeltonBase<LoadGunData>.Instance.GunDataList;
			hand.GunIndex = PreferenceManager.getSelectedGun();
			hand.Guns = new Gun[list.Length];
			for (int i = 0; i < list.Length; i++) {
				GunMecanim gun = SceneKit.Add<GunMecanim>(list[i].GunName, guns.transform);
				gun.gameObject.AddComponent<Animator>();
				gun.gameObject.AddComponent<WeaponSway>();
				gun.Damage = (int)list[i].GunDamage;
				gun.ClipSize = gun.Clip = list[i].GunClipSize;
				gun.InfinityAmmo = true;
				gun.CooldownTime = list[i].GunRateOfFire;
				gun.BoltPose = "Bolt";
				gun.ReloadPose = "Reload";
				gun.BoltTime = 0.3f;
				gun.Shell = pool.shell;
				gun.ShellSpawn = SceneKit.Object("ShellSpawn", gun.transform, new Vector3(0.05f, 0, 0.2f)).transform;
				gun.NormalCamera = camera;
				gun.MouseSensitive = Sensitivity;
				gun.gameObject.SetActive(i == hand.GunIndex);
				hand.Guns[i] = gun;
			}

			// The kill cam: a bullet that flies to the last enemy with its camera (either kill cam uses it).
			GameObject bullet = SceneKit.Object("KillShotBullet", kit.transform);
			bullet.SetActive(false);
			SceneKit.Object("Fire Burst", bullet.transform);
			Animation killCam = SceneKit.Add<Animation>("KillShotCamera", bullet.transform, new Vector3(0.3f, 0.2f, -1f));
			SceneKit.Add<CameraShake>("Shake", killCam.transform).enabled = false;
			killShot.killShotBullet = bullet;
			killShot.bulletModel = SceneKit.Object("BulletModel", bullet.transform);
			killShot.killShotCamera = killCam;
			killShot.GunViewCam = camera;
			killShot.PlayerCam = view;
			GameObject emit = SceneKit.Object("EmitPoint", camera.transform, new Vector3(0, -0.1f, 0.6f));
			killShot.EmitPoints = list.Select(g => emit).ToArray();
			SceneKit.Fill(killShot);

			look = main.AddComponent<MouseLook>();
			main.AddComponent<CameraFade>();
			// MouseLook turns the view only with both axes; here the FPS motor turns it, MouseLook fires (space).
			look.axes = MouseLook.RotationAxes.MouseX;
			look.drag = touch;
			look.Guns = guns;
			look.GunsSection = hand.Guns.Select(g => g.gameObject).ToArray();
			look.gunSounds = hand.Guns.Select(g => g.GetComponent<AudioSource>()).ToArray();
			look.bulletCastPoint = SceneKit.Object("BulletCastPoint", main.transform).transform;
			look.shellTransform = hand.Guns[hand.GunIndex].ShellSpawn;
			look.killShotBullet = bullet;
			look.KillShotCamera = killCam;
			look.killshotShell = SceneKit.Add<MeshRenderer>("KillShotShell", bullet.transform).gameObject;
			SceneKit.Add<Sniper3DCannonEmitPoint>("CannonEmitPoint", main.transform).BulletShell = bullet.transform;
			SceneKit.Add<DummyScript>("Dummy", main.transform);
			return player;
		}

		static Text Label(string name, Transform parent, string text = "") {
			Text label = SceneKit.Add<Text>(name, parent);
			label.text = text;
			return label;
		}

		static GameObject Hidden(GameObject go) {
			go.SetActive(false);
			return go;
		}

		/// <summary>A tutorial step's prompt, hidden until the step shows it.</summary>
		static Transform Prompt(Transform parent, string text) {
			return Hidden(Label("Tutorial", parent, text).gameObject).transform;
		}

		static AnimateTweenUsingPositionArray Panel(string name, Transform parent) {
			return SceneKit.Panel(SceneKit.Add<AnimateTweenUsingPositionArray>(name, parent), false);
		}

		static HudScript Hud(PlayerScript player, Sniper3DLevelData data) {
			HudScript hud = SceneKit.Add<HudScript>("HUD");
			hud.tag = "Hud";
			Transform h = hud.transform;
			hud.player = player;

			// The briefing: the level's texts (from level 4 on, HudScript types them from Constants).
			hud.beginScreen = SceneKit.Object("BeginScreen", h);
			Transform brief = hud.beginScreen.transform;
			hud.missionTitle = Label("MissionTitle", brief, data.Title);
			hud.Objective = Label("Objective", brief, data.Objective);
			hud.Target = Label("Target", brief, data.Target);
			hud.Intel = Label("Intel", brief, data.Intel);
			hud.TargetImage = SceneKit.Add<Image>("TargetImage", brief);
			hud.ZombieSprites = new Sprite[3];
			SceneKit.Button("Begin", brief, hud.gameObject, "OnBeginPressed");

			hud.hudItems = Hidden(SceneKit.Object("HudItems", h));
			Transform items = hud.hudItems.transform;
			SceneKit.Button("Fire", items, hud.gameObject, "Shoot");
			SceneKit.Button("Zoom", items, hud.gameObject, "Zoom");
			// The zoom bar's buttons step the tutorial on too (TutorialActivator, in the scene for them).
			TutorialActivator activator = SceneKit.Add<TutorialActivator>("TutorialActivator");
			Transform zoomBar = SceneKit.Object("ZoomBar", items).transform;
			SceneKit.Add<Button>("ZoomIn", zoomBar).onClick.AddListener(() => { hud.OnZoomUp(); activator.ActivateTutorialOnZoomInOut(); });
			SceneKit.Add<Button>("ZoomOut", zoomBar).onClick.AddListener(() => { hud.OnZoomDown(); activator.ActivateTutorialOnZoomInOut(); });
			Transform pause = SceneKit.Button("Pause", items, hud.gameObject, "onPause").transform;
			Transform slowMotion = SceneKit.Button("SlowMotion", items, hud.gameObject, "OnSloMoPressed").transform;
			hud.txtEnemyCount = Label("EnemyCount", items);
			Text bullets = Label("Bullets", items), capacity = Label("Capacity", items);
			hud.HealthBar = SceneKit.Add<Image>("HealthBar", items);
			hud.enemiesKilledBar = SceneKit.Add<Image>("EnemiesKilledBar", items);
			hud.slowMotionManager = SceneKit.Add<SlowMotionManager>("SlowMotion", h);
			hud.slowMotionManager.BreatherBar = SceneKit.Add<Image>("BreatherBar", items);
			ScopeZoomScript slider = SceneKit.Add<ScopeZoomScript>("ZoomSlider", zoomBar);
			slider.lowZRot = -60f;
			slider.topZRot = 60f;
			hud.ZoomSlider = slider.gameObject;
			hud.stickyButton = SceneKit.Add<tk2dSprite>("StickyButton", items).gameObject;
			hud.gameItems = Hidden(SceneKit.Object("GameItems", h));
			hud.aim = SceneKit.Object("Aim", h);
			hud.zoomScope = Hidden(SceneKit.Object("ZoomScope", h));
			hud.hitSprite = SceneKit.Add<Image>("HitSprite", h);
			hud.hitSprite.color = Color.red;
			Hidden(hud.hitSprite.gameObject);
			hud.headShot = Hidden(Label("HeadShot", h, "HEADSHOT").gameObject);
			hud.CivilianWarning = Hidden(Label("CivilianWarning", h, "Civilian: hold your fire").gameObject);

			hud.pausePanel = Hidden(SceneKit.Object("PausePanel", h));
			SceneKit.Button("Resume", hud.pausePanel.transform, hud.gameObject, "onPauseNo");
			SceneKit.Button("Quit", hud.pausePanel.transform, hud.gameObject, "onPauseYes");
			hud.SoundText = SceneKit.Button("Sound", hud.pausePanel.transform, hud.gameObject, "OnSound").gameObject.AddComponent<TextMesh>();

			hud.levelFailComplete = Result(hud, data);
			Offer(hud.levelFailComplete, h);
			LeaderBoard(h);

			// The squad: a button a member (HudScript hides those not hired), that switches the player to the member at
			// its own spot (the tutorial shows the bar on level 4).
			SquadSwitcher switcher = SceneKit.Add<SquadSwitcher>("Squad", h);
			Transform bar = SceneKit.Object("SquadBar", items).transform;
			switcher.SquadMembers = new SquadMemberData[SquadSpots.Length];
			hud._squadButtons = new RectTransform[SquadSpots.Length];
			for (int i = 0; i < SquadSpots.Length; i++) {
				int member = i;
				Button button = SceneKit.Add<Button>("Squad" + (i + 1), bar);
				button.onClick.AddListener(() => switcher.SwitchTo(member));
				hud._squadButtons[i] = button.gameObject.AddComponent<RectTransform>();
				SquadMemberData squad = switcher.SquadMembers[i] = SceneKit.Add<SquadMemberData>("Member" + (i + 1), switcher.transform);
				squad.SquadMemberId = (SquadMembersStats.SquadMember)i;
				squad.mainCameraTransform = SceneKit.Object("View", squad.transform, SquadSpots[i]).transform;
			}

			// The gameplay tutorial: a step shows its prompt, and hides the HUD items not yet taught (the pause button,
			// the bullet count, the zoom bar, the slow motion button: the breather highlight's parent) until a step
			// shows them. Its slow motion enemy is the level's last zombie (Enemies).
			Sniper3DGameplayTutorialManager tutorial = SceneKit.Add<Sniper3DGameplayTutorialManager>("Tutorial", h);
			Transform t = tutorial.transform;
			tutorial.BeginButton = Prompt(t, "Tap Begin");
			tutorial.Drag = Prompt(t, "Drag to the zombie");
			tutorial.ZoomButton = Prompt(t, "Tap Zoom");
			tutorial.ZoomScope = Prompt(t, "Tap ZoomIn or ZoomOut");
			tutorial.FireButton = Prompt(t, "Tap Fire");
			tutorial.SlowMO = Prompt(t, "Tap SlowMotion");
			tutorial.ForceSlowMO = Prompt(t, "Tap SlowMotion before it gets away");
			tutorial.Elimination = Prompt(t, "Take it down");
			tutorial.SquadButton = Prompt(t, "Tap a squad member");
			tutorial._squadIcon = bar.gameObject.AddComponent<RectTransform>();
			tutorial.pauseButton = pause;
			tutorial.bulletCapacityText = capacity.transform;
			tutorial.currentBulletsText = bullets.transform;
			tutorial.zoomInOutBar = zoomBar;
			tutorial.BreatherHighlight = SceneKit.Object("BreatherHighlight", slowMotion).transform;
			tutorial.szs = slider;
			SceneKit.Fill(tutorial);
			tutorial.PlayerSheildForSquadTutorial.transform.localPosition = new Vector3(0, -100, 0);
			hud.TutorialManager = tutorial;

			hud._squadIcons = new RectTransform[0];
			SceneKit.Fill(hud);
			return hud;
		}

		/// <summary>The result screen, shown by HudScript at the end: its panels slide in when the server answers.</summary>
		static LevelWinFail Result(HudScript hud, Sniper3DLevelData data) {
			LevelWinFail result = SceneKit.Add<LevelWinFail>("Result", hud.transform);
			result.gameObject.SetActive(false);
			result.HudItems = hud.hudItems;
			result.GameItems = hud.gameItems;
			result.bgscreenWin = Hidden(SceneKit.Object("WinBackground", result.transform));
			result.bgscreenFail = Hidden(SceneKit.Object("FailBackground", result.transform));
			result.MainScreen = Panel("MainScreen", result.transform);
			Transform main = result.MainScreen.transform;
			result.WinTitle = Label("WinTitle", main, "Mission Complete").gameObject;
			result.LoseTitle = Label("LoseTitle", main, "Mission Failed").gameObject;
			hud.WinMsg = Label("WinMessage", main, data.WinCaseMessage);
			hud.FailMsg = Label("FailMessage", main, data.FailCaseMessage);
			hud.failReasonText = Label("FailReason", main);
			// The stats count up from numbers (LevelWinFail.AnimateStats).
			result.CashReward = Label("Cash", main, "0");
			result.TimeBonusText = Label("TimeBonus", main, "0");
			result.AccuracyText = Label("Accuracy", main, "0");
			result.HeadShots = Label("HeadShots", main, "0");
			result.TotalReward = Label("TotalReward", main, "0");
			result.TotalRewardGems = Label("Gems", main, "0");
			result.MissionCash = Panel("MissionCashLine", main);
			result.TimeBonusCash = Panel("TimeBonusLine", main);
			result.AccuracyCash = Panel("AccuracyLine", main);
			result.HeadShotCash = Panel("HeadShotLine", main);
			result.BottomArea = Panel("BottomArea", result.transform);
			Transform bottom = result.BottomArea.transform;
			GameObject next = SceneKit.Button("Next", bottom, result.gameObject, "OnNext").gameObject;
			SceneKit.Button("Retry", bottom, result.gameObject, "OnRetry");
			result.MenuButton = SceneKit.Button("Menu", bottom, result.gameObject, "OnMainMenu").gameObject;
			result.rewardedADBtn = SceneKit.Button("RewardedVideo", bottom, result.gameObject, "OnRewardedVideoButton").gameObject;
			result.WinContextComponents = new[] { next.transform, hud.WinMsg.transform };
			result.FailContextComponents = new[] { hud.FailMsg.transform, hud.failReasonText.transform };
			result.retryOnlyDialouge = Panel("RetryOnly", result.transform);
			SceneKit.Fill(result);
			return result;
		}

		/// <summary>The special offer of a locked gun at a discount, and the boss levels' screen to try it.</summary>
		static void Offer(LevelWinFail result, Transform hud) {
			GameplaySpecialOfferUIHandler offer = SceneKit.Add<GameplaySpecialOfferUIHandler>("SpecialOffer", hud);
			offer.winFailScript = result;
			offer.panel = Panel("OfferPanel", offer.transform);
			Transform panel = offer.panel.transform;
			offer.GunName = Label("GunName", panel);
			offer.DiscountPercentage = Label("Discount", panel);
			offer.OriginalPrice = Label("Price", panel);
			offer.discountedPrice = Label("OfferPrice", panel);
			offer.descriptionText = Label("Description", panel);
			offer.Timer = Label("OfferEnds", panel);
			SceneKit.Button("Buy", panel, offer.gameObject, "onBuyPressed");
			SceneKit.Button("TryGun", panel, offer.gameObject, "onTryPressed");
			SceneKit.Button("NoThanks", panel, offer.gameObject, "onNoThanxPressed");
			offer.GunParent = SceneKit.Object("Guns", panel);
			offer.GunsModels = Models(offer.GunParent.transform);
			offer.TryGunScreen = Panel("TryGunScreen", offer.transform);
			offer.TryGunName = Label("TryGunName", offer.TryGunScreen.transform);
			SceneKit.Button("TryItNow", offer.TryGunScreen.transform, offer.gameObject, "onTryPressed");
			offer.tryGunModels = Models(offer.TryGunScreen.transform);
		}

		static GameObject[] Models(Transform parent) {
			return SingeltonBase<LoadGunData>.Instance.GunDataList.Select(g => Hidden(SceneKit.Object(g.GunName, parent))).ToArray();
		}

		/// <summary>The leaderboard's top five and the player's row: filled once LeaderBoardManager has loaded them.</summary>
		static void LeaderBoard(Transform hud) {
			LeaderBoardData board = SceneKit.Add<LeaderBoardData>("LeaderBoard", hud);
			board.LoadingLB = Label("LeaderBoardLoading", board.transform);
			board.LeaderBoardBody = SceneKit.Object("Ranks", board.transform);
			board.dataRows = Enumerable.Range(1, 5).Select(i => {
				RankData row = SceneKit.Add<RankData>("Rank" + i, board.LeaderBoardBody.transform);
				row.RankNumber = Label("Rank" + i + "Number", row.transform);
				row.Name = Label("Rank" + i + "Name", row.transform);
				row.Score = Label("Rank" + i + "Score", row.transform);
				return row;
			}).ToArray();
		}

		/// <summary>The number the briefing's target starts with ("3 Zombies"); one when it names none ("Zombie").</summary>
		static int EnemyCount(string target) {
			int count;
			return int.TryParse(target.Split(' ')[0], out count) ? count : 1;
		}

		static void Enemies(PlayerScript player, Sniper3DLevelData data) {
			int count = EnemyCount(data.Target);
			Sniper3DEnemyHandler handler = SceneKit.Add<Sniper3DEnemyHandler>("Enemies");
			handler.player = player;
			handler.totalEnemies = count;
			handler.isTimed = true;
			handler.levelDuration = SecondsPerEnemy * count;
			handler.FailureMessage = "Time is up";
			Transform paths = SceneKit.Object("Paths").transform;
			ExitBehavior exit = SceneKit.Add<ExitBehavior>("Exit", null, ExitAt);
			BoxCollider gate = exit.gameObject.AddComponent<BoxCollider>();
			gate.isTrigger = true;
			gate.size = new Vector3(4, 4, 4);

			float health = data.imageType == Sniper3DLevelData.ImageType.SimpleZombie ? ZombieHealth : GreenHealth;
			bool firstLevel = Constants.Selected_Level <= Sniper3DGameplayTutorialManager.ZoomShootTutorialNum;
			Sniper3DGameplayTutorialManager tutorial = Object.FindObjectOfType<Sniper3DGameplayTutorialManager>();
			for (int k = 0; k < count; k++) {
				Vector3 at = new Vector3((k % 2 == 1 ? -7 : 7) * ((k + 1) / 2) + (firstLevel ? FirstLevelRight : 0), 0, 30 + 6 * k);
				string name = "Zombie" + (k + 1);
				bool escapes = k % 3 == 2;
				// The first mission's zombie stands: its tutorial holds the view on it.
				PrisonerBehaviour zombie = Person(name, handler.transform, at, health, paths, firstLevel ? new[] { at } : new[] { at, escapes ? ExitAt : at + Vector3.right * 3 });
				zombie.GetComponent<EnemyScript>().isSoldier = true;
				tutorial.SlowMOTutorialEnemy = zombie.gameObject;
				if (firstLevel) zombie.TutorialCollider = TutorialTarget(zombie.transform);
				if (escapes) {
					zombie.loop = false;
					// TutorialSheildDisable's level: the squad change tutorial.
					if (Constants.Selected_Level == 4) SquadTutorial(tutorial, zombie.transform, Vector3.Lerp(at, ExitAt, 0.5f));
				} else if (k % 3 == 0) {
					zombie.canShoot = true;
					zombie.shootDamage = ShotDamage;
					zombie.ShootPoint = PathPoint(name + "Shoot", paths, at + new Vector3(-2, 0, -4), Forever, Point.Anim.IDLE);
				} else {
					zombie.PanicPoint = PathPoint(name + "Cover", paths, at + new Vector3(4, 0, 6), Forever, Point.Anim.TAKECOVER);
				}
			}
			if (!(data.Objective + data.Intel).ToLower().Contains("civilian") && !(data.Objective + data.Intel).ToLower().Contains("crowd"))
				return;
			Vector3[] civilians = { new Vector3(-4, 0, 26), new Vector3(3, 0, 45) };
			for (int c = 0; c < civilians.Length; c++) {
				Vector3 at = civilians[c];
				PrisonerBehaviour civilian = Person("Civilian" + (c + 1), handler.transform, at, CivilianHealth, paths, at, at + Vector3.forward * 3);
				civilian.isCivilian = civilian.GetComponent<EnemyScript>().isCivilian = true;
				civilian.PanicPoint = PathPoint("Civilian" + (c + 1) + "Hide", paths, at + new Vector3(at.x < 0 ? -10 : 10, 0, 10), Forever, Point.Anim.SCARED);
			}
		}

		/// <summary>
		/// What the first mission's tutorial drags to (tag TutorialEnemy): a box about the zombie, whose object is 3 m
		/// below the head (the tutorial turns the view to 3 m above it).
		/// </summary>
		static Collider TutorialTarget(Transform zombie) {
			GameObject target = SceneKit.Object("TutorialTarget", zombie, new Vector3(0, EyeHeight - 3, 0));
			target.tag = "TutorialEnemy";
			BoxCollider box = target.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.center = new Vector3(0, 3 - EyeHeight + 0.9f, 0);
			box.size = new Vector3(2, 2, 2);
			return box;
		}

		/// <summary>
		/// The squad change tutorial: the zombie making for the exit crosses a tripwire on the ground at wire (tag
		/// PlayerSheild, the tutorial manager's shield, on while the tutorial is not done); then its feet
		/// (TutorialSheildDisable) zoom the player out and bring in the squad.
		/// </summary>
		static void SquadTutorial(Sniper3DGameplayTutorialManager tutorial, Transform zombie, Vector3 wire) {
			GameObject feet = SceneKit.Object("Feet", zombie, new Vector3(0, 0.1f, 0));
			SphereCollider sphere = feet.AddComponent<SphereCollider>();
			sphere.isTrigger = true;
			sphere.radius = 0.2f;
			feet.AddComponent<TutorialSheildDisable>();
			GameObject tripwire = SceneKit.Object("Tripwire", null, wire);
			tripwire.tag = "PlayerSheild";
			BoxCollider box = tripwire.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(8, 0.2f, 8);
			box.enabled = false;
			tutorial.PlayerSheildForSquadTutorial = box;
		}

		/// <summary>A point of a path, facing the player; the walker stays stay seconds and plays anim there.</summary>
		static Point PathPoint(string name, Transform parent, Vector3 at, float stay, Point.Anim anim) {
			Point point = SceneKit.Add<Point>(name, parent, at);
			point.transform.rotation = Quaternion.Euler(0, 180, 0);
			point.stayTime = stay;
			point.PlayAnimation = anim;
			return point;
		}

		/// <summary>
		/// A person that can be shot (T: EnemyScript or a kind of it), tag enemy, facing the player: a body capsule with
		/// Hit_Normal, a "Head" box with Hit_Head at eye height, a kinematic Rigidbody (a hit on the head is a hit on the
		/// person) and a NavMeshAgent to walk with.
		/// </summary>
		internal static T Shootable<T>(string name, Transform parent, Vector3 at, float health) where T : EnemyScript {
			GameObject go = SceneKit.Object(name, parent, at);
			go.tag = "enemy";
			go.transform.rotation = Quaternion.Euler(0, 180, 0);
			go.AddComponent<Rigidbody>().isKinematic = true;
			CapsuleCollider body = go.AddComponent<CapsuleCollider>();
			body.center = new Vector3(0, 0.75f, 0);
			body.height = 1.5f;
			body.radius = 0.3f;
			go.AddComponent<NavMeshAgent>();
			T enemy = go.AddComponent<T>();
			enemy.MAX_HEALTH = health;
			enemy.Targets = new Transform[0];
			go.AddComponent<Hit_Normal>();
			GameObject head = SceneKit.Object("Head", go.transform, new Vector3(0, EyeHeight, 0));
			head.tag = "enemy";
			// From 0.15 m below its object to 0.35 m above: the tutorials aim 0.2 m above it.
			BoxCollider skull = head.AddComponent<BoxCollider>();
			skull.size = new Vector3(0.3f, 0.5f, 0.3f);
			skull.center = new Vector3(0, 0.1f, 0);
			head.AddComponent<Hit_Head>();
			return enemy;
		}

		/// <summary>
		/// A walker (PrisonerBehaviour) that can be shot (Shootable), with its Animator on a "Model". It walks its patrol
		/// (the first point where it stands, 3 s at each) once the mission begins.
		/// </summary>
		static PrisonerBehaviour Person(string name, Transform parent, Vector3 at, float health, Transform paths, params Vector3[] patrol) {
			GameObject go = Shootable<EnemyScript>(name, parent, at, health).gameObject;
			GameObject model = SceneKit.Object("Model", go.transform);
			model.AddComponent<Animator>().rootMotionSpeed = WalkSpeed;
			model.AddComponent<DummyScript>();
			PrisonerBehaviour walker = go.AddComponent<PrisonerBehaviour>();
			walker.TargetGO = SceneKit.Object(name + "Patrol", paths);
			for (int i = 0; i < patrol.Length; i++) PathPoint(name + "Point" + (i + 1), walker.TargetGO.transform, patrol[i], 3f, Point.Anim.IDLE);
			return walker;
		}
	}
}
