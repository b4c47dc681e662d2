/*
 * Keeps this object across scene loads and, except in Amazon builds, starts Tapstream in Start
 * with a default config.
 */
using UnityEngine;

public class TapStreamManager : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	void Start () 
	{
		if(!Constants.isAmazonBuild){
			Tapstream.Config config = new Tapstream.Config ();
			Tapstream.Create("YOUR_TAPSTREAM_ACCOUNT", "YOUR_TAPSTREAM_SDK_SECRET", config);
		}
	}
}
