/*
 * Places the player at a start marker chosen by mission type, then starts movement and enemy
 * spawning. It reacts to level completion and the continue button through static events.
 * setStartingPosition must run before startMovement or onContinuePressed, because both read the
 * marker it stores.
 */
using UnityEngine;

public class LevelSwitchHandler : MonoBehaviour {
	
	public PlayerScript player;
	public HudScript hud;
	public Transform[] SADstartingPos;
	public Transform[] PABstartingPos;
	public EnemySpawnManager levelSpawnManager;
	public LevelData lvlData;
	int posNumber;
    Transform currentStartPos;


    void OnEnable()
    {
        if (LMC.isTestMode)
        {
        }
		// Both handlers are removed in OnDisable, so re-enabling the object does not stack
		// duplicate subscriptions.
		EnemySpawnManager.OnLevelCompleted += OnLevelComplete;
        LevelCompleteFailScript.OnContinuePressed += onContinuePressed;

    }

    void OnDisable()
    {
        EnemySpawnManager.OnLevelCompleted -= OnLevelComplete;
        LevelCompleteFailScript.OnContinuePressed -= onContinuePressed;
    }

	// Use this for initialization
	void Start () {
	}


    public void setStartingPosition()
    {

        // Mission types other than these two leave currentStartPos unchanged. The index comes from
        // lvlData and must fall within the matching array.
        switch (LMC.currentLevelData.missionType)
        {
            case LevelData.MissionType.StandAndDeliver:
                posNumber = lvlData.SADLevelPosition;
                currentStartPos = SADstartingPos[posNumber];
                player.transform.position = currentStartPos.transform.position;
                player.transform.eulerAngles = currentStartPos.transform.eulerAngles;
                break;
            case LevelData.MissionType.PointAtoB:
                posNumber = lvlData.PABLevelPosition;
                currentStartPos = PABstartingPos[posNumber];
                player.transform.position = currentStartPos.transform.position;
                player.transform.eulerAngles = currentStartPos.transform.eulerAngles;
                break;
        }
     }

    public void startMovement()
    {
        player.directStart(currentStartPos.transform.position);
		levelSpawnManager.startSpawning();
    }

	// Update is called once per frame
	void Update () {
	
	}

    public void OnLevelComplete()
    {
        player.hideGuns();
        // Saves the selected level as the progress number and disables player control before the
        // HUD shows completion.
        PreferenceManager.setLevelNumber(Constants.Selected_Level);
        player.controlScript.enabled = false;
        hud.lvlComplete();
    }

    public void onContinuePressed()
    {
        Constants.reset();
        currentStartPos.gameObject.SetActive(false);
        player.controlScript.enabled = true;
    }
}
