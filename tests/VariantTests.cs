using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

namespace Tests {
	/// <summary>Issue 10: the mission variants and the scripted scenes, played from the menu.</summary>
	public class VariantTests {
		/// <summary>A player past the tutorials who has reached mission level (the menu unlocks boss and endless from it).</summary>
		static Harness Returning(int level, Action before = null) {
			return new Harness(h => {
				PlayerPrefs.DeleteAll();
				if (before != null) before();
				PreferenceManager.setLatestLevel(level);
				PreferenceManager.NumberOfTimesGameIsPlayed = 1;
				PreferenceManager.setGameTutorialShown();
				PreferenceManager.setStoreTutorialShowin();
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true);
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
			});
		}

		static LevelInfoManager Levels { get { return SingeltonBase<LevelInfoManager>.Instance; } }

		/// <summary>Starts mission level with the main menu's Play, as a player who has just reached it (and has seen
		/// the boss tab open).</summary>
		static Harness PlayMission(int level) {
			Harness h = Returning(level, () => Levels.UnlockBossFirstTime = 1);
			h.Run("wait 1", "tap Play", "wait 5");
			Assert.Equal("Level" + (level - 1), Engine.LoadedScene);
			return h;
		}

		/// <summary>Starts boss level with every boss unlocked: the boss tab, then the main menu's Play.</summary>
		static Harness PlayBoss(int level) {
			Harness h = Returning(20, () => {
				Levels.UnlockBossFirstTime = 1;
				Levels.UnlockedBossLevel = 5;
				Levels.SelectedBossLevel = level;
			});
			h.Run("wait 1", "tap Missions", "wait 1", "tap BossTab", "wait 1", "tap Back", "wait 1", "tap Play", "wait 5");
			Assert.Equal(Sniper3dEpisodeInfo.BossEpisodes()[0]._LevelData[level - 1].Title, Shown(h, "MissionTitle"));
			// The boss tab does not make it mission level: the mission chosen before stays (the player's latest).
			Assert.Equal("Level19", Engine.LoadedScene);
			return h;
		}

		static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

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

		/// <summary>Shoots a moving target (its speed read over a frame) where it will be when the shot goes.</summary>
		static void ShootMoving(Harness h, Transform target) {
			Ready(h);
			Vector3 at = target.position;
			h.Run("wait 0.01");
			ShootAt(h, target.position * 2 - at);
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
				// Back on the missions tab, Start plays the chosen mission again.
				h.Run("tap Menu", "wait 2", "tap Missions", "wait 1", "tap Start", "wait 6");
				Assert.Equal("Level14", Engine.LoadedScene);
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
					ShootAt(h, targets[i].transform.Find("TargetHead").position);
					h.Run("wait 0.5");
					Assert.Equal(90f, targets[i].transform.localEulerAngles.x, 1);
					Assert.Equal(i + 1, Constants.kill_count_soldier);
					Assert.Equal(3 - i, LMC.g_enemyUnitsRemaining);
				}
				// A fallen target shot again counts no second kill.
				Ready(h);
				ShootAt(h, targets[0].transform.TransformPoint(new Vector3(0, 0.8f, 0)));
				Assert.Equal(4, Constants.kill_count_soldier);
				Assert.Equal(0, LMC.g_enemyUnitsRemaining);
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

