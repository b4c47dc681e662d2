/*
 * Runs a helicopter encounter. The first Vehicle-tagged collider to enter the trigger stops the
 * helicopter, and the listed enemies are activated one second apart. Start subscribes to each
 * enemy's death event, and killCounter counts down as deaths arrive. When the last listed enemy
 * dies, the helicopter may move again.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Vehicles.Aeroplane;

public class HeliToEnemyEncounter : MonoBehaviour {

	// Use this for initialization
	public PrisonerBehaviour[] EnemiesToBeActivated;
	AeroplaneAiControl _helicopter;
    int killCounter;
    public bool is_first_time = true;
    PrisonerBehaviour enemyP;
    IEnumerator Start()
    {
        // The subscriptions and the counter are set up only after this 0.2-second wait.
        yield return new WaitForSeconds(0.2f);
        killCounter = EnemiesToBeActivated.Length;
        foreach (PrisonerBehaviour enemy in EnemiesToBeActivated)
        {
            enemy.gameObject.GetComponent<EnemyScript>().OnEnemyDead += OnEncounterFinished;
        }
    }
	// Update is called once per frame
	void Update () {
	
	}


	public IEnumerator OnTriggerEnter(Collider other)
	{
        if (is_first_time && other.gameObject.tag == "Vehicle" )
		{
            is_first_time = false;
            // The flag is cleared and the collider disabled before any yield, so further entries
            // during the staggered activation cannot restart it.
            gameObject.GetComponent<Collider>().enabled = false;
			if ( EnemiesToBeActivated != null ){
				
				_helicopter = other.gameObject.GetComponentInParent<AeroplaneAiControl> ();
				_helicopter.StopHeli = true;
			
                foreach (PrisonerBehaviour enemy in EnemiesToBeActivated) {
                    // An enemy that is not a machine is enabled with its indicator, then panics
                    // one second later unless it is flagged not to. A machine with a LaserTurret
                    // parent has its turret started with no wait.
                    if (enemy.isMachine == false)
                    {
                        enemy.enabled = true;
                        enemy.GetComponent<EnemyIndicator>().enabled = true;
                        // enemyP keeps the most recently activated enemy, and startShootstate
                        // makes that enemy panic.
                        enemyP = enemy;
                        yield return new WaitForSeconds(1.0f);
                        if (!enemyP.should_not_panic_if_activated) {
                            enemyP.Panic();
                        }
                    }
					else if(enemy.GetComponentInParent<LaserTurret>())
					{
						enemy.GetComponentInParent<LaserTurret>().start = true;
					}
                   
                }
			}else{
				Debug.Log("No enemies to encounter");
			}
		}
	}

    public void startShootstate()
    {
        gameObject.GetComponent<Collider>().enabled = false;
        enemyP.Panic();
    }

    public void OnEncounterFinished(EnemyScript _enemy){
        _enemy.OnEnemyDead-=OnEncounterFinished;
        // With three enemies the counter goes 3 to 2 to 1, and the third death restores the
        // helicopter.
        if (killCounter > 1)
        {
            killCounter--;
        }
        else {
            RestoreOriginalSpeedOfVehicle();
        }
	}

	public void RestoreOriginalSpeedOfVehicle(){
		_helicopter.StopHeli = false;
}
}
