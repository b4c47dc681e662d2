using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Vehicles.Aeroplane;
using UnityStandardAssets.Vehicles.Car;

namespace Start {
	/// <summary>
	/// What a gameplay scene holds besides the player and the HUD when it is not the plain mission (GameplayScene
	/// builds those). In metres, the player at the origin looks along +z. By the scene's name (mission n is "Level" +
	/// (n - 1)) or the level the menu chose:
	/// - a boss level (the boss tab's, played with the main menu's Play): the boss; the Warden's prisoners break out
	///   (CriminalExit), the Climber climbs up to the player, Patient Zero makes for his car (CarExit).
	/// - "SurvivalLevel" (the endless tab's PlayEndless): waves of zombies.
	/// - mission 8, Rush Hour: a car theft and the chase, a roadblock, a van that loads the thieves' men, traffic.
	/// - mission 9, Rescue: a heli lands, takes its riders and flies back (CiviliansEscape).
	/// - mission 10, Night Watch: the firing range.
	/// - mission 11, Green Pack: a suicide bomber (SuicideBomberExit).
	/// - mission 12, Bridge: a bomb planted on the bridge (BombBlast, DisableBombIfPersonDead).
	/// - mission 13, Harbour: a zombie boards a boat (BoatExit).
	/// - mission 14, Hospital: the player's drone flies to the roof and switches to shoot mode (SwitchMode); the
	///   doctor makes for his ambulance (TutorialCarExit).
	/// - mission 15, Stadium: a bully beats a fan; a zombie escapes by heli (TutorialExit).
	/// - mission 16, Downtown: a car theft sends the player's drone after it to a checkpoint (CheckPoint).
	/// - mission 17, Convoy: laser turrets on a raider car and a raider heli, the heli's pilot and its drop of
	///   zombies; the convoy rolls once its leader boards (TriggerVehicals).
	/// - mission 18, Blackout: an alien's ship (SpaceShipExit); a zombie's kiss of death.
	/// - mission 19, Last Stand: a paraglider lands (ParaGlidingLevelEnd) and makes for the square (None).
	/// - mission 20, Ground Zero: a case handed over (ManageCarryItem) and taken to a heli (HeliExit).
	/// An enemy that a scripted scene hides (a thief that gets into a car) and the one it brings on count as one.
	/// </summary>
	public static class VariantScene {
		/// <summary>The level data the menu chose: the boss level's when the mission screen's boss tab was chosen
		/// (LevelInfoManager.SelectedLevelType), else the mission's.</summary>
		public static Sniper3DLevelData Data(Sniper3DLevelData mission) {
			return IsBoss ? Sniper3dEpisodeInfo.BossEpisodes()[0]._LevelData[Levels.SelectedBossLevel - 1] : mission;
		}

		static LevelInfoManager Levels { get { return SingeltonBase<LevelInfoManager>.Instance; } }
		static bool IsBoss { get { return Levels.SelectedLevelType == LevelInfoManager.LevelType.Boss; } }

		/// <summary>A stay so long that the point is the last; the walk clip's speed (m/s) that moves people.</summary>
		const float Forever = 1000f, WalkSpeed = 1.5f;
		/// <summary>The scene's path points, and its prefabs (held inactive, copied when used).</summary>
		static Transform paths, prefabs;

		/// <summary>Builds the variant's enemies and scripted scenes; false for the plain mission, whose enemies
		/// GameplayScene builds.</summary>
		public static bool Build(string name, PlayerScript player, Sniper3DLevelData data) {
			paths = SceneKit.Object("Paths").transform;
			prefabs = SceneKit.Object("Prefabs").transform;
			prefabs.gameObject.SetActive(false);
			if (IsBoss) {
				Boss(player, Levels.SelectedBossLevel);
				return true;
			}
			switch (name) {
			case "SurvivalLevel": Survival(player); break;
			case "Level7": CarChase(player); break;
			case "Level8": HeliRescue(player); break;
			case "Level9": FiringRange(player); break;
			case "Level10": SuicideBomber(player); break;
			case "Level11": BridgeBomb(player); break;
			case "Level12": Harbour(player); break;
			case "Level13": DroneToTheRoof(player); break;
			case "Level14": Stadium(player); break;
			case "Level15": DroneChase(player); break;
			case "Level16": Convoy(player); break;
			case "Level17": Blackout(player); break;
			case "Level18": LastStand(player); break;
			case "Level19": GroundZero(player); break;
			default: return false;
			}
			return true;
		}

		/// <summary>The enemy handler: the kills it counts complete the level; timed when seconds are given.</summary>
		static Sniper3DEnemyHandler Handler(PlayerScript player, int enemies, float seconds = 0) {
			Sniper3DEnemyHandler handler = SceneKit.Add<Sniper3DEnemyHandler>("Enemies");
			handler.player = player;
			handler.totalEnemies = enemies;
			handler.isTimed = seconds > 0;
			handler.levelDuration = seconds;
			handler.FailureMessage = "Time is up";
			return handler;
		}

		/// <summary>
		/// A person that can be shot (GameplayScene.Shootable), with the Animator that ModelAnimatorScript plays and a
		/// "Model" (the kill cam looks at its DummyScript).
		/// </summary>
		static T Body<T>(string name, Transform parent, Vector3 at, float health) where T : EnemyScript {
			T enemy = GameplayScene.Shootable<T>(name, parent, at, health);
			GameObject go = enemy.gameObject;
			SceneKit.Add<DummyScript>("Model", go.transform);
			// The scene file sets the Animator in this private, serialized field.
			Animator animator = go.AddComponent<Animator>();
			animator.rootMotionSpeed = WalkSpeed;
			typeof(ModelAnimatorScript).GetField("animator", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go.AddComponent<ModelAnimatorScript>(), animator);
			return enemy;
		}

