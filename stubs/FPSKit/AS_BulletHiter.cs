// Replacement for the FPS kit's bullet hitter: on a hit object or its parents, it gives the bullet's damage to the
// game's damage receiver (EnemyScript) and scores a head shot as MouseLook's shot does, or a training target's hit to
// FiringRangeDummy.
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour {

	public AudioClip HitSound;

	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		Score (hit, bullet.Origin, Damage (bullet.Damage));
	}

	// The damage the gun in hand would deal here.
	public int GetExpectedDamage (RaycastHit hit, Vector3 origin)
	{
		return Damage (FindObjectOfType<GunHanddle> ().CurrentGun.Damage);
	}

	public void AddAudio (Vector3 point)
	{
		if (HitSound)
			AudioSource.PlayClipAtPoint (HitSound, point);
	}

	// A head shot deals double, as in MouseLook.
	int Damage (int damage)
	{
		return this is Hit_Head ? damage * 2 : damage;
	}

	// The steps are MouseLook.OnTap's for a hit enemy.
	void Score (RaycastHit hit, Vector3 origin, int damage)
	{
		EnemyScript enemy = GetComponentInParent<EnemyScript> ();
		if (enemy == null) {
			// A training target takes the hit by the tag of the part hit (its head is tagged DummyHead).
			FiringRangeDummy dummy = GetComponentInParent<FiringRangeDummy> ();
			if (dummy)
				dummy.OnHit (hit.collider.tag);
			return;
		}
		bool head = this is Hit_Head;
		enemy.SetIsHeadShot (head);
		if (head) {
			Constants.HeadShots++;
			GameObject hud = GameObject.FindGameObjectWithTag ("Hud");
			if (hud)
				hud.SendMessage ("ShowHeadShot");
		}
		enemy.setColoredExplosionPosition (hit.point);
		if (enemy.isCivilian)
			Constants.IsKilledByPlayer = true;
		enemy.setDamage (damage, origin, false);
	}
}
