/*
 * Plans a level's wave: counts of four unlocked enemy types become one shuffled array of type ids,
 * and per-type and boss health are derived from the level. Setup must run in constructor order,
 * since the array is sized from the counts and the health step reads the boss flag.
 */
using UnityEngine;

public class AsLevelManager {
	const int MINIMUM_ENEMIES = 15;
	const int MAXIMUM_ENEMIES = 150;
	const int TOTAL_ENEMIES_TYPE = 4;
	public const int BOSS_SHOW_LEVEL = 5;
	const float BOSS_BASE_HEALTH = 1500;
	const float BOSS_HEALTH_STEP = 450;

	bool isBossLvl;
	float currentBossHealth;
	int currentLevel;
	int totalEnemies;
	int[] enemySpawnId;
	int spawnIdCounter;

	// enemy data
	float[] baseHealthArray = new float[]{24, 28, 32, 34, 30, 32, 34};
	float[] healthOffsetArray = new float[]{0, 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f};
	int[] unitUnlockLevelArray = new int[]{1, 3, 5, 7, 9, 12, 15};
	int[] unitStartingCountArray = new int[] { 3, 1 ,1, 1, 1, 1, 1};
	int[] unitIncrementCountArray = new int[] { 3, 4 ,6, 7, 8, 8, 10};
	float[] currentHealthArray;
	int[] individualEnemyCount = new int[TOTAL_ENEMIES_TYPE];

	public AsLevelManager(int pLevel) {
		currentLevel = pLevel;
		calculateStrategy();
		shuffleEnemyList();
		calculateHealth();
	}

	public AsLevelManager() {
		currentLevel = PreferenceManager.getLevelNumber();
		calculateStrategy();
		shuffleEnemyList();
		calculateHealth();
		Debug.Log("Counter : "+spawnIdCounter);
		Debug.Log("spawnid array length : "+enemySpawnId.Length);
		// Only this constructor publishes the total to Constants.
		Constants.totalEnemies = totalEnemies;
	}

	public void shuffleEnemyList() {
		enemySpawnId = new int[totalEnemies];
		int counter = 0;
		for(int i=0;i<TOTAL_ENEMIES_TYPE;i++) {
			for(int j=0;j<individualEnemyCount[i];j++) {
				enemySpawnId[counter] = i;
				counter++;
			}
		}
		enemySpawnId.Shuffle();
	}

	public int generateEnemyId() {
		// Returns -1 once every id has been handed out, and returns it on the first call when the
		// level has no enemies.
		if(spawnIdCounter==enemySpawnId.Length) {
			return -1;
		}
		return enemySpawnId[spawnIdCounter++];
	}

	public bool isLastEnemy() {
		return spawnIdCounter == enemySpawnId.Length;
	}

	public int getTotalEnemies() {
		return totalEnemies;
	}

	public float getEnemyHealth(int id) {
		// Level 1 gets a flat 24 for any id instead of the table value.
		if(currentLevel==1) return 24;
		return currentHealthArray[id];
	}

	public int getEnemyCount(int id) {
		int unitCount = individualEnemyCount[id];
		if(unitCount==0) {
			return -1;
		}
		return unitCount;
	}

	void calculateStrategy() {
		for(int i=0;i<TOTAL_ENEMIES_TYPE;i++) {
			if(isEnemyUnlocked(i)) {
				// This is integer division, so level 7, type 1 gives 1 + 7/4 = 2. Only the first
				// four entries of each seven-entry table are read.
				individualEnemyCount[i] = unitStartingCountArray[i] + (currentLevel/unitIncrementCountArray[i]);
				totalEnemies += individualEnemyCount[i];
			}
		}
		// Every fifth level is a boss level.
		if(currentLevel%BOSS_SHOW_LEVEL==0) {
			isBossLvl = true;
		}
	}

	void calculateHealth() {
		currentHealthArray = new float[TOTAL_ENEMIES_TYPE];
		for(int i=0;i<currentHealthArray.Length;i++) {
			// The int difference is divided as a float, so level 7, type 0 gives 2 * (24 + 6/24 +
			// 0) = 48.5.
			currentHealthArray[i] = 2 * (baseHealthArray[i] + ((currentLevel - unitUnlockLevelArray[i])/baseHealthArray[i]) + healthOffsetArray[i]);
		}
		if(isBossLvl) {
			// Level 10 gives 1500 + 2 * 450 = 2400.
			currentBossHealth = BOSS_BASE_HEALTH + ((currentLevel/BOSS_SHOW_LEVEL) * BOSS_HEALTH_STEP);
		}
	}

	bool isEnemyUnlocked(int enemyId) {
		return currentLevel >= unitUnlockLevelArray[enemyId]; 
	}

	public bool IsBossLevel() {
		return isBossLvl;
	}

	public int calculateStagebonus(float healthPercent) {
		int points = 2;
		// The bonus ranges from 2 to 8: 2 as a base, plus 2 at 70% health or more, plus 4 on a
		// boss level.
		if(healthPercent>=70) points+=2;
		if(IsBossLevel()) points+=4;
		return points;
	}

	public int calculateStageCompletionCash() {
		float randomValue = Methods.getRandomNumber(500,700)/1000f;
		// A draw of 600 becomes 0.6, truncates to 6 and doubles to 12. A boss level then adds its
		// truncated boss health.
		int cashToAward = (int)(randomValue*10f)*2;
		if(IsBossLevel()) {
			cashToAward+=(int)getBossHealth();
		}

		return cashToAward;
	}

	public float getBossHealth() {
		return currentBossHealth;
	}

	public int getCurrentLevel() {
		return currentLevel;
	}
}
