/*
 * Drives the in-mission HUD. Awake fills in the mission texts, and Start resets the shared static
 * Constants flags, starts the music, requests ads and hides squad buttons that aren't owned.
 * Button handlers pass shooting and zooming to the GameManager singleton. Game over arrives
 * through two static events, level completion through lvlComplete, and both show the shared result
 * panel after a delay while updating the SmartDiscountManager counters that decide offers. Pause
 * mutes every active AudioSource, keeping its volume so that resume or exit can restore it.
 */
using UnityEngine;
using UnityEngine.UI;
using Sniper3DClasses.Enemies;
using System;
using System.Collections;
using System.Collections.Generic;

public class HudScript : MonoBehaviour
{
	private SquadSwitcher _squadSwitcher;

	[HideInInspector]
	public bool zoomActionCompleted = true;
	/// <summary>
	/// Starts with an empty delegate so Shoot can raise it with no null check even when nothing has
	/// subscribed.
	/// </summary>
	public static event Action     PlayerFire     = delegate {  };
	
	private bool isZoom = true;
	/// <summary>
	/// When false, OnSloMoPressed does nothing; BlockSloMo and AllowSloMo switch it.
	/// </summary>
	private bool SloMo  = true;

	/// <summary>
	/// Indexed by squad slot: Start hides button i when PreferenceManager.getSquad(i) is false.
	/// </summary>
	public RectTransform[] _squadButtons;
	public RectTransform[] _squadIcons;
	public GameObject      _disabledButton;

	private int zoomTimes      = 1;
	public void RecoilScope ()
	{
		// Scales the scope up to 1.3 over 0.1 s and back over 0.1 s; estimated time makes the
		// tween run on real time, so a reduced Time.timeScale does not stretch it.
		LeanTween.scale(zoomScope, Vector3.one * 1.3f, 0.1f).setUseEstimatedTime(true).setOnComplete(() => { LeanTween.scale(zoomScope, Vector3.one, 0.1f).setUseEstimatedTime(true); });
	}

	void OnEnable()
	{
		// Both game-over sources lead to the same handler; OnDisable removes them so the static
		// events don't keep calling a disabled HUD.
		PlayerScript.OnGameOver += gameOver;
		ExitBehavior.OnGameOver += gameOver;
	}
	
	void OnDisable()
	{
		PlayerScript.OnGameOver -= gameOver;
		ExitBehavior.OnGameOver -= gameOver;
		// The instance is checked because the sound manager may not exist when the HUD is
		// disabled.
		if (SoundManager.GetInstance() != null)
			SoundManager.GetInstance().StopAllSounds();
	}

	// Hud variables
	public PlayerScript          player;
	public GameObject            beginScreen;
	
	
	public Sniper3DGameplayTutorialManager TutorialManager;
	
	public GameObject hoverModeItems;
	public GameObject ShootModeItems;
	
	public GameObject headShot;
	public GameObject CivilianWarning;
	
	
	public Image hitSprite;
	public Text  missionTitle, Objective, Target, Intel, WinMsg, FailMsg;
	public Image TargetImage;
	/// <summary>
	/// Indexed by Constants.TargetImageType in Awake, so it needs an entry for every type value a
	/// mission uses.
	/// </summary>
	public Sprite[] ZombieSprites;
	public Text  txtCash, txtCoin, txtLvl, txtEnemyCount, txtEscapeCount;
	public Image HealthBar;
	
	public LevelWinFail levelFailComplete;
	public Text              failReasonText;
	public Text              successText;
	public GameObject        hudItems;
	public GameObject        gameItems;
	public GameObject        zoomButton;
	public GameObject        aim;
	public GameObject        TutorialPanel;
	public GameObject        pausePanel;
	public GameObject        zoomScope;
	public GameObject        ZoomSlider;
	public Image             enemiesKilledBar;
	public Transform         MissionDetailsDialog;
	public TextMesh          SoundText   = null;
	public SlowMotionManager slowMotionManager;


