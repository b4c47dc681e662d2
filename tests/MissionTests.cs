using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

namespace Tests {
	public class MissionTests {
		readonly ITestOutputHelper output;
		public MissionTests(ITestOutputHelper output) { this.output = output; }

		/// <summary>
		/// A player past the tutorials, with mission level the latest unlocked, starts it from the menu.
		/// </summary>
		internal static Harness Mission(int level, Action<Harness> beforeLaunch = null) {
			Harness h = new Harness(x => {
				PreferenceManager.NumberOfTimesGameIsPlayed = 1;
				PreferenceManager.setGameTutorialShown();
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial2(true);
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial3(true);
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughSquadChangeTutorial(true);
				SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel = level;
				// Past the first launch, whose menu takes the unlocked level from the latest level once.
				SingeltonBase<LevelInfoManager>.Instance.SetPreferenceForOldPlayers = 1;
				if (beforeLaunch != null) beforeLaunch(x);
			});
			Play(h, level);
			return h;
		}

		/// <summary>Missions shows the latest unlocked level; Start loads it ("Level" + (level - 1)).</summary>
		static void Play(Harness h, int level) {
			h.Run("wait 1", "tap Missions", "wait 1");
			Assert.Contains("Mission: " + level + "/20", h.Screen());
			// The enemies' aim and the game's other chances repeat from run to run.
			UnityEngine.Random.InitState(level);
			h.Run("tap Start", "wait 6");
			Assert.Equal("Level" + (level - 1), Engine.LoadedScene);
		}

		internal static GameManager Game { get { return GameManager.Instance; } }
		internal static Gun Gun { get { return Game.InputController.GetComponent<GunHanddle>().CurrentGun; } }

		[Fact]
		public void DragTurnsTheViewAndTheScopeZoomsInSteps() {
			using (Harness h = Mission(6)) {
				Transform view = Game.fpsController.FPSmain.transform;
				Camera camera = Game.fpsController.FPSCamera;
				h.Run("tap Begin", "drag 100 -50", "wait 0.5");
				// 0.1 degree a pixel: right and down.
				Assert.Equal(10f, view.eulerAngles.y, 1);
				Assert.Equal(5f, Mathf.DeltaAngle(0, view.eulerAngles.x), 1);
				Assert.True(Quaternion.Angle(Quaternion.identity, Gun.transform.localRotation) > 1, "the weapon sways with the drag");

				h.Run("tap Zoom", "wait 2");
				Assert.InRange(camera.fieldOfView, 26f, 28f);
				Vector3 sway = camera.transform.localEulerAngles;
				h.Run("drag 100 0", "wait 0.5");
				Assert.NotEqual(sway, camera.transform.localEulerAngles);
				Assert.InRange(view.eulerAngles.y, 13f, 16f);
				h.Run("tap ZoomIn", "wait 2");
				Assert.InRange(camera.fieldOfView, 23.5f, 25f);
				h.Run("tap ZoomOut", "wait 2");
				Assert.InRange(camera.fieldOfView, 26f, 28f);
				h.Run("tap Zoom", "wait 3");
				Assert.InRange(camera.fieldOfView, 58f, 60f);
			}
		}

		static EnemyScript Enemy(string name) { return GameObject.Find(name).GetComponent<EnemyScript>(); }

