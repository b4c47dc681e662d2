/*
 * Once play has begun and the EnemyScript's health reaches zero or below, deactivates every
 * BlinkingLight object under bomb, a single time.
 */
using UnityEngine;

public class DisableBombIfPersonDead : MonoBehaviour
{
	EnemyScript es;
	public GameObject bomb;
	BlinkingLight[] bombLights;
	bool executedonce;
	// Use this for initialization
	void Start ()
	{
		es = GetComponent<EnemyScript>();	
		bombLights = bomb.GetComponentsInChildren<BlinkingLight>();
	}

	// Update is called once per frame
	void Update ()
	{
		if(!Constants.BeginPressed)return;
		if(es.currentHealth <=0 && !executedonce)
		{
			executedonce = true;
			// Fetched again so lights added under bomb after Start are included.
			bombLights = bomb.GetComponentsInChildren<BlinkingLight>();
			foreach(BlinkingLight torch in bombLights)
			{
				torch.gameObject.SetActive(false);
			}
		
		}
	}
}
