/*
 * End-of-mission screen for both win and failure. On enable it marks the scene, silences enemies,
 * animates the stat sections and buttons and picks a medal from the mission time. It then clears
 * the enemy totals, shows an ad placement, fills the texts and may open the rate-us prompt. The
 * buttons retry through the loading scene, go home, open level selection, or continue by raising
 * OnContinuePressed and hiding the screen.
 */
using UnityEngine;

public class LevelCompleteFailScript : MonoBehaviour
{
    public RateUsScript rateUs;
	public HudScript hud;
	public PlayerScript player;
	public AudioSource failSound,completeSound;


	EnemySpawnManager spawnManager;

	public TextMesh CashText, CoinsText, PlayerHealthText;
    public TextMesh Plane1KillCount;
    public TextMesh Plane2KillCount;
    public TextMesh Plane3KillCount;
    public TextMesh Plane4KillCount;
    public TextMesh Plane5KillCount;
    public TextMesh Plane6KillCount;
    public static event System.Action OnContinuePressed;
	private bool IslevelFail = true;
    public GameObject WinText, FailText, btnRetry,btnContinue;
	public GameObject MedalsRoot, GoldMedal, SilverMedal, BrawnsMedal;
	Constants.Medals MEDAL;
    int counter;
	private int Cash = 200;
	private int Coins = 3;
	private int PlayerHealth = 100;
	private int EnemyScore = 20;
	private int TankScore = 3;
	private int HelicopterScore = 2;
	public float tweenTime=0.5f;
	public tk2dCamera CameraLevelWinFail;
    public GameObject medalParent;
    public GameObject LevelSelectionPanel;
    public GameObject OtherRoot;
    public GameObject[] DestroySections;
    public GameObject[] DestroyText;
    public GameObject Home_Btn, Continue_Btn,Retry_Button;
	void Start()
	{



	}

	void OnEnable()
	{
        Constants.Current_Scene=Constants.Android_Scene.LEVELFAILCOMPLETE;
        stopAllEnemySounds();
        // animDone indexes its arrays by counter once per finished section tween, so counter must
        // start at 0 before the tweens begin.
        counter = 0;
        animateStats();
        // The medal is worked out from the mission time before the totals are cleared.
        MEDAL = calculateMedals(SingeltonBase<GameManager>.Instance.getMissionCompleteTime());
        // These totals are cleared only after the medal is computed. Cleared earlier, baseTime
        // would be 0, both thresholds 0, and any positive time would earn bronze.
        Constants.totalEnemies = 0;
        Constants.totalSpawn =0;
		AdManager.ShowPHContent("level_complete");
		// Runs after the medal is computed because the win branch of setValues reads MEDAL.
		setValues();
		if (PreferenceManager.HasRatedUs == false)
		{
			Constants.RATEUS_COUNTER++;
			// While the player hasn't rated, every SHOW_RATEUS_VALUE-th screen opens the prompt; a
			// value of 3 opens it on the 3rd, 6th and later multiples.
			if(Constants.RATEUS_COUNTER%Constants.SHOW_RATEUS_VALUE==0)
			{
                rateUs.gameObject.SetActive(true);
			}
		}
	}

    Constants.Medals calculateMedals(float levelTime)
    {
        // Example: 10 enemies at a TIME_PER_KILL of 7 give baseTime 70, so gold needs at most 35
        // and silver at most 56 (ceil of 56.0), and anything slower is bronze. Ceil rounds the
        // thresholds up in the player's favour.
        float baseTime = Constants.totalEnemies * Constants.TIME_PER_KILL;
        float goldTime = Mathf.Ceil(baseTime * 0.5f);
        float silverTime = Mathf.Ceil(baseTime * 0.8f);


        if (levelTime <= goldTime)
        {
            return Constants.Medals.GOLD;
        }
        else if (levelTime <= silverTime)
        {
            return Constants.Medals.SILVER;
        }
        else
            return Constants.Medals.BRONZE;
    }


