/*
 * Slows the first vehicle that enters this trigger, then activates the listed prisoners one second
 * apart, panicking those not flagged otherwise. Once are_thiefs_loaded_on_car is set, Update
 * restores the saved top speed and switches this object off. StartCarChase restores the speed on
 * demand.
 */
using System.Collections;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine;

public class TheifCarChaseStart : MonoBehaviour 
{

    public bool are_thiefs_loaded_on_car = false;
    public PrisonerBehaviour[] EnemiesToBeActivated;

    ////////////////////VALUES TO BE CHANGED/////////////
    private float original_speed;
    private CarController _vehicle;
    private float speedOfStoppage;
    private PrisonerBehaviour enemyP;

    public bool is_first_time=true;
    ///////////////////////////////////////////////////
	// Use this for initialization
	void Start () 
    {
	    

	}
	
	// Update is called once per frame
	void Update () 
    {
        if(are_thiefs_loaded_on_car)
        {
            // Needs _vehicle and original_speed, which only the trigger sets.
            _vehicle.MaxSpeed = original_speed;
            // Deactivating the object also stops the enemy coroutine if it is still running.
            gameObject.SetActive(false);
        }
	}

    public void StartCarChase()
    {
        _vehicle.MaxSpeed = original_speed;
    }

    /// <summary>
    /// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which lets the loop wait between
    /// enemies.
    /// </summary>
    public IEnumerator OnTriggerEnter(Collider other)
    {
        if (is_first_time)
        {
            if (other.gameObject.tag == "Vehicle")
            {
                // The flag and the disabled collider make this run once, for the first
                // Vehicle-tagged collider only.
                is_first_time = false;
                this.gameObject.GetComponent<Collider>().enabled = false;
                if (EnemiesToBeActivated != null)
                {
                    _vehicle = other.gameObject.GetComponentInParent<CarController>();
                    original_speed = _vehicle.MaxSpeed;
                    _vehicle.MaxSpeed = speedOfStoppage;
                    foreach (PrisonerBehaviour enemy in EnemiesToBeActivated)
                    {
                        enemy.enabled = true;
                        enemyP = enemy;
                        // Each enemy is enabled first and panicked one second later, so with three
                        // enemies the last one panics after three seconds.
                        yield return new WaitForSeconds(1f);
                        if (!enemyP.should_not_panic_if_activated)
                        {
                            enemyP.Panic();
                        }
                    }


                }
                else
                    Debug.Log("No enemies to encounter");
            }
        }
    }
}
