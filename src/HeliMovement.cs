/*
 * Moves a helicopter, or a boat, using coroutines. Start records the initial point and polls every
 * 0.1 seconds until Constants.BeginPressed is set. Only if the gameplay tutorial is done and
 * shouldComeFlying is set does it fly in: forward at the start height, then turning to EndPoint's
 * facing and descending, then sending child prisoners to the ride. HeliFlyBack and moveBoat are
 * called externally, such as by ExitBehavior.
 */
using UnityEngine;
using System.Collections;

public class HeliMovement : MonoBehaviour {

	
	public Transform initialPoint;
	
	 /// <summary>
	 /// Assigned only when initialPoint is set, otherwise it stays at the origin, which every
	 /// flight leg then uses.
	 /// </summary>
	 Vector3 StartPoint;
	public Transform EndPoint;
	

	int index;
	Quaternion targetRotation;
	
	 	 public float Speed = 50f;
	/// <summary>
	/// Each leg ends once the distance to its target is at most this many units. rotThreshold is
	/// the allowed yaw gap in degrees.
	/// </summary>
	float Threshold = 5f;
	float rotThreshold = 1f;

	public bool flyback = true;

	
	
	public PrisonerBehaviour[] PrisonerScript;

	public bool shouldComeFlying;
	
	// Use this for initialization
	IEnumerator Start () {
		if(initialPoint)
		{
		StartPoint = initialPoint.position;
		}
		
		while(!Constants.BeginPressed)
		{
			yield return new WaitForSeconds(0.1f);
		}
		
		if(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() && shouldComeFlying)
		{
		StartCoroutine("HeliFlight");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator HeliFlight(){
		Vector3 EndPosition = new Vector3(EndPoint.position.x, StartPoint.y, EndPoint.position.z);
		///heli floatin	
		while (Vector3.Distance(EndPosition,this.transform.position) > Threshold)
		{
			this.transform.Translate(this.transform.forward * Speed * Time.deltaTime);
			
			yield return null;
		}
		///rotation and heli falls
		EndPosition = new Vector3(EndPoint.position.x, EndPoint.position.y , EndPoint.position.z);
		targetRotation = Quaternion.LookRotation(EndPoint.forward);
		while (Vector3.Distance(EndPosition,this.transform.position) > Threshold)
		{
			Quaternion angles = this.transform.rotation;
			Vector3 Vangs = angles.eulerAngles;

			// Descent waits until the yaw is within rotThreshold of EndPoint's facing. Until then
			// each frame only rotates, at a rate of 0.5*deltaTime.
			if(Constants.AngleDiff(Vangs.y,targetRotation.eulerAngles.y) > rotThreshold)
			{
			this.transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 0.5f);
			}
			else
			{
				this.transform.Translate(-1 * this.transform.up * Speed/2 * Time.deltaTime);
			}
			
			yield return null;
		}
		 // Prisoners are collected from the children only on arrival, so any added during the
		 // flight are included.
		 PrisonerScript = GetComponentsInChildren<PrisonerBehaviour>();
		foreach(PrisonerBehaviour pb in PrisonerScript)
		{
			pb.GoTowardsRide();
		}
		yield return new WaitForSeconds(5);
	}	
	
	
	public void HeliFlyBack()
	{
		StartCoroutine("FlyBack");
	}


	IEnumerator FlyBack(){
		
		// After a 3-second pause, the first loop rises while turning toward StartPoint until
		// within Threshold of the point above EndPoint at the start height. The second loop then
		// moves along negative forward until within Threshold of StartPoint.
		yield return new WaitForSeconds(3);
		Vector3 EndPosition = new Vector3(EndPoint.position.x, StartPoint.y , EndPoint.position.z);
		///for rotating chopper
		targetRotation = Quaternion.LookRotation(StartPoint - EndPosition);
		Debug.Log("Rising" +  Vector3.Distance(EndPosition,this.transform.position));
		///for rising heli
		while (Vector3.Distance(EndPosition,this.transform.position) > Threshold)
		{
			this.transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 2);
			Debug.Log(Vector3.Distance(EndPosition,this.transform.position));
			this.transform.Translate(this.transform.up * Speed/2 * Time.deltaTime);
			yield return null;
		}
		///for comming towards iniitial
		EndPosition = new Vector3(StartPoint.x, StartPoint.y, StartPoint.z);
		while (Vector3.Distance(EndPosition,this.transform.position) > Threshold)
		{
			Debug.Log(Vector3.Distance(EndPosition,this.transform.position));
			this.transform.Translate(-1 * this.transform.forward * Speed/2 * Time.deltaTime);
			yield return null;
		}
		

	}	
	
	public void moveBoat()
	{
		StartCoroutine("moveBoatForward");
	}
	/// <summary>
	/// Has no exit condition. It keeps moving every frame until the coroutine is stopped or the
	/// object is disabled.
	/// </summary>
	IEnumerator moveBoatForward(){
			yield return new WaitForSeconds(3);
			this.transform.Translate(this.transform.forward * Speed/2 * Time.deltaTime);
		while(true){
				this.transform.Translate(this.transform.forward * Speed/2 * Time.deltaTime);
				yield return null;
		}
	}
}
