/*
 * Exercises billing, leaderboard sign-in and ads through the game's own classes. Each test adds
 * components to a Harness with SceneKit and checks the log, the screen text and the player's coins
 * and cash. The leaderboard test relaunches once to check that a reported score is kept.
 */
using Start;
using UnityEngine;
using Xunit;

namespace Tests {
	/// <summary>Issue 7: billing, sign-in and leaderboards, and ads, through the game's classes and the service stand-ins.</summary>
	public class ServicesTests {
		[Fact]
		public void GoldPackIsNotCreditedUnpaidOrUnverified() {
			using (Harness h = new Harness()) {
				SceneKit.Add<InAppHandler>("InAppHandler");
				h.Run("wait 0.1");
				bool canceled = false, completed = false;
				InAppHandler.InAppCanceled += () => canceled = true;
				InAppHandler.InAppCompleted += () => completed = true;
				// An unpaid purchase of gold pack 0 raises InAppCanceled.
				InAppHandler.Purchase_Gold(0);
				h.Run("wait 0.1");
				Assert.True(canceled);

				// Paid at the store (only a test can make it so), the receipt still goes to the server, which refuses it.
				GoogleIABManager.SucceedPurchaseForTest(InAppHandler.InAppIDsGold[1]);
				h.Run("wait 0.1");
				Assert.Contains("Server: Verification Failed", h.Log);
				// The refused receipt never raises InAppCompleted, and no coins are credited.
				Assert.False(completed);
				Assert.Equal(0, Constants.getPlayerCoins());
			}
		}

		[Fact]
		public void LeaderboardSignsInAndRanksAReportedScore() {
			using (Harness h = new Harness()) {
				// Twice: the score is kept after a restart.
				for (int run = 0; run < 2; run++) {
					if (run > 0) h.Restart();
					LeaderBoardManager board = SceneKit.Add<LeaderBoardManager>("LeaderBoardManager");
					LeaderBoardData panel = SceneKit.Fill(SceneKit.Add<LeaderBoardData>("LeaderBoard"));
					// The panel gets three rank rows, each added under its body and filled by
					// SceneKit.
					panel.dataRows = new RankData[3];
					for (int i = 0; i < panel.dataRows.Length; i++) panel.dataRows[i] = SceneKit.Fill(SceneKit.Add<RankData>("Row" + (i + 1), panel.LeaderBoardBody.transform));
					h.Run("wait 1.5");
					Assert.Contains("LB Login Sucess", h.Log);
					// The score is reported only in the first run, and the second run must still
					// rank it first.
					if (run == 0) board.OnAddScoreToLeaderBorad(987654);
					board.GetPlayerScore();
					h.Run("wait 3");
					Assert.Contains("RankNumber: 1.\nName: Player\nScore: 987654", h.Screen());
				}
			}
		}

		[Fact]
		public void ResultScreenRewardedVideoPaysTheBonus() {
			using (Harness h = new Harness()) {
				Constants.Selected_Level = 5;
				// Loads the ad for level 5 first, so the result screen's rewarded video has an ad
				// to show.
				SingeltonBase<NORRELIATapdaqHandler>.Instance.LoadAd(Constants.Selected_Level);
				LevelWinFail result = CoreRulesTests.ShowResultScreen();
				int cash = Constants.getPlayerCash();
				h.Run("tap RewardedVideo");
				Assert.Contains("Tapdaq: showing the Rewarded ad", h.Log);
				// The bonus paid equals the TotalReward the result screen shows.
				Assert.Equal(cash + int.Parse(result.TotalReward.text), Constants.getPlayerCash());
			}
		}

		[Fact]
		public void AdDemoButtonsLoadAndShowEachKindOfAd() {
			// Opens the AdDemo scene instead of the default one.
			using (Harness h = new Harness(null, "AdDemo")) {
				h.Run("wait 0.1", "tap Init");
				// Each entry holds a load button, a show button and the ad type the log should
				// name. The last pair shows an Interstitial.
				foreach (string[] ad in new[] { new[] { "LoadInterstitial", "ShowInterstitial", "Interstitial" }, new[] { "LoadVideo", "ShowVideo", "Video" },
					new[] { "LoadRewardedVideo", "ShowRewardedVideo", "Rewarded" }, new[] { "RequestoverAll", "ShowOverAll", "CPOverAll" },
					new[] { "RequestCategory", "ShowCategory", "CPCategory" }, new[] { "LoadAd", "ShowAd", "Interstitial" } }) {
					// Only log text written after this point is checked, so each ad type is
					// matched to its own taps.
					int from = h.Log.Length;
					h.Run("tap " + ad[0], "tap " + ad[1]);
					Assert.Contains("Demo: Ad Is Available. [Type: " + ad[2], h.Log.Substring(from));
					Assert.Contains("Tapdaq: showing the " + ad[2] + " ad", h.Log.Substring(from));
				}
				Assert.Contains("Reward: Reward:==" + TapdaqManager.RewardAmount, h.Screen());
			}
		}
	}
}
