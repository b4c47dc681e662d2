/*
 * Drives the first-run menu tutorial, one hint at a time. Each Force step hides all six hint
 * objects through DisableAll, activates its own hint and pulses a button with a looping LeanTween
 * scale. ForceLevelStart stops the level button's pulse and restores its scale before pulsing the
 * start button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sniper3DMenuTutorialManager : MonoBehaviour
{
	public Transform PlayButton;
	public Transform LevelStart;
	public Transform GunShop;
	public Transform WeaponSwipe;
	public Transform WeaponBuy;
	public Transform WeaponSelect;

	public Transform LevelButton;
	public Transform StartButton;
		
	void Start()
	{
		// Runs only until the menu tutorial flag is stored; MainMenu stores it when Play is tapped.
		if(Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial() == false)
		{
			ForcePlayButton();
		}
	}

	void Update()
	{
	}

	public void ForcePlayButton()
	{
		DisableAll();
		PlayButton.gameObject.SetActive(true);
		// Pulses toward 1.3 times size and back, half a second each way, until ForceLevelStart
		// cancels it.
		LeanTween.scale(LevelButton.gameObject, Vector2.one * 1.3f, .5f).setLoopPingPong();
		Constants.EventTutorialString = "Welcome";
		Constants.LogGAEvent(Constants.EventTutorialString);
	}

	public void ForceLevelStart()
	{
		DisableAll();
		LevelStart.gameObject.SetActive(true);
		LeanTween.cancel(LevelButton.gameObject);
		LevelButton.localScale = Vector3.one;
		LeanTween.scale(StartButton.gameObject, Vector2.one * 1.3f, .5f).setLoopPingPong();
	}

	public void ForceWeaponSwipe()
	{
		// Started by name, so StopCoroutine with the same string can end it before the hint
		// appears.
		StartCoroutine("PlayDelayedAnimation");
	}

	IEnumerator PlayDelayedAnimation()
	{
		yield return new WaitForSeconds(2f);
		WeaponSwipe.gameObject.SetActive(true);
		// Stored only after the delay, so deactivating this object within the two seconds leaves
		// the store flag unset.
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorial(true);
	}

	public void DisableAll()
	{
		// LevelButton and StartButton are left out here; the Force steps start and stop their
		// pulses.
		PlayButton.gameObject.SetActive(false);
		LevelStart.gameObject.SetActive(false);
		GunShop.gameObject.SetActive(false);
		WeaponSwipe.gameObject.SetActive(false);
		WeaponBuy.gameObject.SetActive(false);
		WeaponSelect.gameObject.SetActive(false);
	}
}
