using UnityEngine;

/// <summary>
/// Has no behaviour of its own; it serves only as a component type.
/// </summary>
public class DummyTarget1 : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}
}
