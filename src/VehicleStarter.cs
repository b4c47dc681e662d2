using UnityEngine;
using System.Collections;
using UnityStandardAssets.Vehicles.Car;

public class VehicleStarter : MonoBehaviour {

    /// <summary>
    /// Refer a Vehicle Which is to be move on its waypoint targets when Chasing car move through Trigger
    /// </summary>
    [Tooltip("Refer a Vehicle Which is to be move on its waypoint targets when Chasing car move through Trigger")]
    public CarAIControl _VehicleToStart;
    public GameObject EnemyToActivate;

    /// <summary>
    /// delay To Start the Car 
    /// </summary>
    [Tooltip("delay To Start the Car")]
    public float _timeToStart;
	// Use this for initialization
	void Start () {	
     
	}
	
	// Update is called once per frame
	void Update () {	
	}

    /// <summary>
    /// Unity allows OnTriggerEnter to be a coroutine, which lets the start be delayed.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Vehicle"))
        {
            // The collider goes off before the wait, so a second vehicle cannot start another
            // countdown. Each trigger starts its car only once.
            GetComponent<Collider>().enabled = false;

            // _timeToStart is in seconds.
            yield return new WaitForSeconds(_timeToStart);
            _VehicleToStart.isCarOn = true;
            EnemyToActivate.SetActive(true);
        }
    }
}
