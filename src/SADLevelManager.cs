/*
 * Builds a shuffled spawn order of enemy type ids from a level's per-type counts and hands them
 * out one at a time.
 */
using Sniper3DClasses.Enemies;
using UnityEngine;

public class SADLevelManager
{

	private int currentLevel;
	private int totalEnemies;
	private int[] individualEnemyCount;
	private int[] enemySpawnId;	//enemy type id
	private int spawnIdCounter;	//represents the counter of the enemySpawnId
	
	private int TOTAL_ENEMIES_TYPE;
	private LevelData levelData;
	public SADLevelManager(LevelData pData)
	{
		levelData = pData;
		individualEnemyCount = levelData.enemyCount;
		totalEnemies = Methods.calculateSum(individualEnemyCount);
		TOTAL_ENEMIES_TYPE = levelData.enemyCount.Length;
		shuffleEnemyList();
	}
	
	public void shuffleEnemyList()
	{
		enemySpawnId = new int[totalEnemies];
		int j = 0;
		// Counts {2,1} give {0,0,1} before shuffling; the array length is the sum of the counts,
		// which the constructor computes.
		for(int i=0;i<TOTAL_ENEMIES_TYPE;i++)
		{
			for(int k=0;k<individualEnemyCount[i];k++)
			{
				enemySpawnId[j] = i;
				j++;
			}
		}
		Methods.Shuffle(enemySpawnId);
	}

	public int generateSADEnemyId()
	{
		// Once every id is used, this returns 404 on every call; generatePABEnemyId instead wraps
		// to the start and reuses the same order without reshuffling.
		if(spawnIdCounter == enemySpawnId.Length)
			return 404;		//SAD ended
		return enemySpawnId[spawnIdCounter++];
	}
	
	public int generatePABEnemyId()
	{
		if(spawnIdCounter == enemySpawnId.Length)
			spawnIdCounter = 0;
		return enemySpawnId[spawnIdCounter++];
	}
	
	public int getTotalEnemies()
	{
		return totalEnemies;
	}
	
	public int getCurrentLevel()
	{
		return currentLevel;
	}
	
	public EnemyDO getEnemyData(int id)
	{
		return levelData.enemyData[id];
	}
}