		/// <summary>
		/// A zombie that walks its path (PrisonerBehaviour) once Begin is tapped: it stands wait seconds at the first
		/// point, passes the others and stays at the last. Points face the player.
		/// </summary>
		static PrisonerBehaviour Walker(string name, Transform parent, float health, float wait, params Vector3[] path) {
			EnemyScript body = Body<EnemyScript>(name, parent, path[0], health);
			body.isSoldier = true;
			PrisonerBehaviour walker = body.gameObject.AddComponent<PrisonerBehaviour>();
			walker.loop = false;
			walker.TargetGO = SceneKit.Object(name + "Path", paths);
			for (int i = 0; i < path.Length; i++) Spot(name + (i + 1), walker.TargetGO.transform, path[i], i == path.Length - 1 ? Forever : i == 0 ? wait : 0.1f);
			return walker;
		}

		/// <summary>A civilian walker: shooting one fails the mission.</summary>
		static PrisonerBehaviour Civilian(string name, Transform parent, float wait, params Vector3[] path) {
			PrisonerBehaviour civilian = Walker(name, parent, 30, wait, path);
			EnemyScript body = civilian.GetComponent<EnemyScript>();
			body.isSoldier = false;
			civilian.isCivilian = body.isCivilian = true;
			return civilian;
		}

		/// <summary>A point of a path, facing the player, where a walker stays stay seconds and plays anim.</summary>
		static Point Spot(string name, Transform parent, Vector3 at, float stay, Point.Anim anim = Point.Anim.IDLE) {
			Point point = SceneKit.Add<Point>(name, parent, at);
			point.transform.rotation = Quaternion.Euler(0, 180, 0);
			point.stayTime = stay;
			point.PlayAnimation = anim;
			return point;
		}

		/// <summary>A place (a target for a vehicle, a waypoint).</summary>
		static Transform Mark(string name, Vector3 at) {
			return SceneKit.Object(name, paths, at).transform;
		}

		/// <summary>An object a script copies (an explosion), held inactive.</summary>
		static GameObject Prefab(string name) {
			return SceneKit.Object(name, prefabs);
		}

		/// <summary>A trigger volume (a box of size, its bottom at the ground) with the scene script T.</summary>
		static T Trigger<T>(string name, Transform parent, Vector3 at, Vector3 size) where T : Component {
			T trigger = SceneKit.Add<T>(name, parent, at);
			BoxCollider box = trigger.gameObject.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.center = new Vector3(0, size.y / 2, 0);
			box.size = size;
			return trigger;
		}

		/// <summary>An escape point of a type: a walker's body (not its head, above it) entering it sets it off.</summary>
		static ExitBehavior Exit(ExitBehavior.ExitType type, Transform parent, Vector3 at) {
			ExitBehavior exit = Trigger<ExitBehavior>(type + "Exit", parent, at, new Vector3(3, 1, 3));
			exit._ExitType = type;
			return exit;
		}

		/// <summary>A vehicle (tag Vehicle, a kinematic Rigidbody and a box body of size) facing along +z.</summary>
		static GameObject Vehicle(string name, Vector3 at, Vector3 size) {
			GameObject go = SceneKit.Object(name, null, at);
			go.tag = "Vehicle";
			go.AddComponent<Rigidbody>().isKinematic = true;
			BoxCollider body = go.AddComponent<BoxCollider>();
			body.center = new Vector3(0, size.y / 2, 0);
			body.size = size;
			return go;
		}

		/// <summary>A car that drives to target at up to speed once its isCarOn is set.</summary>
		static CarAIControl Car(string name, Vector3 at, Transform target, float speed) {
			GameObject go = Vehicle(name, at, new Vector3(2, 1.2f, 4));
			go.transform.rotation = Quaternion.LookRotation(target.position - at);
			go.AddComponent<CarController>().MaxSpeed = speed;
			CarAIControl car = go.AddComponent<CarAIControl>();
			car.target = target;
			return car;
		}

		/// <summary>A vehicle that follows its path of points (MoveCar on a NavMeshAgent) when told to.</summary>
		static MoveCar PathCar(string name, float speed, params Vector3[] path) {
			GameObject go = Vehicle(name, path[0], new Vector3(2.5f, 2.5f, 6));
			go.AddComponent<NavMeshAgent>().speed = speed;
			MoveCar car = go.AddComponent<MoveCar>();
			car.Path = SceneKit.Object(name + "Route", paths).transform;
			for (int i = 1; i < path.Length; i++) SceneKit.Add<MovePoint>(name + "Point" + i, car.Path, path[i]);
			return car;
		}

		/// <summary>A heli or a boat: a vehicle with a spinning rotor.</summary>
		static GameObject Aircraft(string name, Vector3 at) {
			GameObject go = Vehicle(name, at, new Vector3(3, 2, 6));
			SceneKit.Add<Sniper3DRotationScript>("Rotor", go.transform, new Vector3(0, 2.2f, 0));
			return go;
		}

		/// <summary>
		/// A person riding a vehicle: its agent is off (the vehicle carries it), and its PrisonerBehaviour stays off (the
		/// kill cam takes the body it follows from one).
		/// </summary>
		static EnemyScript Rider(string name, Transform vehicle, Vector3 at, float health) {
			EnemyScript rider = Body<EnemyScript>(name, vehicle, at, health);
			rider.isSoldier = true;
			rider.GetComponent<NavMeshAgent>().enabled = false;
			rider.gameObject.AddComponent<PrisonerBehaviour>().enabled = false;
			return rider;
		}

		static Transform[] Points(string name, Transform parent, params Vector3[] at) {
			Transform[] points = new Transform[at.Length];
			for (int i = 0; i < at.Length; i++) points[i] = SceneKit.Object(name + (i + 1), parent, at[i]).transform;
			return points;
		}