		[Fact]
		public void ShotsDamageOrKillAndTheGunCyclesItsBoltAndReloads() {
			using (Harness h = Mission(4)) {
				EnemyScript first = Enemy("Zombie1"), second = Enemy("Zombie2");
				// The space key (MouseLook) at the first zombie's head, straight ahead: a head shot kills it.
				h.Run("tap Begin", "wait 0.2", "key space");
				Assert.False(first.IsAlive);
				Assert.Equal(1, Constants.HeadShots);
				Assert.Equal(2, LMC.g_enemyUnitsRemaining);
				Assert.Equal("1/3", Shown(h, "EnemyCount"));
				// The fire button (the FPS kit) at the second zombie's body, 36 m ahead and 7 m to the left.
				h.Run("drag -110.03 -14.06", "tap Fire");
				Assert.Equal(20f, second.currentHealth);
				Assert.Equal(0, Gun.AmmoIn);
				h.Run("wait 2.5");
				Assert.Equal(new[] { 1, 4 }, new[] { Gun.AmmoIn, Gun.Clip });
				// At the sky: the misses hit nothing, the clip runs out and is reloaded.
				h.Run("drag 0 300");
				for (int shot = 0; shot < 4; shot++) h.Run("tap Fire", "wait 2.5");
				Assert.Equal(0, Gun.Clip);
				h.Run("tap Fire", "wait 3.5");
				Assert.Equal(new[] { 1, 4 }, new[] { Gun.AmmoIn, Gun.Clip });
				Assert.Equal(20f, second.currentHealth);
				Assert.Equal(2, LMC.g_enemyUnitsRemaining);
			}
		}

		/// <summary>What the screen shows as name's text (or the buttons, for "buttons").</summary>
		internal static string Shown(Harness h, string name) {
			string line = h.Screen().Split('\n').FirstOrDefault(l => l.StartsWith(name + ": "));
			return line == null ? null : line.Substring(name.Length + 2);
		}

		[Fact]
		public void TheBriefingTypesOutAndBeginStartsTheTimerAndTheEnemies() {
			using (Harness h = Mission(4)) {
				Sniper3DEnemyHandler handler = UnityEngine.Object.FindObjectOfType<Sniper3DEnemyHandler>();
				Transform zombie = GameObject.Find("Zombie1").transform;
				Vector3 at = zombie.position;
				string typed = Shown(h, "Objective");
				h.Run("wait 1");
				string more = Shown(h, "Objective");
				Assert.True(typed.Length > 0 && more.Length > typed.Length && Constants.Objective.StartsWith(more), typed + " / " + more);
				h.Run("wait 5");
				Assert.Equal("Begin", Shown(h, "buttons"));
				Assert.Equal(at, zombie.position);
				Assert.Equal(135f, handler.levelDuration);

				h.Run("tap Begin", "wait 6");
				Assert.Equal("Fire, Zoom, ZoomIn, ZoomOut, Pause, SlowMotion", Shown(h, "buttons"));
				Assert.InRange(handler.levelDuration, 128.5f, 129.5f);
				Assert.NotEqual(at, zombie.position);
			}
		}

		[Fact]
		public void EnemiesPatrolTakeCoverShootBackAndEscape() {
			using (Harness h = Mission(4)) {
				HudScript hud = Game.hudScript;
				Animator cover = GameObject.Find("Zombie2").GetComponentInChildren<Animator>();
				Animator civilian = GameObject.Find("Civilian1").GetComponentInChildren<Animator>();
				Transform patrol = GameObject.Find("Zombie1").transform;
				Vector3 at = patrol.position;
				h.Run("tap Begin", "wait 5");
				Assert.NotEqual(at, patrol.position);

				// A shot at the sky: one zombie takes cover, one shoots back, the civilians run and hide.
				h.Run("drag 0 300", "tap Fire", "wait 11");
				Assert.Equal(44, cover.GetInteger("State"));
				for (int i = 0; i < 300 && !hud.hitSprite.gameObject.activeSelf; i++) h.Run("wait 0.1");
				Assert.True(hud.hitSprite.gameObject.activeSelf, "the hit flash shows");
				Assert.InRange(hud.player.playerCurrentHealth, 0f, 99f);
				Assert.Equal(hud.player.playerCurrentHealth / 100f, hud.HealthBar.fillAmount);
				Assert.Equal(Mathf.Round(hud.player.playerCurrentHealth) + "%", Shown(h, "HealthBar"));

				// The one shooting back, at its point 26 m ahead and 2 m to the left: a head shot.
				h.Run("wait 2", "drag -43.987 -300", "tap Fire");
				Assert.Equal(2, LMC.g_enemyUnitsRemaining);
				// The third makes for the exit; when it gets there the mission fails.
				for (int i = 0; i < 40 && Shown(h, "LoseTitle") == null; i++) h.Run("wait 1");
				Assert.Equal("Mission Failed", Shown(h, "LoseTitle"));
				Assert.Equal(Constants.FailMessage, Shown(h, "FailMessage"));
				Assert.Null(GameObject.Find("Zombie3"));
				Assert.Equal(26, civilian.GetInteger("State"));
			}
		}

