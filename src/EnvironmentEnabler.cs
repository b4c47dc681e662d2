using UnityEngine;

/// <summary>
/// Turns on both assigned environment objects at Start; both must be assigned in the Inspector, or
/// Start throws.
/// </summary>
public class EnvironmentEnabler : MonoBehaviour {
	public GameObject Env;
	public GameObject Env1;
	// Use this for initialization
	void Start () {
		Env.SetActive(true);
		Env1.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
