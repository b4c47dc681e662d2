// Replacement for the FPS kit's input controller: the player's drags, fire and zoom buttons, passed to the motor and the gun in hand.
using UnityEngine;

public class FPSInputController : MonoBehaviour {

	public void OnDrag (DragGesture gesture)
	{
		GetComponent<FPSmotor> ().Aim (gesture.DeltaMove);
	}

	// A shot the gun can fire that will kill the last enemy, a soldier neither civilian nor vehicle (as MouseLook's shot
	// has it), plays the kill cam (KillShotManager) instead, which fires the gun when its bullet gets there.
	public void Shoot ()
	{
		Gun gun = GetComponent<GunHanddle> ().CurrentGun;
		KillShotManager killShot = GetComponent<KillShotManager> ();
		if (gun.Active && gun.gunState == 0 && gun.AmmoIn > 0 && killShot && killShot.WillEnemyDie () && SoldierInSights ())
			killShot.playKillShot ();
		else
			gun.Shoot ();
	}

	bool SoldierInSights ()
	{
		Transform camera = GetComponent<FPSController> ().FPSCamera.transform;
		RaycastHit hit;
		EnemyScript enemy = Physics.Raycast (camera.position, camera.forward, out hit) ? hit.collider.GetComponentInParent<EnemyScript> () : null;
		return enemy && enemy.isSoldier && !enemy.isCivilian && !enemy.isVehical;
	}

	public void Zoom ()
	{
		Gun gun = GetComponent<GunHanddle> ().CurrentGun;
		gun.Zooming = !gun.Zooming;
	}

	// Up steps to a narrower field of view in the gun's zoom list, down to a wider one.
	public void onZoomUp ()
	{
		Gun gun = GetComponent<GunHanddle> ().CurrentGun;
		gun.IndexZoom = Mathf.Min (gun.IndexZoom + 1, gun.ZoomFOVLists.Length - 1);
	}

	public void onZoomDown ()
	{
		Gun gun = GetComponent<GunHanddle> ().CurrentGun;
		gun.IndexZoom = Mathf.Max (gun.IndexZoom - 1, 0);
	}
}
