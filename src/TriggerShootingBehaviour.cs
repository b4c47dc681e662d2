using UnityEngine;

public class TriggerShootingBehaviour : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}

	void OnTriggerEnter (Collider other)
	{
				PrisonerBehaviour _pb = other.GetComponent<PrisonerBehaviour> ();
				// Only prisoners that can shoot switch to shoot mode, panic, and alert the
				// MouseLook.
				if (_pb && _pb.canShoot) {
						_pb.ShootMode = true; 
						_pb.Panic ();
						FindObjectOfType<MouseLook> ().TriggerPanic ();
				}
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