		/// <summary>
		/// The endless level: SurvivalSpawner sends waves of zombies (a prefab, copied) from four points 70 to 90 m
		/// ahead at the two civilians beside the player; a zombie that reaches one kills it, and with it the player.
		/// </summary>
		static void Survival(PlayerScript player) {
			Handler(player, 999);
			EnemySoldierScript zombie = Body<EnemySoldierScript>("Zombie", prefabs, Vector3.zero, 0);
			zombie.isSoldier = zombie.targetIsMoving = true;
			Transform people = SceneKit.Object("Civilians").transform;
			EnemyScript[] civilians = { Body<EnemyScript>("Civilian1", people, new Vector3(-5, 0, 3), 30), Body<EnemyScript>("Civilian2", people, new Vector3(5, 0, 3), 30) };
			foreach (EnemyScript civilian in civilians) civilian.isCivilian = true;

			SurvivalSpawner spawner = SceneKit.Add<SurvivalSpawner>("Spawner");
			spawner.EnemyPrefabs = new[] { zombie.gameObject };
			spawner.Targets = new[] { civilians[0].transform, civilians[1].transform, civilians[0].transform, civilians[1].transform };
			spawner.SpawnPoints = Points("SpawnPoint", spawner.transform, new Vector3(-30, 0, 70), new Vector3(30, 0, 70), new Vector3(-15, 0, 90), new Vector3(15, 0, 90));
		}

		/// <summary>
		/// A boss level: the boss comes out 8 s after Begin (EnableBoss) at 60 m and walks between three poses
		/// 40 to 60 m ahead (BossBehaviour); at the player's first shot he runs for the nearer of two covers
		/// (HidePoint) and ducks there. He takes 100 and 20 more a level (two head shots of the first gun).
		/// The Warden (3) lets three prisoners out, who make for the gate: the third through it fails the mission
		/// (CriminalExit); they count as enemies. The Climber (4) climbs the player's building instead
		/// (Sniper3DClimberZombie) and kills the spotter beside the player. Patient Zero (5) walks to his car first
		/// and gets away in it (CarExit).
		/// </summary>
		static void Boss(PlayerScript player, int level) {
			Sniper3DEnemyHandler handler = Handler(player, level == 3 ? 4 : 1, 180);
			EnemyScript boss = Body<EnemyScript>("Boss", null, new Vector3(20, 0, 60), 80 + 20 * level);
			boss.isSoldier = true;
			// The kill cam takes the body it follows from a PrisonerBehaviour (KillShotManager); another script walks him.
			PrisonerBehaviour body = boss.gameObject.AddComponent<PrisonerBehaviour>();
			body.enabled = false;
			body.IsBoss = true;
			SceneKit.Add<EnableBoss>("BossSpawner").Boss = boss.gameObject;
			boss.gameObject.SetActive(false);
			if (level == 4) {
				// The player is on a roof; the Climber starts at the foot of its wall, 10 m down.
				boss.transform.position = new Vector3(6, -10, 25);
				EnemyScript spotter = Body<EnemyScript>("Spotter", null, new Vector3(2, 0, 2), 30);
				spotter.isCivilian = true;
				boss.target = spotter.gameObject;
				boss.behaviourStartDelay = 1;
				Sniper3DClimberZombie climber = boss.gameObject.AddComponent<Sniper3DClimberZombie>();
				climber.climbHeight = 10;
				climber.climbSpeed = 3;
				return;
			}
			Transform path = SceneKit.Object("BossPath").transform;
			if (level == 5) {
				Exit(ExitBehavior.ExitType.CarExit, PathCar("GetawayCar", 8, new Vector3(-14, 0, 50), new Vector3(-14, 0, 120)).transform, new Vector3(2, 0, 0));
				Walk("Getaway", path, new Vector3(-12, 0, 50), AnimationType.Type.IDLE);
			}
			Walk("LookAround", path, new Vector3(8, 0, 40), AnimationType.Type.LOOKAROUND);
			Walk("Phone", path, new Vector3(-8, 0, 40), AnimationType.Type.PHONE);
			Walk("Idle", path, new Vector3(0, 0, 60), AnimationType.Type.IDLE);
			Cover("CoverRight", path, new Vector3(12, 0, 44), HidePoint.Type.DUCK);
			Cover("CoverLeft", path, new Vector3(-12, 0, 44), HidePoint.Type.CROUCHAIM);
			BossBehaviour behaviour = boss.gameObject.AddComponent<BossBehaviour>();
			behaviour.TargetGO = path.gameObject;
			behaviour.phone = SceneKit.Object("Phone", boss.transform);
			behaviour.Gun = SceneKit.Object("Gun", boss.transform);
			SceneKit.Add<AdjustNavmeshOffset>("NavmeshOffset");
			if (level != 3)
				return;
			Exit(ExitBehavior.ExitType.CriminalExit, null, new Vector3(-22, 0, 40)).No_of_criminals = 2;
			for (int i = 0; i < 3; i++)
				Walker("Prisoner" + (i + 1), handler.transform, 50, 3 * i, new Vector3(-10, 0, 55), new Vector3(-22, 0, 40)).IsBoss = true;
		}

		/// <summary>A point of a boss's walk where he stays 4 s in a pose, facing the player.</summary>
		static void Walk(string name, Transform path, Vector3 at, AnimationType.Type pose) {
			AnimationType point = SceneKit.Add<AnimationType>(name, path, at);
			point.transform.rotation = Quaternion.Euler(0, 180, 0);
			point.animType = pose;
			point.stayTime = 4;
		}

		/// <summary>A cover where a boss who ran for it stays, facing the player.</summary>
		static void Cover(string name, Transform path, Vector3 at, HidePoint.Type pose) {
			HidePoint point = SceneKit.Add<HidePoint>(name, path, at);
			point.transform.rotation = Quaternion.Euler(0, 180, 0);
			point.animType = pose;
			point.stayTime = 1000;
		}

		/// <summary>
		/// The firing range: four targets 30 to 45 m ahead that fall when hit (FiringRangeDummy), each hit a kill.
		/// Two slide from side to side, one takes only head shots, and one rides a carriage (WSP_TargetMover) up
		/// and down a lane 25 m to the right.
		/// </summary>
		static void FiringRange(PlayerScript player) {
			Handler(player, 4, 120).IsTrainingMode = true;
			Transform range = SceneKit.Object("Range", null, new Vector3(0, 0, 30)).transform;
			Target("Target1", range, new Vector3(0, 0, 0), -8, 8);
			Target("Target2", range, new Vector3(0, 0, 15), 6, -6);
			Target("Target3", range, new Vector3(-6, 0, 8), 0, 0).IsHeadOnly = true;
			Target("Target4", SceneKit.Add<WSP_TargetMover>("Carriage", null, new Vector3(25, 0, -5)).transform, Vector3.zero, 0, 0);
		}