		[Fact]
		public void TheLastKillShowsTheKillCamThenTheRewardsArePaidAndTheNextLevelUnlocks() {
			using (Harness h = Mission(6)) {
				int serverCash = GameServer.Cash;
				h.Run("tap Begin", "wait 0.2", "tap Fire");
				Assert.True(Constants.KillShotActive && Game.InputController.GetComponent<KillShotManager>().killShotBullet.activeSelf);
				Assert.DoesNotContain("Fire", h.Screen());
				// The bullet reaches the zombie in 3 s of real time, and time runs again.
				h.Run("wait 4");
				Assert.False(Constants.KillShotActive);
				Assert.Equal(1f, Time.timeScale);
				for (int i = 0; i < 200 && Shown(h, "WinTitle") == null; i++) h.Run("wait 1");
				h.Run("wait 6");
				Assert.Equal("Mission Complete", Shown(h, "WinTitle"));
				// The level's cash and 10 a kill; time bonus 1000 / seconds (at most 100), accuracy 10 x enemies / shots,
				// their total paid; the head shot is a gem.
				Assert.Equal(new[] { "210", "100", "10", "1", "110", "1" }, new[] { "Cash", "TimeBonus", "Accuracy", "HeadShots", "TotalReward", "Gems" }.Select(n => Shown(h, n)));
				Assert.Equal(serverCash + 110, GameServer.Cash);
				Assert.Contains("PlayGames: score 110 reported to YOUR_LEADERBOARD_ID", h.Log);
				Assert.Contains("PlayGames: score 1 reported to YOUR_LEADERBOARD_ID_KILLS", h.Log);
				Assert.Contains("Tapdaq: showing the CPOverAll ad", h.Log);
				int cash = Constants.getPlayerCash();
				h.Run("tap RewardedVideo");
				Assert.Equal(cash + 110, Constants.getPlayerCash());
				h.Run("tap Next", "wait 2");
				Assert.Equal("Menu", Engine.LoadedScene);

				// The next mission's leaderboard shows the player's rank; the unlocked level is kept after a restart.
				Play(h, 7);
				h.Run("wait 3");
				Assert.Equal("1.", Shown(h, "Rank1Number"));
				Assert.Equal("Player", Shown(h, "Rank1Name"));
				h.Restart();
				Assert.Equal(7, SingeltonBase<LevelInfoManager>.Instance.UnlockedSniperLevel);
			}
		}

		internal static void WaitForTheResult(Harness h) {
			for (int i = 0; i < 600 && !Game.hudScript.levelFailComplete.gameObject.activeSelf; i++) h.Run("wait 0.1");
		}

		[Fact]
		public void TheMissionFailsWhenTimeRunsOutOrThePlayerDiesAndTheOfferComesWhenItsCountersSaySo() {
			using (Harness h = Mission(6, x => PreferenceManager.AdsRemoved = true)) {
				h.Run("tap Begin", "wait 44");
				Assert.Null(Shown(h, "LoseTitle"));
				WaitForTheResult(h);
				// The fail screen comes at once, before the server's answer.
				h.Run("wait 0.7");
				Assert.Equal("Mission Failed", Shown(h, "LoseTitle"));
				Assert.Equal("Time is up", Shown(h, "FailReason"));
				// The enemy handler and the HUD both count this failure: two failures bring the offer of the next
				// locked gun at half price.
				Assert.Equal("Marksman", Shown(h, "GunName"));
				Assert.Equal("50%", Shown(h, "Discount"));
				h.Run("tap NoThanks");
				Assert.Null(Shown(h, "GunName"));
				Assert.Equal("Retry, Menu, RewardedVideo", Shown(h, "buttons"));

				// Again; a shot at the sky, and the zombie shoots back until the player is dead.
				h.Run("tap Retry", "wait 3", "tap Begin", "drag 0 300", "tap Fire");
				WaitForTheResult(h);
				h.Run("wait 1");
				Assert.Equal("Mission Failed", Shown(h, "LoseTitle"));
				Assert.InRange(Game.hudScript.player.playerCurrentHealth, -100f, 0f);
				Assert.Null(Shown(h, "GunName"));
				h.Run("tap Menu", "wait 2");
				Assert.Equal("Menu", Engine.LoadedScene);
				Assert.DoesNotContain("Tapdaq: showing", h.Log);
			}
		}

