/*
 * Runs a level's win and loss rules. Start turns the environment off for training or on otherwise
 * and sets the remaining-enemy count. It then clears the begin flag and, once the flag is set
 * again, starts the behaviour of each child enemy. Handlers subscribed in OnEnable count enemy
 * kills and dummy hits toward completion, while civilian deaths and the optional timer lead to
 * ForceGameOver. The static LMC.gameplayOver flag stops a finished level from being ended again by
 * kills, civilian deaths or the timer.
 */
using System.Collections;
using UnityEngine;

public class Sniper3DEnemyHandler : MonoBehaviour {
    
    public int totalEnemies = 1;
	public PlayerScript player;
	private HudScript hud;
    public float levelDuration = 60;
    public bool isTimed;
    public string FailureMessage;
    public bool IsTrainingMode;
    public bool test_mission;
    public int test_mission_no = 1;
    public float _InitialshadowDistance = 50;


    private GameplaySpecialOfferUIHandler specialOfferHandler;

    IEnumerator Start()
	{
        hud = SingeltonBase<GameManager>.Instance.hudScript;
        specialOfferHandler = FindObjectOfType<GameplaySpecialOfferUIHandler>();
        // TURN OFF ENVIRONMENT
        if (EnvironmentLoadingManager.GetInstance())
        {
            if (IsTrainingMode)
            {
                EnvironmentLoadingManager.GetInstance()._Environment.gameObject.SetActive(false);
            }
            else
            {
                EnvironmentLoadingManager.GetInstance()._Environment.gameObject.SetActive(true);
            }
        }

        LMC.g_enemyUnitsRemaining = totalEnemies;
		// Cleared here, so this wait and every script polling the flag hold until begin is pressed
		// again.
		Constants.BeginPressed= false;
		while(!Constants.BeginPressed)
			yield return null;


        // Only direct children are scanned; children without an EnemyScript are skipped.
        int count = transform.childCount;

        for (int i = 0; i < count; i++)
        {
            EnemyScript enemy = transform.GetChild(i).GetComponent<EnemyScript>();
            if (enemy)
            {
                StartCoroutine(enemy.StartBehaviour());
            }
        }
	}
    void Update()
    {
		if(!Constants.BeginPressed)return;
		if (LMC.gameplayOver) return;
        // The timer runs down even when isTimed is false, but only a timed level fails at zero;
        // ForceGameOver sets gameplayOver, so later frames return early.
        levelDuration -= Time.deltaTime;
        if (levelDuration <= 0 && isTimed)
        {

            ForceGameOver();
            hud.SetFailReasonText(FailureMessage);
        }
		 

    }

    void OnEnable()
    {
        if(test_mission)
        {
            // Overrides the selected level when the object is enabled, so a chosen mission number
            // can be run directly.
            Constants.Selected_Level = test_mission_no;
        }
        EnemyScript.OnEnemyKilled +=  enemyKilled;
        FiringRangeDummy.OnDummyHit += OnDummyHit;
        EnemyScript.OnCivilianKilled += civilianKilled;
      
    }

    void OnDisable()
    {
        EnemyScript.OnEnemyKilled -= enemyKilled;
        FiringRangeDummy.OnDummyHit-=OnDummyHit;
        EnemyScript.OnCivilianKilled -= civilianKilled;
    }

    void enemySuccessed()
    {
    }


    void civilianKilled()
    {
        if (Constants.IsKilledByPlayer)
        {
            if (!Constants.CivillianWasCop)
            {
                if (hud)
                    hud.SetFailReasonText("You killed a Civillian");
            }
            else
            {
                if (hud)
                    hud.SetFailReasonText("You killed a Cop");
            }
        }
        // Reset after use, so the next civilian death counts as the player's only if the flag is
        // set again.
        Constants.IsKilledByPlayer = false;

        // The one-second delay leaves time for the death to play out before the player is killed.
        // A level already over takes no game over, and deaths in the same second bring one.
        CancelInvoke("ForceGameOver");
        if (!LMC.gameplayOver)
            Invoke("ForceGameOver", 1.0f);

    }

    public void GameOverExternalInterface()
    {
        hud.SetFailReasonText(FailureMessage);
        Invoke("ForceGameOver", 1.0f);
    }

    void ForceGameOver()
    {
        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
            SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes++;
        else
            SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes++;

        // Two level failures or one boss failure show the special offer and reset that counter;
        // the level check comes first, so one call resets at most one counter.
        if (SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes >= 2)
        {
            specialOfferHandler.UpdateSpecialOfferUI();
            SingeltonBase<SmartDiscountManager>.Instance.LevelFailedTimes = 0;
        }
        else if (SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes >= 1)
        {
            specialOfferHandler.UpdateSpecialOfferUI();
            SingeltonBase<SmartDiscountManager>.Instance.BossFailedTimes = 0;
        }
          
        player.setDamage(999999);
        LMC.gameplayOver = true;
    }

    void enemyKilled()
    {
        // Each kill lowers the shared counter; at zero on a live level, completion is scheduled in
        // 3 seconds and gameplayOver is set at once, so later kills cannot schedule it again.
        LMC.g_enemyUnitsRemaining--;
        PreferenceManager.setKillShots(PreferenceManager.getKillShots() + 1);
        hud.updateHUD();
        if (LMC.g_enemyUnitsRemaining <= 0 && !LMC.gameplayOver)
        {
            Invoke("OnLevelComplete", 3f);
            LMC.gameplayOver = true;

            //calculate mission end Time for analytics
            SingeltonBase<GameManager>.Instance.setMissionEndTime();
        }
    }

    void OnDummyHit()
    {
        // A dummy hit counts exactly like an enemy kill.
        enemyKilled();
    }




    public void OnLevelComplete()
    {
        // Saves the selected level number through PreferenceManager before the HUD shows
        // completion.
        PreferenceManager.setLevelNumber(Constants.Selected_Level);
        hud.lvlComplete ();
    }
}
