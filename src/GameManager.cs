/*
 * Singleton that relays drag gestures and HUD button actions to the FPS input controller, and
 * tracks mission timing and shots fired. OnEnable and OnDisable subscribe and unsubscribe OnDrag
 * on the drag recognizer's gesture event. OnDrag scales each delta into dragX and dragY, which
 * GetDragAxis returns. OnBeginPressed activates the player's FPSController object, hands its
 * KillShotManager to the tutorial activator and stamps the start time that getMissionCompleteTime
 * later subtracts from the end time.
 */
using UnityEngine;

public class GameManager : SingeltonBase<GameManager> {

	public HudScript hudScript;

	public FPSInputController InputController;
	public DragRecognizer drag ; 
	public FPSController fpsController;

	private float missionStartTime = 0f;
	private float missionEndTime = 0f;
	private int bulletsFired = 0;
	
	public bool MovementTutorialOverride ; 
	
	private float dragX , dragY ;

	public bool  ResetGesture ;
	private float Speed = 0.5f ;
	
	void Start ()
	{
		SingeltonBase<TutorialActivator>.Instance.TutorialManager = hudScript.TutorialManager ;
		// The FPSController must sit on the same GameObject as InputController, because OnDrag and
		// HideGun read this field.
		fpsController = InputController.gameObject.GetComponent<FPSController> ();
	}

	// Update is called once per frame
	void Update () {
	}
	
	void OnEnable() {
		if (drag) drag.OnGesture += OnDrag;
	}
	
	void OnDisable() {
		if (drag)drag.OnGesture -= OnDrag;
	}	
	
	void OnDrag(DragGesture gesture) {
		
		
		// While the override is set, the gesture is dropped entirely and is not forwarded to
		// InputController either.
		if(MovementTutorialOverride)
			return;
		
		
		
		if(!ResetGesture)
		{
			// The field-of-view factor is clamp(fov*2, 45, 60)/60, which ranges from 0.75 to 1:
			// fov 20 gives 40, clamped to 45, giving 0.75; fov 40 gives 80, clamped to 60, giving
			// 1. Narrow zoom therefore slows the drag, but never below three quarters.
			dragX = gesture.DeltaMove.x * (Time.deltaTime * 2) * Speed * (Mathf.Clamp(fpsController.FPSCamera.fieldOfView*2,45,60)/60)  ;
			dragY = gesture.DeltaMove.y * (Time.deltaTime * 2) * Speed  * (Mathf.Clamp(fpsController.FPSCamera.fieldOfView*2,45,60)/60) ;
		}
		else
		{
			// After a reset, this gesture's delta is cleared and dragX/dragY keep their previous
			// values for this one frame.
			gesture.setDeltaMove() ; 
			ResetGesture= false ; 
		}
		InputController.OnDrag (gesture);
	}
	
	public void setAxisToZero()
	{
	}
	
	public Vector2 GetDragAxis()
	{
		return new Vector2 (dragX,dragY);
	}
	
	public void Shoot() {
		InputController.Shoot();
		bulletsFired++;
	}
	
	public void Zoom() {
		InputController.Zoom();
	}
	
	public void OnZoomUp()
	{
		InputController.onZoomUp();
	}
	
	public void OnZoomDown()
	{
		InputController.onZoomDown();
	}
	
	public void HideGun() {
		// Passes the opposite of Constants.isZoomed.
		fpsController.HideGun(!Constants.isZoomed);
	}
	
	public void setMissionEndTime() {
		missionEndTime = Time.time;
	}
	
	public float getMissionCompleteTime() {
		// Both stamps come from Time.time, which is scaled time, so periods of slow motion add
		// less to the total.
		float time = missionEndTime - missionStartTime;
		return time;
	}
	
	public int getBulletsFired() {
		return bulletsFired;
	}
	
	public void OnBeginPressed()
	{
		// The Start progression event is logged once, at the end of this method.
		fpsController.gameObject.SetActive(true) ;
		SingeltonBase<TutorialActivator>.Instance.killShotManager = fpsController.gameObject.GetComponent<KillShotManager> ();
		SingeltonBase<TutorialActivator>.Instance.TUtorialAim();
		missionStartTime = Time.time;
		
		SingeltonBase<TutorialActivator>.Instance.ActivateTutorialOnBegin ();

		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + Constants.Selected_Level+ ":Details:Start");

		SingeltonBase<GAManager>.Instance.LogProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Start, "CartoonEnv", "Start", "Mission" + Constants.Selected_Level, 0);

	}

}
