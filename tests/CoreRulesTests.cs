using System;
using System.Linq;
using Start;
using UnityEngine;
using Xunit;

namespace Tests {
	/// <summary>Issue 5: the rules of the shared classes that the jobs rest on.</summary>
	public class CoreRulesTests {
		/// <summary>
		/// The result screen as the gameplay scene holds it, with the parts it reads (game manager, enemy handler, the
		/// menu's leaderboard manager kept across scenes); it comes on as the HUD turns it on at the mission's end.
		/// </summary>
		internal static LevelWinFail ShowResultScreen() {
			SceneKit.Add<LeaderBoardManager>("LeaderBoardManager");
			Session.Frames(1);
			GameObject unused = SceneKit.Object("Unused");
			unused.SetActive(false);
			GameManager game = SceneKit.Add<GameManager>("GameManager");
			game.hudScript = unused.AddComponent<HudScript>();
			game.InputController = unused.AddComponent<FPSInputController>();
			SceneKit.Add<Sniper3DEnemyHandler>("Enemies").totalEnemies = 2;
			GameObject screen = SceneKit.Object("LevelWinFail");
			screen.SetActive(false);
			LevelWinFail result = screen.AddComponent<LevelWinFail>();
			result.rewardedADBtn = SceneKit.Button("RewardedVideo", screen.transform, screen, "OnRewardedVideoButton").gameObject;
			result.WinContextComponents = result.FailContextComponents = new Transform[0];
			SceneKit.Fill(result);
			foreach (AnimateTweenUsingPositionArray panel in screen.GetComponentsInChildren<AnimateTweenUsingPositionArray>(true)) SceneKit.Panel(panel, false);
			screen.SetActive(true);
			Session.Wait(7);
			return result;
		}

		[Fact]
		public void MissionRewardsAndProgressAreKeptAfterRestart() {
			using (Harness h = new Harness()) {
				Constants.Selected_Level = 5;
				SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel = 5;
				Constants.CashReward = 180;
				Constants.kill_count_soldier = 2;
				Constants.HeadShots = 1;
				Assert.Equal(180 + 2 * EnemyDO.CASH_SOLDIER, Constants.getLevelCash());
				Assert.Equal(2 * EnemyDO.KP_SOLDIER, Constants.getLevelKP());
				LevelWinFail result = ShowResultScreen();
				int reward = int.Parse(result.TotalReward.text);
				Assert.Equal("200", result.CashReward.text);

				h.Restart();
				Assert.Equal(5, PreferenceManager.getLatestLevel());
				Assert.True(PreferenceManager.GetHasFinishedLevel(5));
				Assert.Equal(6, SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel);
				Assert.Equal(reward, Constants.getPlayerCash());
				Assert.Equal(1, Constants.getPlayerCoins());
				Assert.Equal(2, Constants.getPlayerXp());

				// A finished level pays its reward again, but no experience.
				Constants.Selected_Level = 5;
				Constants.kill_count_soldier = 2;
				ShowResultScreen();
				Assert.Equal(2 * reward, Constants.getPlayerCash());
				Assert.Equal(2, Constants.getPlayerXp());
			}
		}

