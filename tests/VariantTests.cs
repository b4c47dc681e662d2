using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests {
	/// <summary>Issue 10: the mission variants and the scripted scenes, played from the menu.</summary>
	public class VariantTests {
		/// <summary>A player past the tutorials who has reached mission level (the menu unlocks boss and endless from it).</summary>
		static Harness Returning(int level) {
			return new Harness(h => {
				PlayerPrefs.DeleteAll();
				PreferenceManager.setLatestLevel(level);
				PreferenceManager.NumberOfTimesGameIsPlayed = 1;
				PreferenceManager.setGameTutorialShown();
				PreferenceManager.setStoreTutorialShowin();
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
			});
		}

		/// <summary>What the screen shows as name's text, or null.</summary>
		static string Shown(Harness h, string name) {
			string line = h.Screen().Split('\n').FirstOrDefault(l => l.StartsWith(name + ": "));
			return line == null ? null : line.Substring(name.Length + 2);
		}

		/// <summary>Waits for a round in the chamber.</summary>
		static void Ready(Harness h) {
			Gun gun = GameManager.Instance.InputController.GetComponent<GunHanddle>().CurrentGun;
			for (int i = 0; i < 50 && (gun.gunState != 0 || gun.AmmoIn <= 0); i++) h.Run("wait 0.1");
		}

		/// <summary>Turns the view onto point with a drag (0.1 degree a pixel) and taps Fire.</summary>
		static void ShootAt(Harness h, Vector3 point) {
			Transform view = GameManager.Instance.fpsController.FPSmain.transform;
			Vector3 to = point - GameManager.Instance.fpsController.FPSCamera.transform.position;
			float yaw = Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg, pitch = -Mathf.Atan2(to.y, new Vector2(to.x, to.z).magnitude) * Mathf.Rad2Deg;
			float dx = Mathf.DeltaAngle(view.eulerAngles.y, yaw) / 0.1f, dy = -Mathf.DeltaAngle(view.eulerAngles.x, pitch) / 0.1f;
			h.Run(string.Format(CultureInfo.InvariantCulture, "drag {0} {1}", dx, dy), "tap Fire");
		}

		/// <summary>Once the gun is ready, shoots a walking enemy in the chest where it will be when the shot goes.</summary>
		static void ShootWalker(Harness h, EnemyScript enemy) {
			Ready(h);
			ShootAt(h, enemy.transform.position + enemy.GetComponent<NavMeshAgent>().velocity * Engine.Step + Vector3.up);
		}

		static void WaitForResult(Harness h, int seconds) {
			for (int i = 0; i < seconds && Shown(h, "WinTitle") == null && Shown(h, "LoseTitle") == null; i++) h.Run("wait 1");
		}

		static EnemySoldierScript[] Zombies() { return UnityEngine.Object.FindObjectsOfType<EnemySoldierScript>().Where(z => z.IsAlive).ToArray(); }

		[Fact]
		public void SurvivalSendsGrowingWavesUntilAZombieGetsThroughAndThePlayerDies() {
			using (Harness h = Returning(15)) {
				h.Run("wait 1", "tap Missions", "wait 1", "tap EndlessTab", "wait 1", "tap PlayEndless", "wait 6");
				Assert.Equal("SurvivalLevel", Engine.LoadedScene);
				UnityEngine.Random.InitState(1);
				h.Run("tap Begin", "wait 1");
				// Waves at 0, 15, 40 and 65 s: one zombie, one, two, two; the player shoots each one as it comes.
				int[] sizes = new int[4];
				for (int wave = 0; wave < 4; wave++) {
					EnemySoldierScript[] zombies = Zombies();
					for (int i = 0; i < 30 && zombies.Length == 0; i++, zombies = Zombies()) h.Run("wait 1");
					sizes[wave] = zombies.Length;
					h.Run("wait 0.5");
					foreach (EnemySoldierScript zombie in zombies) {
						Assert.Equal(15f, zombie.MAX_HEALTH);
						ShootWalker(h, zombie);
						Assert.False(zombie.IsAlive);
					}
				}
				Assert.Equal(new[] { 1, 1, 2, 2 }, sizes);
				Assert.Equal(6, Constants.kill_count_soldier);
				// At 90 s the third wave of three comes tougher and faster; the player lets them through.
				EnemySoldierScript[] last = Zombies();
				for (int i = 0; i < 30 && last.Length == 0; i++, last = Zombies()) h.Run("wait 1");
				Assert.Equal(3, last.Length);
				Assert.All(last, z => Assert.Equal(33.5f, z.MAX_HEALTH));
				WaitForResult(h, 60);
				Assert.Equal("Mission Failed", Shown(h, "LoseTitle"));
				Assert.True(GameManager.Instance.hudScript.player.isPlayerDead());
			}
		}

		[Fact]
		public void TheFiringRangesTargetsMoveAndFallWhenHitAndAllDownCompletesTheLevel() {
			using (Harness h = Returning(10)) {
				// Mission 10 is the firing range; reaching it the first time opens the boss tab.
				h.Run("wait 1", "tap Missions", "wait 1", "tap MissionsTab", "wait 1", "tap Start", "wait 6");
				Assert.Equal("Level9", Engine.LoadedScene);
				FiringRangeDummy[] targets = UnityEngine.Object.FindObjectsOfType<FiringRangeDummy>().OrderBy(t => t.name).ToArray();
				Vector3[] at = targets.Select(t => t.transform.position).ToArray();
				h.Run("tap Begin", "wait 3");
				Assert.Equal(new[] { true, true, false, true }, targets.Select((t, i) => t.transform.position != at[i]));
				// A body shot does not drop the target that takes only head shots.
				Ready(h);
				ShootAt(h, targets[2].transform.position + Vector3.up);
				Assert.Equal(Quaternion.identity, targets[2].transform.localRotation);
				for (int i = 0; i < targets.Length; i++) {
					Ready(h);
					ShootAt(h, targets[i].transform.Find("Head").position);
					h.Run("wait 0.5");
					Assert.Equal(90f, targets[i].transform.localEulerAngles.x, 1);
					Assert.Equal(i + 1, Constants.kill_count_soldier);
					Assert.Equal(3 - i, LMC.g_enemyUnitsRemaining);
				}
				WaitForResult(h, 10);
				Assert.Equal("Mission Complete", Shown(h, "WinTitle"));
			}
		}

		[Fact]
		public void TheBossUnlocksComesOutAfterBeginRunsForCoverAtTheFirstShotAndHisKillCompletesTheLevel() {
			using (Harness h = Returning(10)) {
				// Mission 10 reached: the boss tab opens by itself, the endless tab stays locked until mission 15.
				h.Run("wait 1", "tap Missions", "wait 1");
				Assert.Equal("Boss", Shown(h, "Tab"));
				Assert.Equal("Take down the Butcher.", Shown(h, "Objective"));
				h.Run("tap EndlessLocked", "wait 1");
				Assert.Equal("Play 14 Missions to unlock", Shown(h, "EndlessUnlock"));
				// The main menu's Play starts the chosen level: boss level 1.
				h.Run("tap Back", "wait 1", "tap Play", "wait 6");
				Assert.Equal("The Butcher", Shown(h, "MissionTitle"));
				GameObject boss = GameObject.Find("Boss");
				Assert.Null(boss);
				h.Run("tap Begin", "wait 7");
				Assert.Null(GameObject.Find("Boss"));
				h.Run("wait 1.5");
				boss = GameObject.Find("Boss");
				Assert.NotNull(boss);
				// He walks to his first pose and looks around.
				h.Run("wait 8");
				Animator animator = boss.GetComponentInChildren<Animator>();
				Assert.Equal(new Vector3(8, 0, 40), boss.transform.position);
				Assert.Equal(15, animator.GetInteger("State"));
				// A shot at the sky: he runs for the nearer cover and ducks there.
				h.Run("drag 0 300", "tap Fire", "wait 0.5");
				Assert.Equal(7, animator.GetInteger("State"));
				h.Run("wait 3");
				Assert.Equal(new Vector3(12, 0, 44), boss.transform.position);
				Assert.Equal(6, animator.GetInteger("State"));
				for (int shot = 0; shot < 2; shot++) {
					Ready(h);
					ShootAt(h, boss.transform.Find("Head").position);
				}
				WaitForResult(h, 200);
				Assert.Equal("Mission Complete", Shown(h, "WinTitle"));
				Assert.Equal(1, SingeltonBase<LevelInfoManager>.Instance.PrevBossMissionStatus);
			}
		}
	}
}