		/// <summary>A standing target (body and a head tagged DummyHead) that slides between local x left and right.</summary>
		static FiringRangeDummy Target(string name, Transform parent, Vector3 at, float left, float right) {
			FiringRangeDummy target = SceneKit.Add<FiringRangeDummy>(name, parent, at);
			target.Left = left;
			target.Right = right;
			target.Speed = 2;
			target.IsMoving = left != right;
			BoxCollider body = target.gameObject.AddComponent<BoxCollider>();
			body.center = new Vector3(0, 0.8f, 0);
			body.size = new Vector3(0.5f, 1.6f, 0.1f);
			target.gameObject.tag = TagManager.DUMMY_TARGET_BASE;
			target.gameObject.AddComponent<Hit_Normal>();
			// Not named "Head": MouseLook's shot takes a "Head" for an enemy's.
			GameObject head = SceneKit.Object("TargetHead", target.transform, new Vector3(0, GameplayScene.EyeHeight, 0));
			head.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.1f);
			head.tag = TagManager.DUMMY_TARGET_HEAD;
			return target;
		}

		/// <summary>
		/// Rush Hour: a thief walks to a parked car whose owner stands by it; at its door (CarTheftModule) he hits the
		/// owner and 5 s later drives off in it (the thief hides, the driver in the car shows), the police car after him
		/// and the police heli sent to a waypoint; a spotlight follows the car (CopyObjectPosition). Killing the driver
		/// stops the car. The stolen car, passing a trigger (VehicleStarter), starts a van a second later. The police
		/// car is held at a roadblock (TheifCarChaseStart) where two zombies come out shooting, until two of the gang
		/// reach the gang's car (TheifLoaderOnCar): each is swapped for a gunman there who walks off to his place, the
		/// car leaves and the police go on. A bus goes round the block (MoveCar).
		/// </summary>
		static void CarChase(PlayerScript player) {
			Transform enemies = Handler(player, 5, 240).transform;
			CarAIControl stolen = Car("StolenCar", new Vector3(-6, 0, 35), Mark("Getaway", new Vector3(-60, 0, 80)), 8);
			EnemyScript driver = Rider("Driver", stolen.transform, Vector3.zero, 50);
			driver.isDriver = true;
			driver.gameObject.SetActive(false);
			CarAIControl police = Car("PoliceCar", new Vector3(20, 0, 20), stolen.transform, 7);
			AeroplaneAiControl heli = Aircraft("PoliceHeli", new Vector3(30, 25, 40)).AddComponent<AeroplaneAiControl>();
			heli.StopHeli = true;
			heli.gameObject.AddComponent<MainMenuAIController>();
			CopyObjectPosition spotlight = SceneKit.Add<CopyObjectPosition>("Spotlight");
			spotlight.objectToFollow = stolen.gameObject;
			spotlight.yPos = 0.05f;
			spotlight.lookAtObjectTemp = SceneKit.Object("Aim", spotlight.transform).transform;

			CarTheftModule theft = Trigger<CarTheftModule>("CarTheft", null, new Vector3(-4.5f, 0, 35), new Vector3(2, 1, 2));
			theft.TheifCar = stolen;
			theft.PoliceCar = police;
			theft.PoliceHelicopter = heli;
			theft.NewHeliWayPoint = Mark("HeliWaypoint", new Vector3(-40, 25, 70));
			theft.CarOwner = Civilian("Owner", null, 0, new Vector3(-4, 0, 32)).gameObject;
			theft.ThiefAnimStartTime = 0.5f;
			theft.CarOwnerAnimStartTime = 1;
			theft.EnemiesToActivate = new[] { driver.gameObject };
			theft.EnemiesToDeactivate = new GameObject[0];
			Walker("Thief", enemies, 50, 1, new Vector3(0, 0, 38), new Vector3(-4.5f, 0, 35));

			VehicleStarter starter = Trigger<VehicleStarter>("VanStarter", null, new Vector3(-27.6f, 0, 53), new Vector3(4, 2, 4));
			starter._VehicleToStart = Car("Van", new Vector3(-40, 0, 40), Mark("VanGoal", new Vector3(-40, 0, 100)), 6);
			starter.EnemyToActivate = SceneKit.Object("Hazards", starter._VehicleToStart.transform);
			starter.EnemyToActivate.SetActive(false);
			starter._timeToStart = 1;

			TheifCarChaseStart roadblock = Trigger<TheifCarChaseStart>("Roadblock", null, new Vector3(8, 0, 27), new Vector3(4, 2, 4));
			roadblock.EnemiesToBeActivated = new[] { Shooter("Roadblock1", enemies, new Vector3(6, 0, 31)), Shooter("Roadblock2", enemies, new Vector3(11, 0, 31)) };
			foreach (PrisonerBehaviour zombie in roadblock.EnemiesToBeActivated) zombie.enabled = false;
			CarAIControl gangCar = Car("GangCar", new Vector3(-15, 0, 22), Mark("GangGoal", new Vector3(-70, 0, 22)), 8);
			TheifLoaderOnCar loader = Trigger<TheifLoaderOnCar>("Loader", gangCar.transform, new Vector3(1.8f, 0, 0), new Vector3(1.5f, 2, 3));
			loader.TheifCar = gangCar;
			loader.policeCar = roadblock;
			loader.EnemiesToload = new GameObject[2];
			for (int i = 0; i < 2; i++) {
				Walker("Runner" + (i + 1), enemies, 50, 12 + 2 * i, new Vector3(-5 + 2 * i, 0, 40), loader.transform.position).tag = "SudoEnemy";
				// TheifLoaderOnCar has each panic as it shows, before it has started: it must not be told how (no
				// ShootPoint or PanicPoint), so it just walks off to its place.
				loader.EnemiesToload[i] = Walker("Gunman" + (i + 1), enemies, 50, 0, new Vector3(-16 + 2 * i, 0, 21), new Vector3(-18 + 4 * i, 0, 17)).gameObject;
				loader.EnemiesToload[i].SetActive(false);
			}

			MoveCar bus = PathCar("Bus", 6, new Vector3(40, 0, 70), new Vector3(40, 0, 110), new Vector3(-40, 0, 110), new Vector3(-40, 0, 70), new Vector3(40, 0, 70));
			bus.is_auto_move = bus.loop_path = true;
		}

