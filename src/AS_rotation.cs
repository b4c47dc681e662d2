using UnityEngine;

public class AS_rotation : MonoBehaviour {
    public Vector3 Speed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Speed is in degrees per frame, so the spin rate follows the frame rate.
        transform.Rotate(Speed);
	}
}