		[Fact]
		public void ACarTheftStartsTheChaseAndKillingTheDriverStopsTheCar() {
			using (Harness h = PlayMission(8)) {
				CarAIControl stolen = Find<CarAIControl>("StolenCar"), police = Find<CarAIControl>("PoliceCar");
				GameObject thief = GameObject.Find("Thief");
				EnemyScript driver = stolen.GetComponentInChildren<EnemyScript>(true);
				Animator owner = Find<Animator>("Owner");
				// The thief walks to the car's door, hits its owner, and 5 s later drives off with the police after him.
				h.Run("tap Begin", "wait 7");
				Assert.Equal((int)ANIMATIONSTATES.Infantry.HITREACTION, owner.GetInteger("State"));
				Assert.False(stolen.isCarOn);
				h.Run("wait 5");
				Assert.False(thief.activeSelf);
				Assert.True(driver.gameObject.activeSelf);
				Assert.True(stolen.isCarOn && police.isCarOn);
				Assert.False(Find<AeroplaneAiControl>("PoliceHeli").StopHeli);
				Vector3 at = stolen.transform.position;
				h.Run("wait 1");
				Assert.True(Vector3.Distance(at, stolen.transform.position) > 3);
				// The driver's head, in the moving car: the car slows down and stops.
				ShootMoving(h, driver.transform.Find("Head"));
				Assert.False(driver.IsAlive);
				h.Run("wait 3");
				Assert.False(stolen.isCarOn);
				at = stolen.transform.position;
				h.Run("wait 2");
				Assert.Equal(at, stolen.transform.position);
				// Left for the menu after a theft whose driver still lives: the event holds no car of the old scene.
				h.Run("tap Pause", "tap Quit", "wait 2", "tap Play", "wait 5", "tap Begin", "wait 12", "tap Pause", "tap Quit", "wait 2");
				Delegate handlers = (Delegate)typeof(EnemyScript).GetField("OnDriverKilled", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
				Assert.DoesNotContain(handlers.GetInvocationList(), d => d.Target is CarAIControl);
			}
		}

		[Fact]
		public void TheHeliLandsTakesItsRidersAndFliesBack() {
			using (Harness h = PlayMission(9)) {
				Transform heli = GameObject.Find("RescueHeli").transform;
				GameObject[] riders = { GameObject.Find("Prisoner"), GameObject.Find("Guard") };
				h.Run("tap Begin", "wait 8");
				Assert.InRange(Vector3.Distance(new Vector3(10, 1.7f, 25.3f), heli.position), 0, 0.2f);
				Assert.All(riders, r => Assert.True(r.activeSelf));
				WaitForResult(h, 30);
				Assert.Equal("Mission Complete", Shown(h, "WinTitle"));
				Assert.All(riders, r => Assert.False(r.activeSelf));
				h.Run("wait 5");
				Assert.True(heli.position.y > 10, "it rises to fly back");
			}
		}

		[Fact]
		public void TheDroneSwitchesToShootModeAtItsTrigger() {
			using (Harness h = PlayMission(14)) {
				DroneMovementScript drone = UnityEngine.Object.FindObjectOfType<DroneMovementScript>();
				PrisonerBehaviour doctor = Find<PrisonerBehaviour>("Doctor");
				Camera view = GameManager.Instance.fpsController.FPSmain.GetComponent<Camera>();
				h.Run("tap Begin", "wait 3");
				Assert.True(drone.HoverMode);
				Assert.True(drone.transform.position.y > 5, "it flies up");
				Assert.False(view.enabled || doctor.enabled);
				for (int i = 0; i < 30 && drone.HoverMode; i++) h.Run("wait 0.5");
				h.Run("wait 1");
				Assert.False(drone.HoverMode);
				Assert.Equal(new Vector3(0, 21.65f, 30), drone.transform.position);
				Assert.True(view.enabled && doctor.enabled);
				Assert.Null(GameObject.Find("DroneCamera"));
				// The tutorial triggers on the way counted two of its steps.
				Assert.Equal(2, Sniper3DGameplayTutorialManager.numMoveForward);
			}
		}

		[Fact]
		public void TurretsFireAtThePlayerUntilTheirDriverDies() {
			using (Harness h = PlayMission(17)) {
				UnityEngine.Random.InitState(17);
				PlayerScript player = GameManager.Instance.hudScript.player;
				LaserTurret turret = Find<LaserTurret>("CarTurret");
				GameObject beam = turret.transform.Find("Laser/Beam").gameObject;
				h.Run("tap Begin", "wait 15");
				Assert.True(beam.activeSelf);
				Assert.True(player.playerCurrentHealth < 100, "the lasers hit the player");
				EnemyScript driver = Find<EnemyScript>("RaiderDriver");
				Ready(h);
				ShootAt(h, driver.transform.Find("Head").position);
				Assert.False(driver.IsAlive);
				// The turret notices when its next shot is due (2 to 6 s), and the car stops 2 s later.
				h.Run("wait 8");
				Assert.False(beam.activeSelf);
				Assert.True(turret.transform.parent.Find("Fire").gameObject.activeSelf);
				Assert.Equal(0f, turret.GetComponentInParent<CarController>().MaxSpeed);
			}
		}

		[Fact]
		public void AnEnemyReachingAnExitFailsOrCompletesTheMissionAsItsTypeSays() {
			const string Failed = "Mission Failed", Completed = "Mission Complete";
			// A mission (or, negative, a boss level), the type of the exit its enemy makes for, what reaching it does.
			var exits = new[] {
				Tuple.Create(11, ExitBehavior.ExitType.SuicideBomberExit, Failed), Tuple.Create(12, ExitBehavior.ExitType.BombBlast, Failed),
				Tuple.Create(13, ExitBehavior.ExitType.BoatExit, Failed), Tuple.Create(14, ExitBehavior.ExitType.TutorialCarExit, Completed),
				Tuple.Create(15, ExitBehavior.ExitType.TutorialExit, Completed), Tuple.Create(16, ExitBehavior.ExitType.CheckPoint, Completed),
				Tuple.Create(18, ExitBehavior.ExitType.SpaceShipExit, Failed), Tuple.Create(19, ExitBehavior.ExitType.None, Failed),
				Tuple.Create(20, ExitBehavior.ExitType.HeliExit, Failed), Tuple.Create(-3, ExitBehavior.ExitType.CriminalExit, Failed),
				Tuple.Create(-5, ExitBehavior.ExitType.CarExit, Failed),
			};
			foreach (var exit in exits)
				using (Harness h = exit.Item1 > 0 ? PlayMission(exit.Item1) : PlayBoss(-exit.Item1)) {
					Assert.Equal(exit.Item2, UnityEngine.Object.FindObjectOfType<ExitBehavior>()._ExitType);
					h.Run("tap Begin");
					WaitForResult(h, 60);
					Assert.Equal(exit.Item3, Shown(h, exit.Item3 == Failed ? "LoseTitle" : "WinTitle"));
				}
			// The convoy's leader in the lead truck (TriggerVehicals) sets the trucks rolling, and the mission goes on.
			using (Harness h = PlayMission(17)) {
				Transform truck = GameObject.Find("Truck2").transform;
				Vector3 at = truck.position;
				h.Run("tap Begin", "wait 12");
				Assert.False(GameObject.Find("ConvoyLeader") != null);
				Assert.True(truck.position.x > at.x + 5);
				Assert.Null(Shown(h, "LoseTitle"));
			}
		}
	}
}
