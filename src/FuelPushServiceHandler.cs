/*
 * Connects app pause and resume to an Android Java plugin through JNI, and the object persists
 * across scenes. On start and on every resume it asks the plugin to stop its service. On pause, if
 * notifications are enabled and the energy manager is initialized, it passes the energy refill
 * delay in milliseconds to the plugin's appExit.
 */
using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour {

	public static AndroidJavaObject fuelPushServiceApi;

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
		AndroidJNI.AttachCurrentThread ();
		// Resume is routed through whichever object carries the FuelServiceManager tag, so that
		// tag must exist in the scene.
		GameObject.FindGameObjectWithTag ("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppResume ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void AppExit(int timeToNotify) {
		// A delay of zero or less is sent as -2000 instead.
		if(timeToNotify<=0) {
			timeToNotify = -2000;
		}
		
		int healthSeconds = (int)HealthManager.RemainingSeconds;
		if(healthSeconds<=0) {
			healthSeconds = -2;
		}
		int dailyTimer = (int)Constants.DailyTimer;
		if(dailyTimer<=0) {
			dailyTimer = -2;
		}
		int weeklyTimer = (int)Constants.WeeklyTimer;
		if(weeklyTimer<=0) {
			weeklyTimer = -2;
		}
		int monthlyTimer = (int)Constants.MonthlyTimer;
		if(monthlyTimer<=0) {
			monthlyTimer = -2;
		}
		
		  using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			 	AndroidJavaClass SDKClass = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				SDKClass.CallStatic("appExit", new object[6]{timeToNotify, 86400, -100, -100, -100, -100});
			   	Debug.Log ("Timetonotify is "+timeToNotify);
			   	}
		 }
	}

	public void AppResume() {
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
			 	AndroidJavaClass SDKClass = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				SDKClass.CallStatic("StopService");
			 }
		 }
	}

	void OnApplicationPause(bool pauseStatus) {
		
		if(pauseStatus)
		{
			if(PreferenceManager.getNotificationStatus() && EnergyManager.isInitalized()) {
				// Converts seconds to milliseconds, so 90.5 seconds remaining becomes 90500.
				AppExit((int)(EnergyManager.RemainingSeconds*1000));
			}
		}
		else
		{	print("OnApplicationResume");
			AppResume ();
		}
	}
}
