/*
 * Plays a slowed, cinematic finishing shot on the last remaining enemy. playKillShot raycasts
 * along the FPS camera; if the hit collider is tagged "enemy" and LMC.g_enemyUnitsRemaining is 1,
 * it freezes that enemy, hides the HUD and tutorials, disables both player cameras and starts
 * killShot. killShot slows time, tweens killShotBullet from the current gun's emit point to the
 * hit point, then restores time, fires the gun, applies 1000 damage and starts followBody, which
 * turns the kill-shot camera toward the body. WillEnemyDie and isEnemyInAim reuse the same raycast
 * and hit field.
 */
using UnityEngine;
using System.Collections;

public class KillShotManager : MonoBehaviour {
	
	public GameObject killShotBullet ;
	
	public GameObject bulletModel ;
	public Animation killShotCamera ; 
	
	public Camera GunViewCam ; 
	public Camera PlayerCam;
	
	
	public GameObject [] EmitPoints ; 
	
	RaycastHit hit;
	
	Animator enemyAnim ; 
	
	public AudioSource BulletHitSound ;
	
	int index = 0  ;
	
	/// <summary>
	/// Only the entry at index 2 is played in this class.
	/// </summary>
	string[] KillShotAnimations = {  "KillshotCamera"
									,"KillshotCamera2"
									, "ZoomedKillshotCamera"
									, "KillshotCamera 1" 
									, "KillshotCamera 2" } ; 
	
	GameObject enemy ; 
	
	int ExpectedDamage ; 
	DummyScript dummy ;
	
	void Start () {
		
		index = GetComponent<GunHanddle> ().GunIndex ; 
		
	}
	
	// Update is called once per frame
	void Update () {
		Debug.DrawRay (GetComponent<FPSController> ().FPSCamera.transform.position, GetComponent<FPSController> ().FPSCamera.transform.forward * 1000,Color.green);
	}
	
	public void playKillShot()
	{
		index = GetComponent<GunHanddle> ().GunIndex ; 
		
		// The unbraced if statements are nested, so the block runs only when the ray hits, one
		// enemy remains and the collider is tagged "enemy".
		if (Physics.Raycast (GetComponent<FPSController> ().FPSCamera.transform.position,GetComponent<FPSController> ().FPSCamera.transform.forward, out hit) == true)
		if(LMC.g_enemyUnitsRemaining==1)
		if (hit.collider.tag.Equals ("enemy")) {

			SingeltonBase<TutorialActivator>.Instance.stopSlowMoEnemyRunning ();

			// GetComponentInParent searches the collider's object and then its ancestors.
			hit.collider.gameObject.GetComponentInParent<NavMeshAgent>().enabled = false ;
			
			var prisoner = hit.collider.GetComponentInParent<PrisonerBehaviour>();
			
			if (prisoner) 
				enemyAnim = prisoner.animator;

			if (enemyAnim == null)
				enemyAnim = hit.collider.GetComponentInParent<Animator>();
			
			
			enemyAnim.speed = 0f ;

			enemy = hit.collider.GetComponentInParent<PrisonerBehaviour>().gameObject ; 
			
			SingeltonBase<GameManager>.Instance.hudScript.hudItems.SetActive(false);
			SingeltonBase<GameManager>.Instance.hudScript.gameItems.SetActive(false);
			
			SingeltonBase<TutorialActivator>.Instance.TutorialManager.DisableAll() ; 
			
			killShotBullet.SetActive(true) ; 
			
			GunViewCam.enabled = false ;
			PlayerCam.enabled = false ;
			
			StartCoroutine(killShot(hit));
			
		}
	}
	
