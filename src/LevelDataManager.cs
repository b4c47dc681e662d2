using UnityEngine;

public class LevelDataManager : MonoBehaviour {
	private static LevelDataManager _instance;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

}