		[Fact]
		public void EnergyAndHealthAreSpentAndComeBackOverRealTime() {
			// A saved game: 1 unit of energy left, the next due 15 minutes ago; health 40, its next point due now.
			using (Harness h = new Harness(_ => {
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetFloat("energy_value", 1);
				PlayerPrefs.SetString("energy_value_next", DateTime.Now.AddMinutes(-15).Ticks.ToString());
				PlayerPrefs.SetFloat("health_value", 40);
				PlayerPrefs.SetString("health_value_next", DateTime.Now.Ticks.ToString());
			})) {
				// Each unit is timed from the one before: two have come back, the third is 5 minutes away.
				Assert.Equal(3, EnergyManager.EnergyValue);
				Assert.InRange(EnergyManager.RemainingSeconds, 295, 300);
				Assert.Equal(41, HealthManager.HealthValue);
				EnergyManager.UseEnergy();
				EnergyManager.UseEnergy();
				EnergyManager.UseEnergy();
				Assert.False(EnergyManager.HasEnoughEnergyToPlay());
				EnergyManager.UseEnergy();
				Assert.Equal(0, EnergyManager.EnergyValue);
				HealthManager.DeductHealth(500);
				Assert.Equal(0, HealthManager.HealthValue);

				EnergyManager.FillEnergy();
				Assert.Equal(EnergyManager.MAX_ENERGY, EnergyManager.EnergyValue);
				Assert.Equal(0, EnergyManager.RemainingSeconds);
				// A unit used from full starts a new timer of a full period.
				EnergyManager.UseEnergy();
				Assert.InRange(EnergyManager.RemainingSeconds, EnergyManager.SECONDS_PER_ENERGY - 5, EnergyManager.SECONDS_PER_ENERGY);
				h.Restart();
				Assert.Equal(EnergyManager.MAX_ENERGY - 1, EnergyManager.EnergyValue);
				Assert.Equal(0.8f, EnergyManager.EnergyPercentage);
			}
		}

		[Fact]
		public void SpecialOfferCountsDownAndOffersTheNextLockedGun() {
			using (Harness h = new Harness()) {
				SmartDiscountManager offer = SingeltonBase<SmartDiscountManager>.Instance;
				DateTime end = offer.OfferEndTime;
				Assert.InRange(offer.RemainingOfferTime().TotalDays, offer.OfferDays - 0.01, offer.OfferDays);
				// The first locked gun after the player's, at the first discount, with the smallest gold pack that pays.
				SmartDiscountManager.DiscountedGunData gun = offer.RunningOfferObject;
				Assert.Equal(1, gun.GunId);
				Assert.Equal(50, gun.DiscountPercentage);
				Assert.Equal(12, gun.DiscountedPrice);
				Assert.Equal(InAppHandler.InAppIDsGold[0], gun.inappString);
				Assert.Equal(1, offer.GunFound);

				offer.LastIAPClaimed = 1;
				Constants.setIsGunUnLocked(2, true);
				h.Restart();
				offer = SingeltonBase<SmartDiscountManager>.Instance;
				Assert.Equal(end, offer.OfferEndTime);
				Assert.Equal(1, offer.RunningOfferObject.GunId);
				offer.CalculateDiscountForCurrentGun();
				Assert.Equal(2, offer.RunningOfferObject.GunId);
				Assert.Equal(40, offer.RunningOfferObject.DiscountPercentage);
				offer.LastIAPClaimed = 9;
				offer.CalculateDiscountForCurrentGun();
				Assert.Equal(20, offer.RunningOfferObject.DiscountPercentage);

				offer.OfferEndTime = DateTime.Now.AddSeconds(-1);
				Assert.True(offer.RemainingOfferTime().TotalSeconds < 0);
				for (int i = 2; i <= 12; i++) Constants.setIsGunUnLocked(i, true);
				offer.CalculateDiscountForCurrentGun();
				Assert.Equal(0, offer.GunFound);
			}
		}

		[Fact]
		public void TutorialFlagsAreOneStoredValueEachAndShuffleKeepsTheElements() {
			using (Harness h = new Harness()) {
				Assert.False(PreferenceManager.getGameTutorialShowin());
				Assert.False(PreferenceManager.getStoreTutorialShown());
				PreferenceManager.setGameTutorialShown();
				Assert.False(PreferenceManager.getStoreTutorialShown());
				PreferenceManager.setStoreTutorialShowin();
				h.Restart();
				Assert.True(PreferenceManager.getGameTutorialShowin());
				Assert.True(PreferenceManager.getStoreTutorialShown());

				int[] numbers = Enumerable.Range(0, 20).ToArray();
				numbers.Shuffle();
				Methods.Shuffle(numbers);
				Assert.Equal(Enumerable.Range(0, 20), numbers.OrderBy(n => n));
			}
		}
	}
}
