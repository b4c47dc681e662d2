/*
 * Counts SudoEnemy-tagged objects entering this trigger. Each one is hidden, and the next prisoner
 * in EnemiesToload is shown and panicked. The arrival matching the array length starts the thief
 * car and the police chase.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class TheifLoaderOnCar : MonoBehaviour 
{
    public GameObject[] EnemiesToload;

    public CarAIControl TheifCar;
    public TheifCarChaseStart policeCar;
    public float speedOfCar;

    private int count = 1;

	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag=="SudoEnemy")
        {
            // With three entries, the third arrival starts the chase and disables this trigger,
            // yet the last prisoner is still shown below.
            if(count==EnemiesToload.Length)
            {
                TheifCar.isCarOn = true;
                policeCar.StartCarChase();
                this.gameObject.SetActive(false);
            }

            other.gameObject.SetActive(false);
            EnemiesToload[count-1].SetActive(true);
            EnemiesToload[count - 1].GetComponent<PrisonerBehaviour>().Panic();
            count++;
        }
    }
}