		[Fact]
		public void ShootingACivilianFailsTheMissionAndTheOfferSellsTheGunForCoinsOrLetsThePlayerTryIt() {
			using (Harness h = Mission(1, x => Constants.setPlayerCoins(20))) {
				// The first civilian, 26 m ahead and 4 m to the left: with one zombie left, no kill cam for a civilian.
				h.Run("tap Begin", "wait 0.2", "drag -87.46 0", "tap Fire");
				Assert.False(Constants.KillShotActive);
				WaitForTheResult(h);
				h.Run("wait 2");
				Assert.Equal("You killed a Civillian", Shown(h, "FailReason"));
				Assert.Equal("12", Shown(h, "OfferPrice"));
				int coins = Constants.getPlayerCoins();
				h.Run("tap Buy", "wait 0.5");
				Assert.True(Constants.getIsGunUnLocked(2));
				Assert.Equal(coins - 12, Constants.getPlayerCoins());

				h.Run("tap Retry", "wait 3", "tap Begin", "wait 0.2", "drag -87.46 0", "tap Fire");
				WaitForTheResult(h);
				h.Run("wait 1");
				Assert.Contains("Buy, TryGun, NoThanks", Shown(h, "buttons"));
				h.Run("tap TryGun", "wait 3");
				Assert.Equal(1, SingeltonBase<SmartDiscountManager>.Instance.TryGunOfferActive);
				Assert.Equal("Begin", Shown(h, "buttons"));
				// The offered gun is in hand (still the one bought: the offer was worked out again before the server unlocked it).
				Assert.Equal(SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunName, Gun.name);
			}
		}

		[Fact]
		public void PauseHoldsTheMissionTheSoundTogglesAndSlowMotionDrainsAndRefillsItsBar() {
			using (Harness h = Mission(5)) {
				Sniper3DEnemyHandler handler = UnityEngine.Object.FindObjectOfType<Sniper3DEnemyHandler>();
				Image bar = Game.hudScript.slowMotionManager.BreatherBar;
				h.Run("tap Begin", "tap Pause", "wait 2");
				float left = handler.levelDuration;
				h.Run("wait 2");
				Assert.Equal(left, handler.levelDuration);
				Assert.Equal("Resume, Quit, Sound", Shown(h, "buttons"));
				Assert.Equal("Sound/On", Shown(h, "Sound"));
				h.Run("tap Sound");
				Assert.Equal("Sound/Off", Shown(h, "Sound"));
				Assert.False(PreferenceManager.getSoundStatus());

				// Slow motion lasts 10 s and its bar drains; it refills in 10 s, and only then comes again.
				h.Run("tap Resume", "tap SlowMotion", "wait 5", "tap Pause", "tap Resume");
				Assert.Equal(0.1f, Time.timeScale);
				Assert.InRange(bar.fillAmount, 0.45f, 0.55f);
				h.Run("wait 4.7", "tap SlowMotion", "wait 5");
				Assert.Equal(1f, Time.timeScale);
				Assert.InRange(bar.fillAmount, 0.45f, 0.55f);
				h.Run("wait 5", "tap SlowMotion");
				Assert.Equal(0.1f, Time.timeScale);
				h.Run("tap Pause", "tap Quit", "wait 2");
				Assert.Equal("Menu", Engine.LoadedScene);
				Assert.Equal(1f, Time.timeScale);
			}
		}
	}
}
