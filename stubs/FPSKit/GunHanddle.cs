// Replacement for the FPS kit's gun holder: the player's guns, of which the one at GunIndex is in hand.
using UnityEngine;

public class GunHanddle : MonoBehaviour {

	public Gun[] Guns;
	public int GunIndex;

	public Gun CurrentGun { get { return Guns [GunIndex]; } }

	void Start ()
	{
		TakeGun ();
	}

	// The next gun comes to hand, after the last the first.
	public void SwitchGun ()
	{
		GunIndex = (GunIndex + 1) % Guns.Length;
		TakeGun ();
	}

	void TakeGun ()
	{
		for (int i = 0; i < Guns.Length; i++) {
			Guns [i].Active = i == GunIndex;
			Guns [i].gameObject.SetActive (i == GunIndex);
		}
	}
}
