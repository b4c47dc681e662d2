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

	// The gun the game shows instead (a squad member's: MouseLook.updateGunAndSquadMember) comes to hand.
	void Update ()
	{
		int shown = System.Array.FindIndex (Guns, g => g.gameObject.activeSelf);
		if (shown >= 0 && shown != GunIndex) {
			GunIndex = shown;
			TakeGun ();
		}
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