    void animateStats()
	{
        for (int i = 0; i <DestroySections.Length; i++)
        {
            // Sections pulse one after another, 0.5 s apart, on estimated time so they run while
            // game time is paused. Equal durations with rising delays make them finish in index
            // order, matching animDone's counter. DestroyText needs at least as many entries as
            // DestroySections.
            LeanTween.scale(DestroySections[i].gameObject, new Vector3(1.2f, 1.2f, 1f), 0.3f).setUseEstimatedTime(true).setDelay(i*0.5f).setOnComplete(animDone);           
        }

        // The buttons slide on screen; OnRetry and onLevelSelection move them back out to 525 and
        // -570.
        LeanTween.moveLocalX(Continue_Btn, 109.0f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
        LeanTween.moveLocalX(Retry_Button, 109.0f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
        LeanTween.moveLocalX(Home_Btn, -222.0f, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
	}
    void animDone()
    {
        DestroyText[counter].SetActive(true);
        LeanTween.scale(DestroySections[counter].gameObject, new Vector3(1f, 1f, 1), 0.1f).setUseEstimatedTime(true);
        counter++;
    }
	void ShowMopub()
	{
		Debug.Log("****************Mopub");
	}

	void setValues()
	{
		float health = player.getHealth();
		spawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();
       
      
		// Both stay 0: the texts show 0 and that is what the increments at the end add.
		int cash = 0;
		int coins = 0;

		CashText.text = cash.ToString();
		CoinsText.text = coins.ToString();
		if (health < 0)
			health = 0;
		// Game over gets the fail layout with Retry; otherwise the win layout gets Continue and
		// the medal chosen in OnEnable.
		if (Constants.isGameOver)
		{
			coins = 0;
			WinText.gameObject.SetActive(false);
            btnRetry.SetActive(true);
            btnContinue.SetActive(false);
			FailText.gameObject.SetActive(true);
			WinText.gameObject.SetActive(false);
			CoinsText.text = coins.ToString();
		}
		else
		{
            WinText.gameObject.SetActive(true);
            FailText.gameObject.SetActive(false);
            btnRetry.SetActive(false);
            btnContinue.SetActive(true);


            MedalsRoot.gameObject.SetActive(true);
                
            // MEDAL was worked out in OnEnable.
            switch (MEDAL)
			{
				case Constants.Medals.GOLD:
                    GoldMedal.gameObject.SetActive(true);
                    BrawnsMedal.gameObject.SetActive(false);
                    SilverMedal.gameObject.SetActive(false);
                    break;
                case Constants.Medals.SILVER:
                    SilverMedal.gameObject.SetActive(true);
                    GoldMedal.gameObject.SetActive(false);
                    BrawnsMedal.gameObject.SetActive(false);
                    break;
                case Constants.Medals.BRONZE:
                    BrawnsMedal.gameObject.SetActive(true);
                    GoldMedal.gameObject.SetActive(false);
                    SilverMedal.gameObject.SetActive(false);

                    break;
            }
            // After a 1 s delay the medal drops into view; the exit handlers move it back up to
            // 240.
            LeanTween.moveY(medalParent, -70f, 1.0f).setEase(LeanTweenType.easeInBack).setDelay(1f).setUseEstimatedTime(true);
		}
		Constants.incrementPlayerCoins(coins);
		Constants.incrementPlayerCash(cash);
        // Kill counts for each enemy type are shown from the counters in Constants.
        Plane1KillCount.text=Constants.kill_count_classic1.ToString();
        Plane2KillCount.text = Constants.kill_count_classic2.ToString();
        Plane3KillCount.text = Constants.kill_count_planeMg.ToString();
        Plane4KillCount.text = Constants.kill_count_planeRocket.ToString();
        Plane5KillCount.text = Constants.kill_count_copter.ToString();
        Plane6KillCount.text = Constants.kill_count_bomberMirage.ToString();
    }
	
	public void OnRetry()
	{
        LeanTween.moveLocalX(Continue_Btn, 525, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
        LeanTween.moveLocalX(Retry_Button, 525, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
        LeanTween.moveLocalX(Home_Btn, -570, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
        LeanTween.moveY(medalParent, 240.0f, 0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
		Constants.isGotHit=false;	
        // Shared state is reset before the loading scene reloads play.
        Constants.reset();
	    Methods.resumeGame();
        Constants.Current_Scene=Constants.Android_Scene.LOADING;
        Application.LoadLevel("LoadingScene");
	}
    void animateComplete()
    { }
    public void OnHome()
    {
        LeanTween.moveY(medalParent, 240.0f, 0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
        Constants.isGotHit = false;
        Methods.resumeGame();
        Constants.Current_Scene=Constants.Android_Scene.MENU;
        Application.LoadLevel("Menu");
	}
	
    public void onLevelSelection()
    {
        LeanTween.moveLocalX(Continue_Btn, 525, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
        LeanTween.moveLocalX(Retry_Button, 525, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);
        LeanTween.moveLocalX(Home_Btn, -570, 0.5f).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(true);

        // Records that level selection was opened from this screen and not from the menu.
        Constants.LevelSwitchFromMenu=false;
        LevelSelectionPanel.SetActive(true);
        OtherRoot.SetActive(false);
    }

	public void OnNext()
	{
        LeanTween.moveY(medalParent, 240.0f, 0.1f).setEase(LeanTweenType.easeOutBack).setDelay(0.1f).setUseEstimatedTime(true);
        Constants.isGotHit = false;
		// OnContinuePressed has no default delegate, so it is raised, and the scene set to
		// GAMEPLAY, only when something listens.
		if (OnContinuePressed != null)
		{
            Constants.Current_Scene=Constants.Android_Scene.GAMEPLAY;
			OnContinuePressed();
		}
        Methods.stopSound(completeSound);
        this.gameObject.SetActive(false);
	}

	void animateText(TextMesh txt, float val)
	{


	}

	void valueChanged(float val, object obj)
	{
		// obj must be a TextMesh or the cast throws InvalidCastException. The value is truncated,
		// so 12.7 shows as "12".
		TextMesh txt = (TextMesh)obj;

		txt.text = ((int)val).ToString();
	}

	void stopAllEnemySounds()
	{
		// Stops every AudioSource on each object tagged "enemy", so that no enemy sound plays
		// under the results screen.
		GameObject[] enemies=GameObject.FindGameObjectsWithTag("enemy");

		foreach (GameObject enemy in enemies)
		{
			AudioSource[] sounds=enemy.GetComponents<AudioSource>();
			foreach (AudioSource s in sounds)
			{
				Methods.stopSound(s);
			}
		}


	}
}