		/// <summary>A zombie that walks its path (or stands) and, when the player fires (or it is told to panic), shoots
		/// back from where the path ends.</summary>
		static PrisonerBehaviour Shooter(string name, Transform parent, params Vector3[] path) {
			PrisonerBehaviour shooter = Walker(name, parent, 50, 0, path);
			shooter.canShoot = true;
			shooter.shootDamage = 5;
			shooter.ShootPoint = Spot(name + "Shoot", paths, path[path.Length - 1], Forever);
			return shooter;
		}

		/// <summary>
		/// Rescue: the heli flies in from behind the player 30 m up (HeliMovement) and lands by the pad 30 m ahead; its
		/// two riders, waiting near the pad, walk to its door (GoTowardsRide): each that gets in (CiviliansEscape) is
		/// hidden, and with the second aboard it flies back and the level completes. Three zombies close in on the pad
		/// and shoot back once the player fires.
		/// </summary>
		static void HeliRescue(PlayerScript player) {
			Transform enemies = Handler(player, 3, 180).transform;
			GameObject heli = Aircraft("RescueHeli", new Vector3(10, 30, -40));
			HeliMovement flight = heli.AddComponent<HeliMovement>();
			flight.initialPoint = Mark("HeliStart", heli.transform.position);
			flight.EndPoint = Mark("HeliPad", new Vector3(10, 0, 30));
			flight.Speed = 20;
			flight.shouldComeFlying = true;
			// Its flight ends 5 m short of each end (its threshold): it lands 4.7 m short of the pad and 1.7 m up.
			Exit(ExitBehavior.ExitType.CiviliansEscape, heli.transform, new Vector3(3, -1.7f, 0)).numOfCivilians = 2;
			Point door = Spot("Door", paths, new Vector3(13, 0, 25.3f), Forever);
			Vector3[] waiting = { new Vector3(4, 0, 24), new Vector3(6, 0, 22) };
			PrisonerBehaviour[] riders = new PrisonerBehaviour[2];
			for (int i = 0; i < 2; i++) {
				// The heli's riders (HeliMovement sends its own), on the ground until they board.
				riders[i] = Civilian(i == 0 ? "Prisoner" : "Guard", heli.transform, 0, waiting[i]);
				riders[i].transform.position = waiting[i];
				riders[i].RideStoppingPoint = door;
			}
			for (int k = 0; k < 3; k++) {
				Vector3 from = new Vector3(-30 + 30 * k, 0, 70);
				Shooter("Zombie" + (k + 1), enemies, from, Vector3.Lerp(from, door.transform.position, 0.6f));
			}
		}

		/// <summary>
		/// Green Pack: a green zombie from the subway walks to the station's gate with a bomb: there he blows himself
		/// up (SuicideBomberExit) and the mission fails. Another stands by the subway.
		/// </summary>
		static void SuicideBomber(PlayerScript player) {
			Transform enemies = Handler(player, 2, 120).transform;
			Walker("GreenZombie", enemies, 100, 5, new Vector3(-8, 0, 30), new Vector3(-4, 0, 34));
			Walker("Bomber", enemies, 100, 2, new Vector3(6, 0, 40), new Vector3(0, 0, 45)).IsBoss = true;
			Exit(ExitBehavior.ExitType.SuicideBomberExit, null, new Vector3(0, 0, 45)).Explosion = Prefab("Explosion");
		}

		/// <summary>
		/// Bridge: a zombie walks onto the bridge, plants a bomb (its light blinks once planted) and walks on: at the
		/// far end the bomb goes off (BombBlast) and the mission fails. Shot dead, he leaves his bomb's light out
		/// (DisableBombIfPersonDead). A lookout stands by.
		/// </summary>
		static void BridgeBomb(PlayerScript player) {
			Transform enemies = Handler(player, 2, 150).transform;
			Walker("Lookout", enemies, 50, 3, new Vector3(8, 0, 35), new Vector3(10, 0, 40));
			GameObject bomb = SceneKit.Object("Bomb", null, new Vector3(0, 0, 50));
			SceneKit.Add<Light>("Light", bomb.transform).gameObject.AddComponent<BlinkingLight>();
			bomb.SetActive(false);
			PrisonerBehaviour bomber = Walker("Bomber", enemies, 50, 1, new Vector3(4, 0, 46), new Vector3(0, 0, 50), new Vector3(-4, 0, 52));
			Point plant = bomber.TargetGO.transform.GetChild(1).GetComponent<Point>();
			plant.PlayAnimation = Point.Anim.BOMBPLANT;
			plant.stayTime = 5;
			bomber.IsBoss = bomber.isBombPlanter = true;
			bomber.BombGO = bomb;
			bomber.gameObject.AddComponent<DisableBombIfPersonDead>().bomb = bomb;
			ExitBehavior blast = Exit(ExitBehavior.ExitType.BombBlast, null, new Vector3(-4, 0, 52));
			blast.Explosion = Prefab("Explosion");
			blast.blastPos = bomb.transform;
			blast.Bomb = bomb;
		}

		/// <summary>
		/// Harbour: a zombie walks to a boat at the quay; on its gangway (BoatExit) he is aboard, the boat puts out
		/// (HeliMovement.moveBoat) and the mission fails. Another keeps watch on the quay.
		/// </summary>
		static void Harbour(PlayerScript player) {
			Transform enemies = Handler(player, 2, 150).transform;
			GameObject boat = Aircraft("Boat", new Vector3(-16, 0, 45));
			boat.AddComponent<HeliMovement>().Speed = 8;
			Exit(ExitBehavior.ExitType.BoatExit, boat.transform, new Vector3(2.5f, 0, 0));
			Walker("Watch", enemies, 50, 0, new Vector3(-10, 0, 38));
			Walker("Boarder", enemies, 50, 2, new Vector3(-6, 0, 40), new Vector3(-13.5f, 0, 45));
		}

