// Replacement for the WSP_HighRezLaser laser effect: while firing, its beam object is shown and stretched from
// the laser to its current target.
using UnityEngine;

public class WSP_HighRezLaser : MonoBehaviour {
	public Transform CurrentTarget;
	/// <summary>The beam: shown while firing, its local z scale stretched to the target's distance.</summary>
	public GameObject beam;

	public void FireLaser() { beam.SetActive(true); }

	/// <summary>Lays the beam from the laser to the current target: centred between them, facing the target.</summary>
	public void UpdateLaserBeam() {
		Vector3 from = transform.position, to = CurrentTarget.position;
		beam.transform.position = (from + to) / 2f;
		beam.transform.LookAt(to);
		Vector3 s = beam.transform.localScale;
		beam.transform.localScale = new Vector3(s.x, s.y, Vector3.Distance(from, to));
	}

	public void StopLaserFire() { beam.SetActive(false); }
}
