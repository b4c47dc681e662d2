using UnityEngine;

public class EnvironmentPropsHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Props are hidden only on levels 4 and 12 and shown on every other level.
	/// </summary>
	public void disableProps()
	{
		if(Constants.Selected_Level==4 || Constants.Selected_Level==12)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
		}
	}

	public void enableProps()
	{
		gameObject.SetActive(true);
	}
}
