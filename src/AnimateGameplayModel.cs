/*
 * Drives a model's Animator "State" integer. Start picks idle (0) or walk (1), and after
 * startAnimTime seconds AimAnimation switches to aim (2) or back to idle. FadeInOut starts the
 * camera's CameraFade and later hides both the model and the camera.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class AnimateGameplayModel : MonoBehaviour
{

	public enum StartupEnumType {IDLE,WALK}
	public StartupEnumType startingAnim;
	public float startAnimTime = 4;
	public Camera cam;
	public bool Aim = true;
	public float disableTime = 4f;
	// Use this for initialization
	void Start () 
	{
		if(startingAnim == StartupEnumType.IDLE)
		{
            GetComponent<Animator>().SetInteger("State",0);
		}
		else if(startingAnim == StartupEnumType.WALK)
		{
            GetComponent<Animator>().SetInteger("State",1);
		}
		Invoke("AimAnimation",startAnimTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void AimAnimation()
	{
		if(Aim)
		{
            GetComponent<Animator>().SetInteger("State", 2);
		}
		else
		{
            GetComponent<Animator>().SetInteger("State", 0);
		}
	}
	public void FadeInOut()
	{
		cam.GetComponent<CameraFade>().Fade();
		// Invoke finds the method by its name, so renaming DisableSelf breaks this call.
		Invoke("DisableSelf",disableTime);
	}
	public void DisableSelf()
	{
		gameObject.SetActive(false);
		cam.gameObject.SetActive(false);
	}
}
