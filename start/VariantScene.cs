using System.Reflection;
using UnityEngine;

namespace Start {
	/// <summary>
	/// What a gameplay scene holds besides the player and the HUD when it is not the plain mission (GameplayScene
	/// builds those): a boss level (the scene "Level" + (boss level - 1) when the boss tab chose it), the endless level
	/// ("SurvivalLevel") and the firing range (mission 10, "Level9"). In metres, the player at the origin looks along +z.
	/// </summary>
	public static class VariantScene {
		/// <summary>The level data the menu chose: the boss level's when the mission screen's boss tab was chosen
		/// (LevelInfoManager.SelectedLevelType), else the mission's.</summary>
		public static Sniper3DLevelData Data(Sniper3DLevelData mission) {
			return IsBoss ? Sniper3dEpisodeInfo.BossEpisodes()[0]._LevelData[Levels.SelectedBossLevel - 1] : mission;
		}

		static LevelInfoManager Levels { get { return SingeltonBase<LevelInfoManager>.Instance; } }
		static bool IsBoss { get { return Levels.SelectedLevelType == LevelInfoManager.LevelType.Boss; } }

		/// <summary>Builds the variant's enemies and scripted scenes; false for the plain mission, whose enemies
		/// GameplayScene builds.</summary>
		public static bool Build(string name, PlayerScript player, Sniper3DLevelData data) {
			if (IsBoss) Boss(player, Levels.SelectedBossLevel);
			else if (name == "SurvivalLevel") Survival(player);
			else if (name == "Level9") FiringRange(player);
			else return false;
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
		/// A person that can be shot (T: EnemyScript or a kind of it), tag enemy: a body capsule with Hit_Normal, a
		/// "Head" box with Hit_Head at eye height, a kinematic Rigidbody (a hit on the head is a hit on the person),
		/// a NavMeshAgent to walk with, the Animator that ModelAnimatorScript plays and a "Model" (the kill cam looks at its
		/// DummyScript).
		/// </summary>
		static T Body<T>(string name, Transform parent, Vector3 at, float health) where T : EnemyScript {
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
			GameObject head = SceneKit.Object("Head", go.transform, new Vector3(0, GameplayScene.EyeHeight, 0));
			head.tag = "enemy";
			head.AddComponent<BoxCollider>().size = Vector3.one * 0.3f;
			head.AddComponent<Hit_Head>();
			SceneKit.Add<DummyScript>("Model", go.transform);
			// The scene file sets the Animator in this private, serialized field.
			typeof(ModelAnimatorScript).GetField("animator", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go.AddComponent<ModelAnimatorScript>(), go.AddComponent<Animator>());
			return enemy;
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
			Transform prefabs = SceneKit.Object("Prefabs").transform;
			prefabs.gameObject.SetActive(false);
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
		/// </summary>
		static void Boss(PlayerScript player, int level) {
			Handler(player, 1, 180);
			EnemyScript boss = Body<EnemyScript>("Boss", null, new Vector3(20, 0, 60), 80 + 20 * level);
			boss.isSoldier = true;
			Transform path = SceneKit.Object("BossPath").transform;
			Walk("LookAround", path, new Vector3(8, 0, 40), AnimationType.Type.LOOKAROUND);
			Walk("Phone", path, new Vector3(-8, 0, 40), AnimationType.Type.PHONE);
			Walk("Idle", path, new Vector3(0, 0, 60), AnimationType.Type.IDLE);
			Cover("CoverRight", path, new Vector3(12, 0, 44), HidePoint.Type.DUCK);
			Cover("CoverLeft", path, new Vector3(-12, 0, 44), HidePoint.Type.CROUCHAIM);
			// The kill cam takes the body it follows from a PrisonerBehaviour (KillShotManager); BossBehaviour walks him.
			boss.gameObject.AddComponent<PrisonerBehaviour>().enabled = false;
			BossBehaviour behaviour = boss.gameObject.AddComponent<BossBehaviour>();
			behaviour.TargetGO = path.gameObject;
			behaviour.phone = SceneKit.Object("Phone", boss.transform);
			behaviour.Gun = SceneKit.Object("Gun", boss.transform);
			SceneKit.Add<AdjustNavmeshOffset>("NavmeshOffset");
			SceneKit.Add<EnableBoss>("BossSpawner").Boss = boss.gameObject;
			boss.gameObject.SetActive(false);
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
			GameObject head = SceneKit.Object("Head", target.transform, new Vector3(0, GameplayScene.EyeHeight, 0));
			head.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.1f);
			head.tag = TagManager.DUMMY_TARGET_HEAD;
			return target;
		}
	}
}