		/// <summary>
		/// Makes the player a drone: DroneMovementScript (hover mode), its autopilot (DroneAIControl) and
		/// MainMenuAIController, a Rigidbody, and under the view (out of the way of its shots) a body for hover mode and
		/// one, off, for shoot mode, tagged Player so that triggers know it.
		/// </summary>
		static DroneMovementScript Drone(PlayerScript player) {
			player.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			DroneMovementScript drone = player.gameObject.AddComponent<DroneMovementScript>();
			drone.speed = 6;
			player.gameObject.AddComponent<DroneAIControl>();
			player.gameObject.AddComponent<MainMenuAIController>();
			foreach (string body in new[] { "HoverBody", "ShootBody" }) {
				GameObject go = SceneKit.Object(body, player.transform, new Vector3(0, -1, 0));
				go.tag = "Player";
				go.AddComponent<BoxCollider>().enabled = body == "HoverBody";
			}
			return drone;
		}

		/// <summary>
		/// Hospital: the player's drone flies on autopilot from the street to a roof opposite the hospital, past two
		/// tutorial triggers (MovementTutorialTriggersHandler), an arrow pointing at the mode switch (PointingToEnemy).
		/// At the switch (SwitchMode) the view fades, the drone is set on the roof in shoot mode and the enemies come to
		/// life: the infected doctor makes for his ambulance, and once he is in (TutorialCarExit) the view zooms on
		/// him and the level completes; two guards shoot back.
		/// </summary>
		static void DroneToTheRoof(PlayerScript player) {
			Transform enemies = Handler(player, 3, 180).transform;
			DroneMovementScript drone = Drone(player);
			drone.is_autoPilot = true;
			Transform roof = Mark("Roof", new Vector3(0, 21.65f, 30));
			drone.GetComponent<DroneAIControl>().target = roof;
			GameObject view = player.GetComponentInChildren<MouseLook>().gameObject;
			// MouseLook turns to an enemy (LookAtEnemy) with a helper under it.
			SceneKit.Add<EmptyScript>("LookHelper", view.transform);

			GameObject hover = SceneKit.Object("DroneCamera", null, player.transform.position + new Vector3(0, 2, -5));
			hover.AddComponent<Camera>();
			hover.AddComponent<CameraFade>();
			hover.AddComponent<AutoCam>().target = SceneKit.Object("CameraMount", player.transform, new Vector3(0, 2, -5)).transform;
			GameObject arrow = SceneKit.Add<PointingToEnemy>("Arrow", hover.transform, new Vector3(0, -0.5f, 2)).gameObject;
			SwitchMode toShoot = Trigger<SwitchMode>("ModeSwitch", null, roof.position - new Vector3(0, 3, 0), new Vector3(4, 4, 4));
			toShoot.tag = "ModeSwitch";
			toShoot.mode = SwitchMode.ModeTypes.SHOOT;
			toShoot.HoverModeCamera = hover;
			toShoot.ShootModeCamera = view;
			toShoot.HoverModeCollider = player.transform.Find("HoverBody").GetComponent<Collider>();
			toShoot.ShootModeCollider = player.transform.Find("ShootBody").GetComponent<Collider>();
			toShoot.HoverModeItems = new[] { arrow };
			toShoot.ShootModeItems = new GameObject[0];
			// The drone is set where its autopilot was bound, so that it turns no more.
			toShoot.targetPosition = roof.gameObject;
			toShoot.targetCameraPos = SceneKit.Object("ShootView", toShoot.transform);
			Vector3 from = player.transform.position + new Vector3(0, -3, 0);
			int[] steps = { 1, 3 };
			for (int i = 0; i < steps.Length; i++)
				Trigger<MovementTutorialTriggersHandler>("TutorialStep" + steps[i], null, Vector3.Lerp(from, roof.position - new Vector3(0, 3, 0), 0.35f * (i + 1)), new Vector3(4, 4, 4)).id = steps[i];

			PrisonerBehaviour doctor = Walker("Doctor", enemies, 100, 3, new Vector3(-6, 0, 55), new Vector3(4.5f, 0, 60));
			doctor.IsBoss = true;
			foreach (PrisonerBehaviour walker in new[] { doctor, Shooter("Guard1", enemies, new Vector3(-10, 0, 52)), Shooter("Guard2", enemies, new Vector3(10, 0, 52)) })
				walker.enabled = false;
			MoveCar ambulance = PathCar("Ambulance", 8, new Vector3(6, 0, 60), new Vector3(6, 0, 120));
			ExitBehavior exit = Exit(ExitBehavior.ExitType.TutorialCarExit, ambulance.transform, new Vector3(-1.5f, 0, 0));
			exit.personToActivate = SceneKit.Object("AmbulanceDriver", ambulance.transform);
			exit.personToActivate.SetActive(false);
			// What the zoom on him shows: shades, a cigar and a line of text.
			exit.Glasses = Shown("Glasses", exit.transform);
			exit.cigar = Shown("Cigar", exit.transform);
			exit.thugLifeText = Shown("ThugLife", exit.transform);
		}

		/// <summary>A hidden prop that slides into view (its place 0) when shown.</summary>
		static AnimateTweenUsingPositionArray Shown(string name, Transform parent) {
			AnimateTweenUsingPositionArray prop = SceneKit.Panel(SceneKit.Add<AnimateTweenUsingPositionArray>(name, parent), false);
			prop.gameObject.SetActive(false);
			return prop;
		}

