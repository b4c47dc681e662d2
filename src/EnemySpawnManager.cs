using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns the enemies of LMC.currentLevelData (object tagged SpawnManager): after the level's
/// start delay, one every spawnInterval seconds at a random spawn point, in the shuffled order of
/// SADLevelManager; EnemyPrefabs holds one prefab per enemy type id. OnLevelCompleted is raised
/// once every enemy of the level has been killed.
/// </summary>
public class EnemySpawnManager : MonoBehaviour
{
	public static event Action OnLevelCompleted;

	public GameObject[] EnemyPrefabs;
	public Transform[] SpawnPoints;
	public Transform ExitPoint;
	public float spawnInterval = 2f;

	int enemiesLeft;

	public void startSpawning()
	{
		SADLevelManager order = new SADLevelManager(LMC.currentLevelData);
		enemiesLeft = order.getTotalEnemies();
		LMC.g_enemyUnitsRemaining = enemiesLeft;
		StartCoroutine(Spawn(order));
	}

	IEnumerator Spawn(SADLevelManager order)
	{
		yield return new WaitForSeconds(LMC.currentLevelData.startDelay);
		for (int id = order.generateSADEnemyId(); id != 404; id = order.generateSADEnemyId())
		{
			Transform point = SpawnPoints[UnityEngine.Random.Range(0, SpawnPoints.Length)];
			EnemyScript enemy = ((GameObject)Instantiate(EnemyPrefabs[id], point.position, point.rotation)).GetComponent<EnemyScript>();
			enemy.OnEnemyDead += enemyKilled;
			LMC.totalEnemyUnitsInScene++;
			enemy.onSpawn(order.getEnemyData(id), ExitPoint);
			yield return new WaitForSeconds(spawnInterval);
		}
	}

	void enemyKilled(EnemyScript enemy)
	{
		enemy.OnEnemyDead -= enemyKilled;
		enemiesLeft--;
		if (enemiesLeft == 0 && OnLevelCompleted != null)
			OnLevelCompleted();
	}
}