	public bool WillEnemyDie()
	{
		bool value = false;
		
		if (Physics.Raycast (GetComponent<FPSController> ().FPSCamera.transform.position, GetComponent<FPSController> ().FPSCamera.transform.forward, out hit) == true)
			if(LMC.g_enemyUnitsRemaining==1)
			if (hit.collider.tag.Equals ("enemy")) {

		
			// Applies the same three conditions as playKillShot, then asks EnemyScript whether the
			// expected damage from the player's FPSmain position would kill the enemy.
			ExpectedDamage = hit.collider.GetComponentInParent<AS_BulletHiter>().GetExpectedDamage(hit,this.GetComponent<FPSController>().FPSmain.transform.position);
			value = hit.collider.GetComponentInParent<EnemyScript>().WillDie(ExpectedDamage);
		}
		
		if(value)
		{
			return true ; 
		}
		
		return false ; 
	}
	
	
	IEnumerator killShot(RaycastHit hit)
	{
		if(FindObjectOfType<Sniper3DGameplayTutorialManager>())
		{
			FindObjectOfType<Sniper3DGameplayTutorialManager>().gameObject.SetActive(false);
		}
		
		SingeltonBase<GameManager>.Instance.drag.enabled = false ;
		
		// Cleared again by killShotAnimFinish when a tween completes.
		Constants.KillShotActive = true ;
		
		if (SoundManager.GetInstance ()) {

			SoundManager.GetInstance().StopSound (SoundManager.Sound.BG_MUSIC2) ;
			SoundManager.GetInstance().StopSound (SoundManager.Sound.WAR_AMBIENCE) ;
			SoundManager.GetInstance().Play(SoundManager.Sound.FireSound) ;

				}

		// EmitPoints needs one entry per gun index.
		killShotBullet.transform.position = EmitPoints [this.GetComponent<GunHanddle> ().GunIndex].transform.position; 

		
		Constants.DontPause = true;
		Time.timeScale = 0.2f;


		// WaitForSeconds counts scaled time, so 0.02 at a timeScale of 0.2 is about 0.1 real
		// seconds.
		yield return new WaitForSeconds(0.02f);
		
		var  targetPosition = new Vector3 (hit.point.x, hit.point.y + 0.1f, hit.point.z);
		
		var origPosition    = killShotBullet.transform.position;
		
		killShotBullet.SetActive(true);
		
		
		killShotCamera.Play (KillShotAnimations[2]) ; 
		
		Transform fireburst = killShotBullet.transform.FindChild("Fire Burst");
		// After reparenting, the burst keeps its world position and no longer follows the bullet.
		fireburst.parent = killShotBullet.transform.parent;

		
		// useEstimatedTime lets the tween advance on estimated real time, so the slowed timeScale
		// does not stall it.
		LeanTween.move (killShotBullet, targetPosition, 3).setEase (LeanTweenType.easeInQuad).setOnComplete (killShotAnimFinish).useEstimatedTime = true; 
		
		yield return new WaitForSeconds(0.002f);


		float MagnitudeDistBullet = Vector3.Distance (killShotBullet.transform.position, targetPosition)/3;

		// Time is nearly stopped until the bullet is within 0.1 units; the tween is started again
		// toward the target, with a 4-second duration, only once the running one has ended.
		while (Vector3.Distance (killShotBullet.transform.position, targetPosition) > 0.1f) {
			if (!LeanTween.isTweening (killShotBullet)) {
				LeanTween.cancel (killShotBullet);
				LeanTween.move (killShotBullet, targetPosition, 4).setEase (LeanTweenType.easeInQuad).setOnComplete (killShotAnimFinish).useEstimatedTime = true; 
			}
			
			Time.timeScale = 0.01f;
			// At a timeScale of 0.01, this wait lasts about one real second per loop pass.
			yield return new WaitForSeconds(0.01f);
		}
		
		if(BulletHitSound)
		BulletHitSound.Play();
		
		LeanTween.cancel (killShotBullet);
		

	
		Time.timeScale = 1;
		
		
		yield return new WaitForSeconds(0.1f);
		// With the timeScale restored, each 0.1 wait is about 0.1 real seconds.
		GetComponent<GunHanddle>().CurrentGun.Shoot();
		QualitySettings.shadowDistance = 6f ; 

		
		
		yield return new WaitForSeconds(0.1f);


		if (SoundManager.GetInstance ())
						SoundManager.GetInstance ().Play (SoundManager.Sound.COMPLETE);
		
		// 1000 damage with a zero direction finishes the enemy.
		enemy.GetComponent<EnemyScript>().setDamage(1000,Vector3.zero);

		enemyAnim.speed = 1f ;
		bulletModel.SetActive (false) ; 
		
		Time.timeScale = 1f;
		
		Constants.DontPause = false;
		
		yield return new WaitForSeconds(0.1f);

		enemyAnim.speed = 1f ;

		StartCoroutine ("followBody") ;		
	}

	/// <summary>
	/// Disables the tutorial manager only on the zoom-and-shoot or slow-motion tutorial level, and
	/// only while that tutorial is not yet completed.
	/// </summary>
	private void disableTutorialsForKillShot ()
	{
		if(Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
		{
			FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
		}
		
		if(Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
		{
			FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
		}
	}

	void killShotAnimFinish ()
	{	
		Constants.KillShotActive = false;
	}
	
	public bool isEnemyInAim() {		
		
		// Unlike the other raycasts, this one skips the enemy-count check; on a hit it stores the
		// collider's transform in Constants.TransForBlood.
		if (Physics.Raycast (GetComponent<FPSController> ().FPSCamera.transform.position, GetComponent<FPSController> ().FPSCamera.transform.forward, out hit) == true) {
			if (hit.collider.tag.Equals ("enemy")) {		
				Constants.TransForBlood = hit.collider.transform;				
				return true;
			}
		}
		return false;
	}
	
	IEnumerator followBody(){
		
		dummy = GetComponentInChildren<DummyScript>();
		
		// Moves the dummy up one level in the hierarchy, so it stops moving with its former
		// parent.
		dummy.transform.parent = dummy.transform.parent.parent;
		
		yield return new WaitForSeconds(1);
		if(enemy && enemy.GetComponentInChildren<DummyScript>()){
			dummy.transform.LookAt(enemy.GetComponentInChildren<DummyScript>().transform.position);
			Vector3 LastPosition = enemy.GetComponentInChildren<DummyScript>().transform.position;
			// The loop ends as soon as the camera is within 3 degrees of the dummy's facing or
			// within 1 unit of the body; each frame it rotates by a Lerp fraction of deltaTime*2.
			while(Quaternion.Angle(killShotCamera.transform.rotation , dummy.transform.rotation) > 3 
				      &&   Vector3.Distance(killShotCamera.transform.position , LastPosition) > 1){
				dummy.transform.LookAt(enemy.GetComponentInChildren<DummyScript>().transform.position);
				killShotCamera.transform.rotation = Quaternion.Lerp(killShotCamera.transform.rotation, dummy.transform.rotation ,Time.deltaTime * 2f);
				yield return new WaitForEndOfFrame();
			}
		}
		yield return new WaitForSeconds(0.5f);
	}
	

}
