// Replacement for the FPS kit's bullet hitter: on a hit object or its parents, it gives the bullet's damage to the
// game's damage receiver (EnemyScript) and scores a head shot as MouseLook's shot does.
using System;
using System.Linq;
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour {

	public AudioClip HitSound;
	static readonly Type[] SetDamage = { typeof (float), typeof (Vector3), typeof (bool) };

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

	// The kit is built before the game, so it reaches the game's receiver (EnemyScript) and counters (Constants) by
	// name, as the engine's messages do. The steps are MouseLook.OnTap's for a hit enemy.
	void Score (RaycastHit hit, Vector3 origin, int damage)
	{
		MonoBehaviour enemy = GetComponentsInParent<MonoBehaviour> ().FirstOrDefault (m => m.GetType ().GetMethod ("setDamage", SetDamage) != null);
		if (enemy == null)
			return;
		Type constants = Type.GetType ("Constants, Game");
		bool head = this is Hit_Head;
		enemy.SendMessage ("SetIsHeadShot", head);
		if (head) {
			constants.GetField ("HeadShots").SetValue (null, (int)constants.GetField ("HeadShots").GetValue (null) + 1);
			GameObject hud = GameObject.FindGameObjectWithTag ("Hud");
			if (hud)
				hud.SendMessage ("ShowHeadShot");
		}
		enemy.SendMessage ("setColoredExplosionPosition", hit.point);
		if ((bool)enemy.GetType ().GetField ("isCivilian").GetValue (enemy))
			constants.GetField ("IsKilledByPlayer").SetValue (null, true);
		enemy.GetType ().GetMethod ("setDamage", SetDamage).Invoke (enemy, new object[] { (float)damage, origin, false });
	}
}