	private GameplaySpecialOfferUIHandler specialOfferHandler;

	/// <summary>
	/// Makes the fail counters update once per HUD, even though both game-over events can each
	/// schedule gameOverFunctionality.
	/// </summary>
	private bool          gameovercalled;
	/// <summary>
	/// Parallel arrays filled by onPause: ActualVolumes[i] holds the volume sounds[i] had before
	/// muting; onPauseNo expects onPause to have filled them.
	/// </summary>
	private AudioSource[] sounds;
	private float[]       ActualVolumes;
	
	public void setStickyUpSprite()
	{
		stickyButton.GetComponent<tk2dSprite>().SetSprite(14);
	}
	
	public void setStickyPressedSprite()
	{
		stickyButton.GetComponent<tk2dSprite>().SetSprite(19);
	}
	
	public void OnSloMoPressed()
	{
		if (SloMo)
		{
			// On the slow-mo tutorial level, before tutorial 3 is done, this marks the tutorial
			// step, puts time back at normal speed before slow motion starts, logs e.g.
			// "Mission5:Tutorial:SlowTime" and prompts the zoom again.
			if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
			{
				FindObjectOfType<Sniper3DGameplayTutorialManager>().TutorialIsSlowMoPressed = true;
				Time.timeScale                                                              = 1f;
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":Tutorial:SlowTime");
				FindObjectOfType<Sniper3DGameplayTutorialManager>().ReInforceZoom();
			}

			// Slow motion starts whether or not the tutorial branch ran.
			slowMotionManager.StartSloMo();
			if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
				FindObjectOfType<Sniper3DGameplayTutorialManager>().slowMo();
		}
	}
	
	public void BlockSloMo()
	{
		SloMo = false;
	}
	
	public void AllowSloMo()
	{
		SloMo = true;
	}
	
	public void ShowMissionDetailDialog(bool show)
	{
		MissionDetailsDialog.gameObject.SetActive(show);
	}
	
	public int getCurrentLevel()
	{
		return Constants.Selected_Level;
	}
	
	MouseLook mouseLook;
	
	public AudioClip typeSound;
	
	
	void Awake()
	{
		// Levels 1 to 3 keep the texts set in the scene; later levels take the mission texts from
		// Constants.
		if (Constants.Selected_Level > 3)
		{
			missionTitle.text = Constants.MissionTitle;
			Objective.text    = Constants.Objective;
			// The objective shows in full for 0.1 s, is cleared by TextTyper, and is typed out
			// again after a further 1.3 s.
			StartCoroutine(TextTyper(Constants.Objective, Objective, 0.1f));
			// Target and Intel are optional; the other texts here must be assigned.
			if (Target)
				Target.text = Constants.Target;
			if (Intel)
				Intel.text = Constants.Intel;
			TargetImage.sprite = ZombieSprites[Constants.TargetImageType];
			WinMsg.text        = Constants.WinMessage;
			FailMsg.text       = Constants.FailMessage;
		}

	}
	
	/// <summary>
	/// Adds one character every timeOfTyping seconds, playing typeSound at the world origin each
	/// time; with "Kill" and 0.1 s the text finishes 0.4 s after typing starts. Pressing Begin
	/// stops the loop and leaves the partial text.
	/// </summary>
	IEnumerator TextTyper(string _sourceText, Text destination, float timeOfTyping)
	{
		yield return new WaitForSeconds(0.1f);
		destination.text = string.Empty;
		
		yield return new WaitForSeconds(1.3f);
		
		for (int i = 0; i < _sourceText.Length && !Constants.BeginPressed; i++)
		{
			destination.text += _sourceText[i];
			if (typeSound != null)
				AudioSource.PlayClipAtPoint(typeSound, Vector3.zero);
			yield return new WaitForSeconds(timeOfTyping);
		}
	}
	
	public GameObject stickyButton;
	
	/// <summary>
	/// Runs as a coroutine: everything before WaitForEndOfFrame happens on the first frame, the
	/// rest at the end of that frame.
	/// </summary>
	IEnumerator Start()
	{
		Invoke("GetScoreFromLeaderBoard", 1);
		if (SoundManager.GetInstance() != null)
		{
			SoundManager.GetInstance().StopSound(SoundManager.Sound.MENU_BG);
			SoundManager.GetInstance().Play(SoundManager.Sound.BG_MUSIC2);
			SoundManager.GetInstance().Play(SoundManager.Sound.WAR_AMBIENCE);
		}
		
		// Constants fields are static and survive scene loads, so the per-mission flags are reset
		// here.
		Constants.isZoomed      = false;
		Constants.KillShotActive = false;
		
		Constants.MenuFromPause  = false;
		Constants.LevelFail      = false;
		yield return new WaitForEndOfFrame();
		PreferenceManager.NumberOfTimesGameIsPlayed++;
		
		Debug.Log("Mopub load request to admanager");
		// The ad handler singleton may be absent, so it is checked before the ad requests.
		if(SingeltonBase<NORRELIATapdaqHandler>.Instance)
		{
			SingeltonBase<NORRELIATapdaqHandler>.Instance.LoadAd(Constants.Selected_Level);
			SingeltonBase<NORRELIATapdaqHandler>.Instance.RequestLevelEndAd(Constants.Selected_Level);
		}
		Invoke("setCurrentSceneValue", 4);
		
		SetSoundText();
		
		Constants.IsFirstBulletFired = false;
		
		mouseLook = FindObjectOfType<MouseLook>();
		
		// For example, level 7 logs "Mission7:Details".
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission"+ Constants.Selected_Level.ToString() + ":Details");
		
		for (int i = 0; i < _squadButtons.Length; i++)
		{
			if (!PreferenceManager.getSquad(i))
			{
				_squadButtons[i].gameObject.SetActive(false);
			}
		}

		specialOfferHandler = FindObjectOfType<GameplaySpecialOfferUIHandler>();
		// The special offer is refreshed at start only on boss levels with SelectedBossLevel above
		// 1.
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss && SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel>1)
		{
			specialOfferHandler.UpdateSpecialOfferUI();
		}

		if (FindObjectOfType<EnvironmentPropsHandler>())
		{
			FindObjectOfType<EnvironmentPropsHandler>().disableProps();
		}
		
		yield break;
	}
	
	void GetScoreFromLeaderBoard()
	{
		SingeltonBase<LeaderBoardManager>.Instance.GetPlayerScore();
	}
	
	/// <summary>
	/// Slides the sticky button to position 0 on level 4 once the squad change tutorial is done, or
	/// on the slow-mo tutorial level once tutorial 3 is done.
	/// </summary>
	void enableStickyButton()
	{
		if (Constants.Selected_Level - 1 == 3 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
		{
			AnimateTweenUsingPositionArray aniTweenPA = stickyButton.GetComponent<AnimateTweenUsingPositionArray>();
			aniTweenPA.MoveToPostion(0, false, 0.1f);	
		}

		if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
		{
			AnimateTweenUsingPositionArray aniTweenPA = stickyButton.GetComponent<AnimateTweenUsingPositionArray>();
			aniTweenPA.MoveToPostion(0, false, 0.1f);
		}
	}
	
	void setCurrentSceneValue()
	{
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
	}
	
	public void updateHUD()
	{
		UpdateEnemyCountAndBar();
		updateHealthBar();
	}

	public void ShowCivilianWarning(bool show)
	{
		CivilianWarning.SetActive(show);
	}
	
	public void OnPausePressed()
	{
		Methods.pauseGame();
	}
	
	public void OnResumePressed()
	{
		Methods.resumeGame();
	}
	
	public void OnScopeViewActive()
	{
		aim.SetActive(false);
		zoomScope.SetActive(true);		
		SingeltonBase<GameManager>.Instance.HideGun();
		zoomActionCompleted = true;
	}
	
	public void ToggleZoom()
	{
		// Zooming in delays the scope; zooming out switches back to the aim at once and reopens
		// the Zoom gate immediately.
		if (!Constants.isZoomed)
		{
			SingeltonBase<TutorialActivator>.Instance.ActivateTutorialOnZoom();
			if (SoundManager.GetInstance())
				SoundManager.GetInstance().Play(SoundManager.Sound.ZOOMON);
			Constants.isZoomed = true;
			
			// Invoke counts scaled time, so multiplying by timeScale gives about 0.4 real seconds;
			// at timeScale 0.5 the delay is 0.2 scaled seconds, or 0.4 real.
			Invoke("OnScopeViewActive", (0.4f * Time.timeScale));
		}
		else
		{
			SingeltonBase<TutorialActivator>.Instance.ActivateTutorialOnZoom();
			if (SoundManager.GetInstance())
				SoundManager.GetInstance().Play(SoundManager.Sound.ZOOMOFF);
			aim.SetActive(true);
			zoomScope.SetActive(false);
			Constants.isZoomed = false;

			SingeltonBase<GameManager>.Instance.HideGun();
			zoomActionCompleted = true;
		}
	}
	
	void ToggleZoom2()
	{
		isZoom = !isZoom;
	}
	
	void UpdateEnemyCountAndBar()
	{
		if (enemiesKilledBar == null)
			return;
		
		float enemyBarCount = 0;
		// Example: 3 kills of 12 shows "3/12" and fills a quarter of the bar; the cast avoids
		// integer division, which would give 0.
		int   totalEnemies  = FindObjectOfType<Sniper3DEnemyHandler>().totalEnemies;
		int   levelKP       = Constants.getLevelKP();
		txtEnemyCount.text = levelKP + "/" + totalEnemies;
		
		enemyBarCount = (float) levelKP / totalEnemies;
		
		// Totals above 1000 count as endless, so the text shows "/Infinity" and the bar stays
		// empty.
		if (totalEnemies > 1000)
		{
			enemyBarCount       = 0;
			txtEnemyCount.text = levelKP + "/Infinity";
		}

		enemiesKilledBar.fillAmount = enemyBarCount;
	}
	
	public void updateHealthBar()
	{
		HealthBar.fillAmount = player.getHealth() / player.MaxHealth;
	}

	/// <summary>
	/// Waits 1 s so the result panel opens after the moment of failure.
	/// </summary>
	private void gameOver()
	{
		Invoke("gameOverFunctionality", 1.0f);
	}

	void showGameoverAfterDelay2()
	{
		Invoke("gameOverFunctionality", 1.0f);
	}
	
	void gameOverFunctionality()
	{
		Constants.isGameOver  = true;
		Constants.LevelFail   = true;
		// The panel work repeats on each call; only the discount counters are guarded.
		hudItems.SetActive(false);
		aim.SetActive(false);
		levelFailComplete.gameObject.SetActive(true);
		
		if (!gameovercalled)
		{
			// Boss failures and other failures are counted separately.
			if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
			{
				SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes += 1;
			}
			else
			{
				SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes += 1;
			}

				// The normal fail count is checked first: a second normal failure refreshes the
				// offer and resets that count. Otherwise, any boss failure shows the try-gun offer
				// when ShouldShowTryGunScreen is 1; if not, it refreshes the offer and resets the
				// boss count.
				if (SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes >= 2)
				{
					specialOfferHandler.UpdateSpecialOfferUI();
					SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes = 0;
				}
				else if (SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes >= 1)
				{
					if (SingeltonBase<SmartDiscountManager>.Instance.ShouldShowTryGunScreen == 1)
					{
						specialOfferHandler.ShowTryGunOffer();
					}
					else
					{
						specialOfferHandler.UpdateSpecialOfferUI();
						SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes = 0;
					}
				}

			gameovercalled = true;
		}
		
		SoundManager.INSTANCE.StopSound(SoundManager.Sound.PANIC);
	}
	
	void InvokePause()
	{
		Methods.pauseGame();
	}
	
	public void SetFailReasonText(string failReason)
	{
		if (failReasonText)
			failReasonText.text = failReason;
	}
	
	public void lvlComplete()
	{
		Invoke("lvlCompleteFunctionality", 2.0f);
	}
	
	public void ShowLevelCompleteFailScreen()
	{
		Invoke("lvlCompleteFunctionality", 2.0f);
	}
	
	/// <summary>
	/// Uses the same panel as failure, but sets isGameOver to false instead of true.
	/// </summary>
	void lvlCompleteFunctionality()
	{
		Constants.isGameOver = false;
		
		hudItems.SetActive(false);
		aim.SetActive(false);
		
		levelFailComplete.gameObject.SetActive(true);
		
		if (SoundManager.INSTANCE)
			SoundManager.INSTANCE.StopSound(SoundManager.Sound.PANIC);
		
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
		{
			// The counter cycles 0, 1, 2: a third completion goes from 2 to 3, which is above 2,
			// so it resets to 0.
			SingeltonBase<SmartDiscountManager>.Instance.NormalMissionCompleteTimes++;
			if (SingeltonBase<SmartDiscountManager>.Instance.NormalMissionCompleteTimes > 2)
			{
				SingeltonBase<SmartDiscountManager>.Instance.NormalMissionCompleteTimes = 0;
			}
		}
		else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless)
		{
			// The endless counter cycles 0, 1 in the same way.
			SingeltonBase<SmartDiscountManager>.Instance.EndlessMissionCompleteTimes++;
			if (SingeltonBase<SmartDiscountManager>.Instance.EndlessMissionCompleteTimes > 1)
			{
				SingeltonBase<SmartDiscountManager>.Instance.EndlessMissionCompleteTimes = 0;
			}
		}

		
		// After a completed level, the try-gun screen and offer flags move from 1 to 2.
		if (SingeltonBase<SmartDiscountManager>.Instance.ShouldShowTryGunScreen == 1)
		{
			SingeltonBase<SmartDiscountManager>.Instance.ShouldShowTryGunScreen = 2;
		}

		if (SingeltonBase<SmartDiscountManager>.Instance.TryGunOfferActive == 1)
		{
			SingeltonBase<SmartDiscountManager>.Instance.TryGunOfferActive = 2;
			// The running offer's gun id is stored before the discount is recalculated.
			SingeltonBase<SmartDiscountManager>.Instance.GunShownInTryOffer = SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId;
			SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();
		}
	}
	
	public void disableLvlComplete()
	{
		levelFailComplete.gameObject.SetActive(false);
		aim.SetActive(true);
	}
	
	public void ShowHeadShot()
	{
		headShot.SetActive(true);
		
		// The duration is multiplied by timeScale so the pop lasts about 0.5 real seconds in slow
		// motion; at timeScale 0.2 it runs 0.1 scaled seconds.
		LeanTween.scale(headShot, new Vector2(1.2f, 1.2f), 0.5f * Time.timeScale).setOnComplete(onHeadTextShowComplete);
	}
	
	void onHeadTextShowComplete()
	{
		LeanTween.scale(headShot, new Vector2(1.0f, 1.0f), 0.4f);
		// The label hides at once while the tween starts shrinking it back to 1.
		headShot.SetActive(false);
	}

	public void onPause()
	{

		aim.SetActive(false);
		Methods.pauseGame();
		hudItems.SetActive(false);
		
		// The tutorial manager is hidden while paused; onPauseNo shows it again.
		Sniper3DGameplayTutorialManager activeGameplayTutorialManager = FindObjectOfType<Sniper3DGameplayTutorialManager>();
		if (activeGameplayTutorialManager)
			activeGameplayTutorialManager.gameObject.SetActive(false);
		
		pausePanel.SetActive(true);
		sounds        = FindObjectsOfType<AudioSource>();
		ActualVolumes = new float[sounds.Length];
		// Each volume is saved before it is zeroed, so resume can restore the exact level.
		for (int i = 0; i < sounds.Length; i++)
		{
			ActualVolumes[i] = sounds[i].volume;
			sounds[i].volume = 0;
		}
	}

	public void OnSound()
	{
		bool soundOn = PreferenceManager.getSoundStatus();
		// Flips the stored preference, then labels the new state.
		PreferenceManager.setSoundStatus(!soundOn);
		soundOn = !soundOn;
		if (SoundText)
		{
			if (soundOn)
				SoundText.text = "Sound/On";
			else
				SoundText.text = "Sound/Off";
		}
	}

	void SetSoundText()
	{
		bool soundOn = PreferenceManager.getSoundStatus();
		if (SoundText)
		{
			if (soundOn)
				SoundText.text = "Sound/On";
			else
				SoundText.text = "Sound/Off";
		}
	}
	
	private void ShowAdd()
	{
		Debug.Log("Mopub show request to admanager");
		SingeltonBase<NORRELIATapdaqHandler>.Instance.ShowAd();
	}

	public void onPauseYes()
	{
		if (sounds != null && sounds.Length > 0)
		{
			// Volumes are restored before leaving; destroyed sources are skipped.
			for (int i = 0; i < sounds.Length; i++)
			{
				if (sounds[i] != null)
					sounds[i].volume = ActualVolumes[i];
			}
		}
		
		Constants.MenuFromPause = true;
		ShowAdd();
		
		Constants.isComingFromGameplay = true;
		
		// Marks the promo weapon as played the first time a shown promo is left this way.
		if (Constants.shouldShowPromoWeapon && !Constants.hasPlayedWithPromo)
		{
			Constants.hasPlayedWithPromo = true;
		}

		// Time must run again before the loading scene, as pause changed the time state; slow motion ends with the mission.
		Methods.resumeGame();
		Time.timeScale = 1;
		SwitchScreenScript.Target = "Menu";
		// Loading the level is not immediate, so the menu items still load in this frame.
		Application.LoadLevel("LoadingScene");
		
		SingeltonBase<MainMenu>.Instance.LoadMenuItems();
	}
	
	public void onPauseNo()
	{
		// The aim comes back only if the player isn't zoomed, because while zoomed the scope stays
		// up instead.
		if (!zoomScope.activeSelf)
			aim.SetActive(true);
		Methods.resumeGame();
		hudItems.SetActive(true);
		Sniper3DGameplayTutorialManager activeGameplayTutorialManager = FindObjectOfType<Sniper3DGameplayTutorialManager>();
		if (activeGameplayTutorialManager)
			activeGameplayTutorialManager.gameObject.SetActive(true);

		
		pausePanel.SetActive(false);
		
		for (int i = 0; i < sounds.Length; i++)
		{
			if (sounds[i] != null)
				sounds[i].volume = ActualVolumes[i];
		}
	}

	public void Shoot()
	{
		SingeltonBase<GameManager>.Instance.Shoot();
		// Subscribers hear about the shot after GameManager has handled it, and before the
		// tutorial is told.
		PlayerFire();
		
		SingeltonBase<TutorialActivator>.Instance.onShootButton();
	}

	public void Zoom()
	{
		if (zoomActionCompleted)
		{
			zoomActionCompleted = false;
			ToggleZoom();
			SingeltonBase<GameManager>.Instance.Zoom();
		}
	}
	
	public void OnZoomUp()
	{
		SingeltonBase<GameManager>.Instance.OnZoomUp();
	}
	
	public void OnZoomDown()
	{
		SingeltonBase<GameManager>.Instance.OnZoomDown();
	}
	
	public void OnBeginPressed()
	{
		beginScreen.SetActive(false);
		hudItems.SetActive(true);
		gameItems.SetActive(true);
		updateHUD();
		// BeginPressed also stops TextTyper partway through.
		Constants.BeginPressed = true;
		SingeltonBase<GameManager>.Instance.OnBeginPressed();
	}

	public void SwitchGun()
	{
		// The input controller's object needs a GunHanddle component.
		SingeltonBase<GameManager>.Instance.InputController.gameObject.GetComponent<GunHanddle>().SwitchGun();
	}
}