		/// <summary>
		/// Stadium: a bully zombie beats a fan in the stands (BullyBehavior), knocks him down and goes for him; a zombie
		/// walks to a heli on the stadium's pad and escapes in it (TutorialExit): "enemy escaped", and the level still
		/// completes, as the tutorial's exit does.
		/// </summary>
		static void Stadium(PlayerScript player) {
			Transform enemies = Handler(player, 2, 150).transform;
			PrisonerBehaviour fan = Civilian("Fan", null, 0, new Vector3(-6, 0, 40));
			// Where the bully strikes his last blow.
			fan.gameObject.AddComponent<Point>().PlayAnimation = Point.Anim.STAB;
			PrisonerBehaviour bully = Walker("Bully", enemies, 50, 0, new Vector3(-6, 0, 41.2f));
			bully.enemyTarget = fan.transform;
			bully.AttackAfterTime = 1;
			bully.HitEnemyTime = 3;
			bully.enabled = false;
			bully.gameObject.AddComponent<BullyBehavior>();
			Exit(ExitBehavior.ExitType.TutorialExit, Heli("StadiumHeli", new Vector3(15, 0, 55)).transform, new Vector3(-2.5f, 0, 0));
			Walker("Escaper", enemies, 50, 2, new Vector3(6, 0, 48), new Vector3(12.5f, 0, 55));
		}

		/// <summary>A heli parked at; told to fly back (HeliMovement.HeliFlyBack), it rises 40 m.</summary>
		static GameObject Heli(string name, Vector3 at) {
			GameObject heli = Aircraft(name, at);
			HeliMovement flight = heli.AddComponent<HeliMovement>();
			flight.initialPoint = Mark(name + "Up", at + new Vector3(0, 40, 0));
			flight.EndPoint = Mark(name + "Pad", at);
			return heli;
		}

		/// <summary>
		/// Downtown: a thief gets into a parked car (CarTheftModuleForDrone) and drives off, the police after him; the
		/// player's drone, parked on a roof, takes off after them on autopilot to a waypoint, where a checkpoint
		/// completes the level (CheckPoint). Killing the driver stops the car.
		/// </summary>
		static void DroneChase(PlayerScript player) {
			Transform enemies = Handler(player, 2, 150).transform;
			DroneMovementScript drone = Drone(player);
			drone.enabled = drone.GetComponent<MainMenuAIController>().enabled = false;
			DroneAIControl autopilot = drone.GetComponent<DroneAIControl>();
			autopilot.enabled = false;
			CarAIControl stolen = Car("StolenCar", new Vector3(6, 0, 30), Mark("Getaway", new Vector3(10, 0, 90)), 8);
			EnemyScript driver = Rider("Driver", stolen.transform, Vector3.zero, 50);
			driver.isDriver = true;
			driver.gameObject.SetActive(false);
			CarTheftModuleForDrone theft = Trigger<CarTheftModuleForDrone>("CarTheft", null, new Vector3(7.5f, 0, 30), new Vector3(2, 1, 2));
			theft.TheifCar = stolen;
			theft.PoliceCar = Car("PoliceCar", new Vector3(-10, 0, 20), stolen.transform, 7);
			theft.HoverBoard = autopilot;
			theft.NewDroneWayPoint = Mark("DroneWaypoint", new Vector3(0, 12, 50));
			theft.EnemiesToActivate = new[] { driver.gameObject };
			theft.EnemiesToDeactivate = new GameObject[0];
			Walker("Thief", enemies, 50, 1, new Vector3(12, 0, 32), new Vector3(7.5f, 0, 30));
			Walker("Lookout", enemies, 50, 0, new Vector3(-6, 0, 35));
			BoxCollider checkpoint = Exit(ExitBehavior.ExitType.CheckPoint, null, new Vector3(0, 9, 50)).GetComponent<BoxCollider>();
			checkpoint.center = new Vector3(0, 2, 0);
			checkpoint.size = new Vector3(4, 4, 4);
		}

		/// <summary>A laser turret on a vehicle: its laser (a beam, shown while it fires) and the fire the vehicle burns
		/// with once the turret stops.</summary>
		static LaserTurret Turret(string name, Transform vehicle) {
			LaserTurret turret = SceneKit.Add<LaserTurret>(name, vehicle, new Vector3(0, 1.6f, -1.2f));
			WSP_HighRezLaser laser = SceneKit.Add<WSP_HighRezLaser>("Laser", turret.transform, Vector3.forward);
			laser.beam = SceneKit.Object("Beam", laser.transform);
			laser.beam.SetActive(false);
			turret._burnEffect = SceneKit.Object("Fire", vehicle);
			turret._burnEffect.SetActive(false);
			turret.rotors = vehicle.GetComponentsInChildren<Sniper3DRotationScript>();
			return turret;
		}

		/// <summary>
		/// Convoy: a raider car drives up to 25 m from the player with a laser turret that fires at the player
		/// (LaserTurret) until its driver dies; then the car stops for good and burns. A zombie pilot walks to a parked
		/// raider heli (HeliFlyModule): he takes his seat and it flies at the convoy until a trigger on the way
		/// (HeliToEnemyEncounter) holds it there while two zombies come out and its gunner's turret opens up (the
		/// turret fires from the start); once they are all dead it flies on. The convoy's leader walks to the lead
		/// truck: once he is in (TriggerVehicals) the trucks roll (MoveCar).
		/// </summary>
		static void Convoy(PlayerScript player) {
			Transform enemies = Handler(player, 5, 240).transform;
			CarAIControl raider = Car("RaiderCar", new Vector3(30, 0, 60), Mark("RaiderStop", new Vector3(15, 0, 20)), 5);
			raider.isCarOn = true;
			Turret("CarTurret", raider.transform)._enemyDriver = Rider("RaiderDriver", raider.transform, new Vector3(0, 0, 0.5f), 50);

			GameObject heli = Aircraft("RaiderHeli", new Vector3(-30, 0, 60));
			AeroplaneAiControl flight = heli.AddComponent<AeroplaneAiControl>();
			flight.StopHeli = true;
			flight.speed = 8;
			flight.SetTarget(Mark("HeliHover", new Vector3(-10, 14, 40)));
			EnemyScript seated = Rider("PilotInSeat", heli.transform, new Vector3(0, 0.3f, 1.5f), 50);
			seated.gameObject.SetActive(false);
			LaserTurret heliTurret = Turret("HeliTurret", heli.transform);
			heliTurret.start = false;
			EnemyScript gunner = Rider("Gunner", heliTurret.transform, Vector3.zero, 50);
			gunner.GetComponent<PrisonerBehaviour>().isMachine = true;
			heliTurret._enemyDriver = gunner;
			HeliFlyModule boarding = Trigger<HeliFlyModule>("Boarding", null, new Vector3(-27.5f, 0, 60), new Vector3(2, 1, 2));
			boarding.TheifCar = flight;
			boarding.EnemiesToActivate = new[] { seated.gameObject };
			boarding.EnemiesToDeactivate = new GameObject[0];
			Walker("Pilot", enemies, 50, 1, new Vector3(-22, 0, 55), new Vector3(-27.5f, 0, 60));
			HeliToEnemyEncounter encounter = Trigger<HeliToEnemyEncounter>("Encounter", null, new Vector3(-20, 4, 50), new Vector3(6, 6, 6));
			PrisonerBehaviour[] drop = { Shooter("Drop1", enemies, new Vector3(-18, 0, 45)), Shooter("Drop2", enemies, new Vector3(-14, 0, 45)) };
			foreach (PrisonerBehaviour zombie in drop) {
				zombie.enabled = false;
				zombie.gameObject.AddComponent<EnemyIndicator>().enabled = false;
			}
			encounter.EnemiesToBeActivated = new[] { drop[0], drop[1], gunner.GetComponent<PrisonerBehaviour>() };

			MoveCar lead = PathCar("Truck1", 4, new Vector3(-25, 0, 25), new Vector3(60, 0, 25));
			PathCar("Truck2", 4, new Vector3(-33, 0, 25), new Vector3(52, 0, 25));
			Exit(ExitBehavior.ExitType.TriggerVehicals, lead.transform, new Vector3(2.5f, 0, 0));
			Civilian("ConvoyLeader", null, 2, new Vector3(-18, 0, 30), new Vector3(-22.5f, 0, 25)).IsBoss = true;
		}

