/*
 * Spawns waves of enemy soldiers for a survival mode. Start waits, polling once a second, until
 * Constants.BeginPressed is set, then launches SpawningRoutine, which runs until
 * Constants.isGameOver. Update raises the health and speed given to new enemies every TimeInterval
 * seconds, and SpawningRoutine reads those values when it creates each enemy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SurvivalSpawner : MonoBehaviour {
    public GameObject[] EnemyPrefabs;
    public Transform[] Targets;
    public Transform[] SpawnPoints;
	
	private float MinHealth = 15;
	private float MaxHealth = 200;
	private float CurrentHealth;		
	private float TimeInterval = 90;
	/// <summary>
	/// Advanced in Update from the first frame, including before spawning begins.
	/// </summary>
	private float Timer;
	
	private float MinSpeed = 4;
	private float MaxSpeed = 6;
	private float CurrentSpeed;
	
	private int TotalIntervals = 10;
	
	IEnumerator Start() {
		while(! Constants.BeginPressed) {
			yield return new WaitForSeconds(1);
		}
		
		CurrentSpeed = MinSpeed;
		CurrentHealth = MinHealth;
		StartCoroutine("SpawningRoutine");
		
	}
	
	private int counter = 0;
    void Update() {
		Timer += Time.deltaTime;
		
		if (Timer > TimeInterval) {
			Timer = 0;
			// Each step adds (200 - 15) / 10 = 18.5 health and (6 - 4) / 10 = 0.2 speed, so the
			// caps are reached after 10 intervals.
			CurrentHealth += (MaxHealth - MinHealth) / TotalIntervals;
			CurrentSpeed += (MaxSpeed - MinSpeed) / TotalIntervals;
			
			// The clamps keep both values at their maximum after the tenth step.
			CurrentHealth = Mathf.Clamp(CurrentHealth, MinHealth, MaxHealth);
			CurrentSpeed = Mathf.Clamp(CurrentSpeed, MinSpeed, MaxSpeed);
		}
    }
	
	IEnumerator SpawningRoutine() {
		while(! Constants.isGameOver) {
			
			// Integer division sets the wave size: counter 0 and 1 give 1 enemy, 2 and 3 give 2, 4
			// gives 3.
			for (int i = 0; i < 1 + (counter / 2); i++) {
				int enemyType = UnityEngine.Random.Range(0, EnemyPrefabs.Length);
				int target = UnityEngine.Random.Range(0, SpawnPoints.Length);
				
				// Cycles through SpawnPoints indices 0 to 3 by wave and adds a random offset of
				// −15 to +15 on x and z.
				GameObject enemy = Instantiate(EnemyPrefabs[enemyType], new Vector3(SpawnPoints[counter % 4].position.x + (UnityEngine.Random.Range(0f, 30f) - 15f), SpawnPoints[counter % 4].position.y, SpawnPoints[counter % 4].position.z + (UnityEngine.Random.Range(0f, 30f) - 15f)), Quaternion.identity) as GameObject;
				EnemySoldierScript soldier = enemy.GetComponent<EnemySoldierScript>();
				soldier.target = Targets [target].gameObject;
				// Only enemies created after a difficulty step get the raised values.
				soldier.MAX_HEALTH = CurrentHealth;
				soldier.GetComponent<UnityEngine.NavMeshAgent>().speed = CurrentSpeed;
				StartCoroutine(soldier.StartBehaviour());
			}
			
			/////////// Dont Change this line
			counter++;
			
			/////////// Conditions
			
			if (counter == 1) // Initial Delay 
				yield return new WaitForSeconds(15);
			
			else // Inter Wave Delay b/w Random Spawns
				yield return new WaitForSeconds(25);
			
			
			
			
		}
	}
}
