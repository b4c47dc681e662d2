using UnityEngine;

public class HealthController : MonoBehaviour {

	// Use this for initialization
	Animator anim;
	float Health = 100;
	void Start () {
		anim = GetComponentInChildren<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DamageHealth(float damage)
	{
		Health -= damage;
        Debug.Log(Health);
        // At zero or below, sets Animator State 41 and disables the SphereCollider; health is not
        // clamped.
        if (Health <= 0) {
            anim.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATH);
			GetComponent<SphereCollider>().enabled = false;
		}
	}
}
