/*
 * Drives the menu scene through the Harness as a player would, with tap and wait commands, and
 * checks the screen text, saved preferences, Constants and the scene the engine has loaded.
 * Returning and Launch build a Harness whose setup empties PlayerPrefs and then writes only the
 * saved state a test needs. Several tests call Restart to see what a relaunch keeps. Where a run's
 * output is just a newline, every tap in it found its button.
 */
using System;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests {
	/// <summary>The menu's jobs, as a player taps through them from the launch.</summary>
	public class MenuTests {
		/// <summary>A player who has played before: the intro and the first-run tutorials are behind, with gold and cash.</summary>
		static Harness Returning(int gold = 0, int cash = 0, Action before = null) {
			// The optional before runs first, so any setting it shares with the lines after it is
			// overwritten by the returning-player flags, the played-once count and the gold and
			// cash grants.
			return Launch(() => {
				if (before != null) before();
				PreferenceManager.NumberOfTimesGameIsPlayed = 1;
				PreferenceManager.setGameTutorialShown();
				PreferenceManager.setStoreTutorialShowin();
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
				ServerPreference.AddGold(gold);
				ServerPreference.AddCash(cash);
			});
		}

		/// <summary>A launch on saved settings that before writes to a fresh PlayerPrefs file.</summary>
		static Harness Launch(Action before) {
			return new Harness(h => {
				// Clearing first keeps saved state from an earlier test out of this launch, so
				// before writes the only settings the game will find.
				PlayerPrefs.DeleteAll();
				before();
			});
		}

		[Fact]
		public void LaunchPlaysTheIntroThenShowsTheMenuAndBackClosesPanels() {
			// A bare Harness writes no settings, so this is a first launch and the intro camera
			// plays.
			using (Harness h = new Harness()) {
				Assert.Contains("ZombieCam: A zombie walks the empty street.", h.Screen());
				// Twelve simulated seconds take the intro through to the menu.
				h.Run("wait 12");
				string menu = h.Screen();
				Assert.Contains("buttons: Coins, Cash, Energy, Health, Play, Missions", menu);
				Assert.Contains("Coins: 0\nCash: 0\nEnergy: 5/5 00:00\nHealth: 100/100 00:00\nLevel: 1", menu);
				Assert.Contains("Tutorial: Tap Play", menu);
				Assert.DoesNotContain("ZombieCam", menu);
				Assert.Contains("Tapstream: tracker created", h.Log);
				// Each tap sequence opens panels and backs out of all of them. Every tap must find
				// its button, and the screen must end identical to the menu captured above.
				foreach (string[] taps in new[] { new[] { "Options", "Back" }, new[] { "Missions", "Campaign", "Area1", "Back", "Back", "Back" } }) {
					foreach (string tap in taps) Assert.Equal("\n", h.Run("tap " + tap, "wait 1"));
					Assert.Equal(menu, h.Screen());
				}
				h.Run("tap Missions", "wait 1");
				Assert.Contains("Mission: 1/20", h.Screen());
				h.Run("tap Back", "wait 1");
				Assert.DoesNotContain("Mission: 1/20", h.Screen());
				Assert.Contains("Missions", h.Screen());
			}
		}

		[Fact]
		public void ChooseAMissionShowsItsBriefingAndRewardAndKeepsThemForTheMission() {
			// Latest level 2 with 60 XP: mission 2 is the furthest reachable mission, and it is
			// partly mastered.
			using (Harness h = Returning(before: () => { PreferenceManager.setLatestLevel(2); PlayerPrefs.SetInt("Server.XP", 60); })) {
				// Previous goes to mission 1 and Next comes back to 2. At mission 2 the Next
				// button is gone.
				h.Run("wait 1", "tap Missions", "wait 1", "tap Previous", "wait 1", "tap Next", "wait 1");
				Assert.Equal("nothing to tap named Next", h.Run("tap Next"));
				Assert.Contains("Mission: 2/20\nTarget: Zombie\nObjective: Zoom in and take down the\nzombie on the roof.\nEnergyCost: 1\nReward: 120", h.Screen());
				// Showing a mission also stores its level, reward and title in Constants for the
				// mission to use.
				Assert.Equal(2, Constants.Selected_Level);
				Assert.Equal(120, Constants.CashReward);
				Assert.Equal("Zoom In", Constants.MissionTitle);
				h.Run("tap BossLocked", "wait 1");
				Assert.Contains("BossUnlock: Play 9 Missions to unlock", h.Screen());
				h.Run("tap OfferTab", "wait 1");
				Assert.Contains("OfferGun: Marksman\nWas: 25\nNow: 12\nDiscount: 50%", h.Screen());
				h.Run("tap Campaign", "wait 1", "tap Area1", "wait 1");
				// 60 XP: missions 2 and 3 (unlocked at 20 and 40 XP, worth 20 each) are partly mastered.
				Assert.Contains("MasteryPercecntage: 66% Mastered", h.Screen());
				Assert.Contains("MasteryPercecntage: 33% Mastered", h.Screen());
				Assert.Contains("KillPoints: 20", h.Screen());
				// Tapping a campaign mission selects it at once, without a wait, and its values
				// replace mission 2's in Constants.
				h.Run("tap Mission4");
				Assert.Contains("Briefing: Clear the street of zombies.\nMissionReward: 160", h.Screen());
				Assert.Equal(4, Constants.Selected_Level);
				Assert.Equal("Street Clean", Constants.MissionTitle);
			}
		}

		[Fact]
		public void StartAMissionSpendsEnergyShowsLoadingAndLoadsTheChosenLevel() {
			// With 320 XP and latest level 2, Start plays mission 2 and spends one energy point.
			using (Harness h = Returning(before: () => { PreferenceManager.setLatestLevel(2); PlayerPrefs.SetInt("Server.XP", 320); })) {
				h.Run("wait 1", "tap Missions", "wait 1", "tap Start", "wait 1");
				Assert.Contains("Energy: 4/5", h.Screen());
				// Three more seconds reach the loading scene, and two after that Level1 is loaded:
				// mission 2 plays the scene numbered one lower.
				h.Run("wait 3");
				Assert.Equal("LoadingScene", Engine.LoadedScene);
				Assert.Contains("LoadingText: Loading", h.Screen());
				h.Run("wait 2");
				Assert.Equal("Level1", Engine.LoadedScene);
				h.Restart();
				h.Run("wait 1", "tap Missions", "wait 1", "tap Campaign", "wait 1", "tap Area2", "wait 1");
				Assert.Contains("Mission1: Mission 11", h.Screen());
				Assert.Contains("UnlockConditionText: Master Mission 11", h.Screen());
				// After the relaunch, mission 11 opens the second area. Tapping it loads Level10,
				// again one below the mission number, and makes episode 2's entry at index 10 the
				// current level data in LMC.
				h.Run("tap Mission1", "wait 6");
				Assert.Equal("Level10", Engine.LoadedScene);
				Assert.Contains("MissionTitle: Green Pack", h.Screen());
				Assert.Same(LevelDataLoader.Instance.ep2[10], LMC.currentLevelData);
			}
		}

		[Fact]
		public void StoreSellsGunsForTheBalanceAndInAppPacksStayUnpaid() {
			// 30 gold is enough for the Marksman at 25 but not for the Falcon at 40.
			using (Harness h = Returning(gold: 30)) {
				h.Run("wait 1");
				string menu = h.Screen();
				h.Run("tap Store", "wait 1", "tap StoreBack", "wait 1");
				Assert.Equal(menu, h.Screen());
				// Two NextGun taps reach the Falcon, and Buy leaves the coins at 30.
				h.Run("tap Store", "wait 1", "tap NextGun", "tap NextGun", "tap Buy");
				Assert.Contains("Coins: 30", h.Screen());
				Assert.Contains("Gun: Falcon\nPrice: 40 coins", h.Screen());
				// One step back is the Marksman: buying it takes the coins from 30 to 5, selects
				// it and stores gun index 1.
				h.Run("tap PreviousGun", "tap Buy");
				Assert.Contains("Coins: 5", h.Screen());
				Assert.Contains("Gun: Marksman\nPrice: Selected", h.Screen());
				Assert.Equal(1, PreferenceManager.getSelectedGun());
				// The coin pack, remove-ads and restore buttons credit nothing here: coins and
				// cash stay unchanged and ads stay on.
				h.Run("tap Offers", "wait 1", "tap BuyCoins", "wait 1", "tap swsgems1", "tap RemoveAds", "tap Restore", "wait 1");
				Assert.Contains("swsgems1: 15 coins", h.Screen());
				Assert.Contains("Coins: 5\nCash: 0", h.Screen());
				Assert.False(PreferenceManager.AdsRemoved);
				h.Run("tap Missions", "wait 1");
				// The offer countdown follows real time, so the test sleeps over a second between
				// readings. The later text must then sort before the earlier one.
				string before = Regex.Match(h.Screen(), "OfferEnds: (.*)").Groups[1].Value;
				Thread.Sleep(1100);
				h.Run("wait 0.1");
				Assert.True(string.CompareOrdinal(Regex.Match(h.Screen(), "OfferEnds: (.*)").Groups[1].Value, before) < 0);
			}
		}

		[Fact]
		public void SquadMembersAreHiredWithGoldOrCash() {
			// With 5 gold and 15 cash, Rook is hired for 1 coin (5 to 4). Hiring member 2 turns to
			// the cash path and leaves that member unhired.
			using (Harness h = Returning(gold: 5, cash: 15)) {
				h.Run("wait 1", "tap Squad", "wait 1");
				Assert.Contains("Member1: Rook\nMember2: Vega\nMember3: Hale\nMember4: Orion", h.Screen());
				h.Run("tap Member1", "wait 1");
				Assert.Contains("Name: Rook\nSpeciality: Steady aim", h.Screen());
				// His health and accuracy bars, against the best member's.
				MainMenu menu = UnityEngine.Object.FindObjectOfType<MainMenu>();
				Assert.Equal(new[] { new Vector3(0.5f, 1, 1), new Vector3(0.6f, 1, 1) }, new[] { menu.SelectScreenHpBar.transform.localScale, menu.SelectScreenAccuracyBar.transform.localScale });
				h.Run("tap Hire", "wait 1", "tap Member1", "wait 1");
				Assert.Contains("Hired: In your squad", h.Screen());
				Assert.Contains("Coins: 4", h.Screen());
				Assert.True(PreferenceManager.getSquad(0));
				h.Run("tap Cancel", "wait 1", "tap Member2", "wait 1", "tap Hire", "wait 1");
				Assert.Contains("PaysCash: Hire for cash", h.Screen());
				Assert.False(PreferenceManager.getSquad(1));
			}
		}

		[Fact]
		public void EnergyAndHealthRefillForCoinsAndPauseSchedulesTheReminder() {
			// Two energy points are spent and 50 health is lost before launch, with 20 gold to pay
			// for both refills.
			using (Harness h = Returning(gold: 20, before: () => { EnergyManager.UseEnergy(); EnergyManager.UseEnergy(); HealthManager.DeductHealth(50); })) {
				h.Run("wait 1", "tap Energy", "wait 1");
				// Energy shows 3/5 with about ten minutes to the next point. Both seconds are
				// accepted because the clock may tick during setup.
				Assert.Matches("Energy: 3/5 (09:59|10:00)", h.Screen());
				Assert.Contains("EnergyRefill: Fill your energy for 10 coins", h.Screen());
				h.Run("tap RefillEnergy", "wait 1", "tap Health", "tap RefillHealth", "wait 1");
				// The energy refill costs 10 coins and the health refill takes the other 10,
				// leaving 0 coins with both bars full.
				Assert.Contains("Coins: 0\nCash: 0\nEnergy: 5/5 00:00\nHealth: 100/100 00:00", h.Screen());
				h.Run("pause");
				// Pausing the app logs the Android appExit call.
				Assert.Contains("Android: com.velmevo.fuelPushManager.MainActivity.appExit(-2000, 86400", h.Log);
				h.Run("resume", "tap Missions", "wait 1", "tap Start", "wait 6", "tap Begin", "tap Pause", "tap Quit", "wait 6");
				// After a mission is played and quit, only log text written from here on is
				// searched, and it must hold exactly one Timetonotify.
				int from = h.Log.Length;
				h.Run("pause");
				Assert.Single(Regex.Matches(h.Log.Substring(from), "Timetonotify"));
			}
		}

		[Fact]
		public void MenuTutorialsPointAtTheirButtonsInTurnAndAreKeptDone() {
			// Played once but with no tutorial flags, so the store and squad tutorials run; 20
			// cash is granted.
			using (Harness h = Launch(() => { PreferenceManager.NumberOfTimesGameIsPlayed = 1; ServerPreference.AddCash(20); })) {
				h.Run("wait 1", "tap Store", "wait 1");
				Assert.Contains("Welcome: Welcome to the gun shop", h.Screen());
				// While the welcome shows, the Buy button can't be tapped.
				Assert.Equal("nothing to tap named Buy", h.Run("tap Buy"));
				// The tutorial walks through UpgradeGun and then UpgradeShield, each followed by
				// two Continue taps, and then marks the store tutorial as shown.
				h.Run("tap Continue", "tap Continue");
				Assert.Contains("UpgradeGunDetails: Tap UpgradeGun.\nTutorial: -> UpgradeGun", h.Screen());
				h.Run("tap UpgradeGun", "tap Continue", "tap Continue");
				Assert.Contains("Tutorial: Tap UpgradeShield", h.Screen());
				h.Run("tap UpgradeShield", "tap Continue", "tap Continue");
				Assert.True(PreferenceManager.getStoreTutorialShown());
				// The squad tutorial points at Member2 and then Hire, and then hands over to Play.
				h.Run("tap HireSquad", "wait 1");
				Assert.Contains("Tutorial: Tap Member2", h.Screen());
				h.Run("tap Member2", "wait 1");
				Assert.Contains("Tutorial: Tap Hire", h.Screen());
				h.Run("tap Hire", "wait 1");
				Assert.Contains("Tutorial: Tap Play", h.Screen());
				// After a relaunch, neither the squad pointer nor the store welcome comes back.
				h.Restart();
				h.Run("wait 1", "tap HireSquad", "wait 1");
				Assert.DoesNotContain("Tutorial: Tap Member2", h.Screen());
				Assert.DoesNotContain("Welcome", h.Run("tap Store", "wait 1", "screen"));
				// The tutorial done, an upgrade leaves the button on.
				Assert.Equal("\n", h.Run("tap UpgradeGun", "tap UpgradeGun"));
			}
		}

		[Fact]
		public void SettingsToggleAndAreKeptAfterARestart() {
			using (Harness h = Returning()) {
				// Turns off sounds, music and notifications. Like opens the page link held in
				// Constants.FACEBOOK_PAGE_LINK.
				h.Run("wait 1", "tap Options", "wait 1", "tap Sounds", "tap Music", "tap Notifications", "tap Like");
				Assert.Contains("Sounds: Sounds / Off\nMusic: Music / Off\nNotifications: Notification / Off", h.Screen());
				Assert.Contains("OpenURL " + Constants.FACEBOOK_PAGE_LINK, h.Log);
				Func<bool> music = () => GameObject.Find("GameplayMusic").GetComponent<AudioSource>().isPlaying;
				// These commands back out of Options and start a mission, so the gameplay music
				// can be checked inside the level.
				string[] play = { "tap Back", "wait 1", "tap Missions", "wait 1", "tap Start", "wait 6" };
				h.Run(play);
				Assert.False(music());
				// After the relaunch, one tap turns Sounds back On, which shows its Off setting
				// was kept. Music and notifications are still off, and once music is turned on
				// again the level's music plays.
				h.Restart();
				h.Run("wait 1", "tap Options", "wait 1", "tap Sounds");
				Assert.Contains("Sounds: Sounds / On", h.Screen());
				Assert.False(PreferenceManager.getMusicStatus());
				Assert.False(PreferenceManager.getNotificationStatus());
				h.Run("tap Music");
				h.Run(play);
				Assert.True(music());
			}
		}
	

		[Fact]
		public void PlayGoesToTheTutorialLevelOnAFreshInstallAndToTheEnergyPanelWhenOut() {
			using (Harness h = new Harness()) {
				// On a fresh install, Play after the intro goes straight to the tutorial level,
				// Level0.
				h.Run("wait 12", "tap Play", "wait 2");
				Assert.Equal("Level0", Engine.LoadedScene);
				// The menu starts no mission of its own while the tutorial level loads.
				Assert.DoesNotContain("Current Gun", h.Log);
				// Once the tutorial level has been reached, a relaunch no longer points at Play.
				h.Restart();
				h.Run("wait 12");
				Assert.DoesNotContain("Tutorial: Tap Play", h.Screen());
			}
			// Spends all MAX_ENERGY points before launch, so Play has none left to use.
			Action spendAll = () => { for (int i = 0; i < EnergyManager.MAX_ENERGY; i++) EnergyManager.UseEnergy(); };
			using (Harness h = Returning(before: spendAll)) {
				h.Run("wait 1", "tap Play", "wait 4");
				// With no energy, Play stays on the menu and opens the energy panel exactly once,
				// logged as a single OnEnergyPressed.
				Assert.Equal("Menu", Engine.LoadedScene);
				Assert.Contains("RefillEnergy", h.Screen());
				Assert.Single(Regex.Matches(h.Log, "OnEnergyPressed::"));
			}
		}

		[Fact]
		public void BossAndEndlessTabsOpenOnceUnlocked() {
			// Latest level 15 opens both the boss and endless tabs.
			using (Harness h = Returning(before: () => PreferenceManager.setLatestLevel(15))) {
				h.Run("wait 1", "tap Missions", "wait 1", "tap BossTab", "wait 1");
				Assert.Contains("Mission: 1/5\nTarget: Boss Zombie", h.Screen());
				// The boss tab shows boss mission 1 of 5 with no Start button.
				Assert.DoesNotContain("Start", h.Screen());
				// The endless tab replaces the mission panel with its own PlayEndless button and
				// text.
				h.Run("tap EndlessTab", "wait 1");
				Assert.Contains("PlayEndless", h.Screen());
				Assert.Contains("EndlessMode: Endless: hold out as long as you can", h.Screen());
				Assert.DoesNotContain("Mission: 1/5", h.Screen());
			}
		}

		[Fact]
		public void AnEpisodesLevelWindowIsChosenAndStarted() {
			using (Harness h = Returning()) {
				h.Run("wait 1", "tap Missions", "wait 1", "tap Episode", "wait 1");
				// The episode lists its level windows: 1, then 2 marked chosen, then 3 locked.
				Assert.Contains("LevelNumber: 1\nLevelNumber: 2\nChosen: Chosen\nLevelNumber: 3\nLocked: Locked", h.Screen());
				// Tapping a window named LevelWindow(Clone) selects level 1 here. Start stores its
				// objective, and five seconds later Level0 is loaded.
				h.Run("tap LevelWindow(Clone)", "tap Start");
				Assert.Equal(1, Constants.Selected_Level);
				Assert.Equal("Shoot the zombie before it reaches the civilian.", Constants.Objective);
				h.Run("wait 5");
				Assert.Equal("Level0", Engine.LoadedScene);
			}
		}
	}
}
