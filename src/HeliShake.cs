/*
 * Makes an object hover by ping-pong tweening its local position on all three axes with sine
 * easing. Once a kill shot is active or gameplay is over, it cancels all of the object's tweens.
 */
using UnityEngine;


public class HeliShake : MonoBehaviour {

	public float shakevalue;
	// Use this for initialization
	void Start () {
      // The Y cycle lasts a random 1.00 to 1.99 seconds, so shaking objects drift out of step; X
      // and Z swing by 1.5 and 1.2 times shakevalue over 2 seconds.
      LeanTween.moveLocalY(gameObject, transform.localPosition.y - shakevalue, UnityEngine.Random.Range(100,200)/100f).setLoopPingPong().setEase(LeanTweenType.easeInOutSine);
	 LeanTween.moveLocalX(gameObject, transform.localPosition.x - 1.5f * shakevalue, 2f).setLoopPingPong().setEase(LeanTweenType.easeInOutSine);
		 LeanTween.moveLocalZ(gameObject, transform.localPosition.z - 1.2f * shakevalue, 2f).setLoopPingPong().setEase(LeanTweenType.easeInOutSine);
	}
	
	// Update is called once per frame
	void Update () {
		if(Constants.KillShotActive || LMC.gameplayOver){
			LeanTween.cancel(gameObject);
		}
	}
}
