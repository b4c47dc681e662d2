/*
 * Handles a pooled projectile's life. Once fired, it returns itself to the pool after timeOut
 * seconds. On its first collision it spawns an impact effect, damages what it hit, and returns
 * early.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
	public bool isFiredByPlayed = false;
	public float damage = 1f;
	public float timeOut = 3f;
	public GameObject explosionParticle;
	public GameObject explosionParticle_Water;
	AudioSource _Audio;

	void Awake(){
		_Audio = GetComponent<AudioSource> ();
	}

	// Use this for initialization
	void Start ()
	{
	}

	void OnEnable ()
	{
	}

	/// <summary>
	/// Starts the self-destruct timer. If the bullet hits something first, KillObject cancels this
	/// pending call.
	/// </summary>
	void Fired ()
	{
		// After a few seconds, the bullet will self destroy
		Invoke ("KillObject", timeOut);

	}

	void OnCollisionEnter (Collision target)
	{
		// Only the first contact is used, both for the effect's position and for its orientation.
		ContactPoint contact = target.contacts [0];

		// Stores the ContactPoint normal and rotation
		var hitRotation = Quaternion.FromToRotation (Vector3.up, contact.normal);
		// A hit on the collider named Water00 uses the water effect only when one is assigned; any
		// other hit uses the default effect.
		if(target.collider.name.Equals("Water00") && explosionParticle_Water!=null){
			// Unity calls Awake only once per object, so a reused pooled effect gets Awake sent to
			// it again here.
			PoolingSystem.Instance.InstantiateAPS (explosionParticle_Water.name, contact.point, hitRotation).SendMessage("Awake");
		} else {
			PoolingSystem.Instance.InstantiateAPS (explosionParticle.name, contact.point, hitRotation).SendMessage("Awake");	
		}

		// A player takes damage through PlayerScript; any other object is damaged only if it has a
		// HealthController.
		if (target.gameObject.CompareTag ("Player")) {
			
			target.gameObject.GetComponent<PlayerScript> ().DamageHealth (damage);
		}else{
			HealthController health = target.gameObject.GetComponent<HealthController>();
			if (health != null)
				health.DamageHealth(damage);
		}
		KillObject ();
	}
		
	void KillObject ()
	{
		ParticleEmitter particleEmitter = gameObject.GetComponentInChildren<ParticleEmitter>();
		if (particleEmitter != null)
		{
			particleEmitter.emit = false;
		}
		
		ParticleAnimator particleAnimator = gameObject.GetComponentInChildren<ParticleAnimator>();
		if (particleAnimator != null)
		{
			particleAnimator.autodestruct = true;
		}
		// Cancelling the timer stops a pending timeout from returning this object to the pool
		// again after it has been reused.
		CancelInvoke("KillObject");
		PoolingSystem.DestroyAPS(gameObject);
	}
}
