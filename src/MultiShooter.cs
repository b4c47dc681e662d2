using UnityEngine;

/// <summary>
/// An enemy's extra guns: each shot flashes every muzzle briefly.
/// </summary>
public class MultiShooter : MonoBehaviour
{
	public GameObject[] Muzzles = new GameObject[0];
	public float flashTime = 0.05f;

	public void ShootEffect()
	{
		foreach (GameObject muzzle in Muzzles)
			muzzle.SetActive(true);
		CancelInvoke("HideMuzzles");
		Invoke("HideMuzzles", flashTime);
	}

	void HideMuzzles()
	{
		foreach (GameObject muzzle in Muzzles)
			muzzle.SetActive(false);
	}
}