		/// <summary>
		/// Blackout: an alien walks to its ship's landing spot: there (SpaceShipExit) it is beamed up, the ship shows
		/// and flies off along its path (CameraPathAnimator), and the mission fails. A zombie walks up to a woman
		/// waiting in the dark: at her (KissModule) he kisses her and 4 s later she is dead, which fails it too.
		/// </summary>
		static void Blackout(PlayerScript player) {
			Transform enemies = Handler(player, 2, 150).transform;
			ExitBehavior landing = Exit(ExitBehavior.ExitType.SpaceShipExit, null, new Vector3(-8, 0, 45));
			landing.personToActivate = SceneKit.Object("Spaceship", null, new Vector3(-8, 6, 45));
			landing.UFOpathAnimatior = landing.personToActivate.AddComponent<CameraPathAnimator>();
			landing.UFOpathAnimatior.points = new[] { Mark("SpaceshipAway", new Vector3(-8, 80, 200)) };
			landing.UFOpathAnimatior.enabled = false;
			landing.personToActivate.SetActive(false);
			Walker("Alien", enemies, 80, 2, new Vector3(-2, 0, 40), new Vector3(-8, 0, 45)).IsBoss = true;

			KissModule kiss = Trigger<KissModule>("Kiss", null, new Vector3(8, 0, 36.5f), new Vector3(2, 1, 1.5f));
			kiss.Civilian = Civilian("Date", null, 0, new Vector3(8, 0, 35)).gameObject;
			kiss.Killer = Walker("Killer", enemies, 50, 15, new Vector3(14, 0, 44), new Vector3(8, 0, 36.5f)).gameObject;
			kiss.KillerAnimStartTime = 0.5f;
			kiss.CivilianAnimStartTime = 1;
		}

		/// <summary>
		/// Last Stand: a paraglider glides down onto the square (ParaGlidingLevelEnd: a flare goes off where he lands)
		/// and makes for the line the player holds: crossing it (None) fails the mission. Two zombies patrol.
		/// </summary>
		static void LastStand(PlayerScript player) {
			Transform enemies = Handler(player, 3, 180).transform;
			Trigger<ParaGlidingLevelEnd>("LandingZone", null, new Vector3(8, 0, 44), new Vector3(4, 1, 4)).Explosion = Prefab("Flare");
			Walker("Paraglider", enemies, 50, 1, new Vector3(10, 6, 47), new Vector3(8, 0, 44), new Vector3(5, 0, 38));
			Exit(ExitBehavior.ExitType.None, null, new Vector3(5, 0, 38));
			Walker("Zombie1", enemies, 50, 3, new Vector3(-10, 0, 40), new Vector3(-6, 0, 46));
			Walker("Zombie2", enemies, 50, 3, new Vector3(-4, 0, 55), new Vector3(-12, 0, 52));
		}

		/// <summary>
		/// Ground Zero: a scientist stands at a table with a sample case; a courier walks to it and takes the case
		/// (ManageCarryItem: the scientist hands it over) and carries it to a heli on the lab's pad: once he is in
		/// (HeliExit) the heli lifts off and the mission fails. A guard stands by.
		/// </summary>
		static void GroundZero(PlayerScript player) {
			Transform enemies = Handler(player, 3, 180).transform;
			ManageCarryItem sample = Trigger<ManageCarryItem>("Case", null, new Vector3(3, 0, 42), new Vector3(1, 1, 1));
			sample.gameObject.AddComponent<MeshRenderer>();
			sample.CarryItem = sample.gameObject;
			sample.Giver = Walker("Scientist", enemies, 100, 0, new Vector3(1, 0, 42));
			PrisonerBehaviour courier = Walker("Courier", enemies, 50, 1, new Vector3(7, 0, 38), new Vector3(3, 0, 42), new Vector3(10, 0, 50));
			// The hand that takes the case, and the case in it.
			courier.transform.Find("Model").tag = "CarryItemReceiver";
			courier.CarryItem = SceneKit.Object("CaseInHand", courier.transform, new Vector3(0.3f, 0.8f, 0));
			courier.CarryItem.SetActive(false);
			Exit(ExitBehavior.ExitType.HeliExit, Heli("LabHeli", new Vector3(12.5f, 0, 50)).transform, new Vector3(-2.5f, 0, 0));
			Walker("Guard", enemies, 50, 0, new Vector3(-8, 0, 40));
		}
	}
}
