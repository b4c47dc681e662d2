using UnityEngine;

/// <summary>
/// Makes the shot effects from the prefabs the scene gives it: blood splats, the sparks of robot
/// enemies and spent shells. MouseLook instantiates bulletExplode and bulletHit itself.
/// </summary>
public class PoolHandler : MonoBehaviour {
	public static PoolHandler Instance { get; private set; }

	public BloodSplatScript splat;
	public GameObject electricEffect, shell, bulletExplode, bulletHit;

	void Awake() {
		Instance = this;
	}

	/// <summary>
	/// A splat at pos, for the caller to parent, activate and play.
	/// </summary>
	public BloodSplatScript CreateSplat(Vector3 pos) {
		return Instantiate(splat, pos, Quaternion.identity);
	}

	public GameObject CreateElectricEffect(Vector3 pos) {
		return Instantiate(electricEffect, pos, Quaternion.identity);
	}

	/// <summary>
	/// A splat at pos that plays at once and goes back after its recycleTime.
	/// </summary>
	public void showSplat(Vector3 pos) {
		BloodSplatScript s = CreateSplat(pos);
		s.gameObject.SetActive(true);
		s.playSplat();
	}

	public void spawnShell(Vector3 pos) {
		Instantiate(shell, pos, shell.transform.rotation);
	}
}
