/// <summary>
/// The LevelData assets a scene gives LevelDataLoader: ep1 and ep2, of 10 missions each as MainMenu's
/// numberOfLevelsInEpisode1, stand-and-deliver and point-A-to-B missions in turn, with more and
/// stronger enemies mission by mission. Each call builds new objects.
/// </summary>
public static class LevelDataAssets {

	/// <summary>
	/// Stats of one enemy of each EnemyDO.Type, in the order of the type, so the index of a count in
	/// LevelData.enemyCount is also the index of its stats in enemyData; strength multiplies health
	/// and damage.
	/// </summary>
	static EnemyDO[] Enemies(float strength) {
		return new EnemyDO[] {
			Enemy(EnemyDO.Type.SoldierMg, 30 * strength, 2 * strength, 1f, 3f, 20f),
			Enemy(EnemyDO.Type.SoldierRocket, 40 * strength, 5 * strength, 2.5f, 2.5f, 30f),
			Enemy(EnemyDO.Type.Car, 120 * strength, 3 * strength, 0.5f, 10f, 25f),
			Enemy(EnemyDO.Type.Tank, 400 * strength, 10 * strength, 3f, 2f, 40f),
			Enemy(EnemyDO.Type.Helicopter, 250 * strength, 6 * strength, 1.5f, 8f, 50f),
		};
	}

	static EnemyDO Enemy(EnemyDO.Type type, float health, float fireDamage, float fireRate, float moveSpeed, float stopDistance) {
		EnemyDO enemy = new EnemyDO();
		enemy.type = type;
		enemy.health = health;
		enemy.fireDamage = fireDamage;
		enemy.fireRate = fireRate;
		enemy.moveSpeed = moveSpeed;
		enemy.stopDistance = stopDistance;
		enemy.recycleDelay = 3f;
		return enemy;
	}

	/// <summary>
	/// position is the start point, of the SAD or the PAB points as the mission type; a
	/// point-A-to-B mission starts with 3 enemies and fails when 2 get away. The level time allows
	/// 20 seconds an enemy.
	/// </summary>
	static LevelData Level(LevelData.MissionType missionType, LevelData.UnitType unitType, int position, float strength, params int[] enemyCount) {
		LevelData level = new LevelData();
		level.missionType = missionType;
		level.unitType = unitType;
		level.SADLevelPosition = missionType == LevelData.MissionType.StandAndDeliver ? position : 0;
		level.PABLevelPosition = missionType == LevelData.MissionType.PointAtoB ? position : 0;
		level.PABStartEnemyCount = 3;
		level.PABEscapeCount = 2;
		level.startDelay = 3;
		level.enemyCount = enemyCount;
		level.levelTime = 20 * Methods.calculateSum(enemyCount);
		level.enemyData = Enemies(strength);
		return level;
	}

	const LevelData.MissionType SAD = LevelData.MissionType.StandAndDeliver, PAB = LevelData.MissionType.PointAtoB;
	const LevelData.UnitType COPS = LevelData.UnitType.Cops, GANGS = LevelData.UnitType.Gangsters;

	/// <summary>
	/// Counts per type: soldiers, rocket soldiers, cars, tanks, helicopters.
	/// </summary>
	public static LevelData[] Episode1() {
		return new LevelData[] {
			Level(SAD, COPS, 0, 1f, 3, 0, 0, 0, 0),
			Level(PAB, COPS, 0, 1f, 4, 0, 0, 0, 0),
			Level(SAD, COPS, 1, 1f, 4, 1, 0, 0, 0),
			Level(PAB, COPS, 1, 1f, 5, 1, 0, 0, 0),
			Level(SAD, COPS, 2, 1f, 5, 2, 1, 0, 0),
			Level(PAB, COPS, 2, 1f, 6, 2, 1, 0, 0),
			Level(SAD, COPS, 3, 1f, 6, 2, 2, 0, 0),
			Level(PAB, COPS, 3, 1f, 6, 3, 2, 0, 0),
			Level(SAD, COPS, 4, 1f, 7, 3, 2, 0, 1),
			Level(PAB, COPS, 4, 1f, 8, 3, 2, 1, 1),
		};
	}

	public static LevelData[] Episode2() {
		return new LevelData[] {
			Level(SAD, GANGS, 5, 1.5f, 5, 1, 0, 0, 0),
			Level(PAB, GANGS, 5, 1.5f, 5, 2, 0, 0, 0),
			Level(SAD, GANGS, 6, 1.5f, 6, 2, 1, 0, 0),
			Level(PAB, GANGS, 6, 1.5f, 6, 2, 1, 0, 0),
			Level(SAD, GANGS, 7, 1.5f, 6, 3, 2, 0, 0),
			Level(PAB, GANGS, 0, 1.5f, 7, 3, 2, 0, 1),
			Level(SAD, GANGS, 0, 1.5f, 7, 3, 2, 1, 0),
			Level(PAB, GANGS, 1, 1.5f, 8, 3, 2, 1, 1),
			Level(SAD, GANGS, 1, 1.5f, 8, 4, 2, 1, 1),
			Level(PAB, GANGS, 2, 1.5f, 9, 4, 3, 1, 2),
		};
	}
}
