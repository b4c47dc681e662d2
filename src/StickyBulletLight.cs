using UnityEngine;

/// <summary>
/// The blinking light of a sticky bullet stuck in an enemy (MouseLook); when its delay runs out it blows up.
/// </summary>
public class StickyBulletLight : MonoBehaviour
{
	public GameObject explosion;

	public void explode()
	{
		if (explosion)
			Destroy(Instantiate(explosion, transform.position, transform.rotation), 2f);
		Destroy(gameObject);
	}
}
