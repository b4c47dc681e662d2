/*
 * Runs a limited slow-motion meter shown by BreatherBar. StartSloMo works only while SloMo is
 * true; it clears the flag, drops timeScale to 0.1 and puts the gun animator on unscaled time.
 * After gameplay tutorial 3, it also drains the meter through ConsumeSloMo, which calls StopSloMo
 * when empty. StopSloMo restores normal time and starts RefillSloMo, which sets SloMo true again
 * once full.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ; 


public class SlowMotionManager : MonoBehaviour {

	public Image BreatherBar ; 
	private Animator _SniperAnimator;
	public float SloMoScale = 1;
	private float SloMoTime = 15;
	private float SloMoRefillTime = 10;
	private bool SloMo = true;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	
	}
	
	public void StartSloMo()
	{
		if (_SniperAnimator == null) {						
			// The animator is looked up on the first call only; StopSloMo relies on it being set
			// by this call.
			_SniperAnimator = GameManager.Instance.fpsController.GetComponent<GunHanddle>().CurrentGun.GetComponent<Animator>() ;
		}
		_SniperAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
		if (SloMo) 
		{
			BlockSloMo();
			Time.timeScale = 0.1f;
			// SloMoScale offsets the slow timeScale: deltaTime adds up to about 0.1 per real
			// second, so with the ×15 factor the meter drains 1.5 per real second and the 15 units
			// last about 10 real seconds.
			SloMoScale = 15;

			if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
				StartCoroutine ("ConsumeSloMo");
			else {
				
				if (SoundManager.GetInstance ()) {
					SoundManager.GetInstance ().SlowMo.pitch = 0.3f ;
					SoundManager.GetInstance ().Play (SoundManager.Sound.SLOWMO);
				}
				
				// Before the tutorial is done, the meter neither drains nor ends slow motion here;
				// Invoke's delay runs on scaled time.
				Invoke ("PauseSloMoSound", 2f);
			}
			
		}
	}
	
	private void PauseSloMoSound ()
	{

		if (SoundManager.GetInstance ()) {
						SoundManager.GetInstance ().StopSound (SoundManager.Sound.SLOWMO);
				}
	}
	
	IEnumerator ConsumeSloMo()
	{
		if (SoundManager.GetInstance ()) {
						SoundManager.GetInstance ().Play (SoundManager.Sound.SLOWMO);
				}
		float i = SloMoTime;
		while (i>0) 
		{

			if (SoundManager.GetInstance ()) {
				// At 1.5 meter units per real second, pitch rises by about 0.0375 per real second.
				SoundManager.GetInstance ().SlowMo.pitch += (Time.deltaTime * SloMoScale) / 40;
			}

			i -= Time.deltaTime * SloMoScale;

			BreatherBar.fillAmount = i/SloMoTime;
			yield return new WaitForEndOfFrame();
		}
		
		StopSloMo();
		yield break;
	}
	
	IEnumerator RefillSloMo()
	{
		float i = 0;
		// After StopSloMo, SloMoScale and timeScale are both 1, so the refill takes about 10
		// seconds.
		while (i<SloMoRefillTime) {
			i += Time.deltaTime * SloMoScale;
			BreatherBar.fillAmount = i/SloMoRefillTime;
			yield return new WaitForEndOfFrame();
		}
		
		AllowSloMo();
		yield break;
	}
	
	public void StopSloMo()
	{
		_SniperAnimator.updateMode = AnimatorUpdateMode.Normal;
		Time.timeScale = 1;
		SloMoScale = 1;
		StartCoroutine("RefillSloMo");
	}
	
	public void BlockSloMo()
	{
		SloMo = false;
	}
	
	public void AllowSloMo()
	{
		SloMo = true;
	}
	
}
