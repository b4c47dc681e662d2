// Replacement for the FPS kit's bullet: what a shot carries to the hitter it meets.
using UnityEngine;

public class AS_Bullet {

	public int Damage;
	// Where the shot was fired from.
	public Vector3 Origin;
}
