/*
 * Fills a mission summary from saved progress. It shows a cleared/total count, tweens a progress
 * bar to that fraction, and shows the text and cash reward of the level to play next.
 */
using UnityEngine;

public class GameModeMissionDetails : MonoBehaviour
{

    public Sniper3DLevelInfo _LevelInfo;
    public Sniper3DLevelInfo _TrainingLevelInfo;

    private Sniper3DLevelData LevelToPlay;

    public TextMesh Missions;
    public TextMesh levelDetail;
    public TextMesh reward;

    public GameObject LevelsBar;

    private int LevelsCleared;
    private int LatestLevel;
    public Sniper3DLevelManager sniperLevelManager;
    public int TotalCampaignLevels = 19;
    public int TotalTrainingLevels = 4;
    public bool isTraining;
    // Use this for initialization
    void Start()
    {

        LatestLevel = sniperLevelManager.GetLatestLevel();
        // The latest level minus two counts as cleared. With latest level 5 this shows 3/19 and
        // scales the bar to about 0.16.
        LevelsCleared = LatestLevel - 2;
        if (isTraining)
        {
            // Training applies the same minus-two rule to ServerPreference.GetTP(), measured
            // against TotalTrainingLevels.
            Missions.text = (ServerPreference.GetTP() - 2).ToString() + "/" + TotalTrainingLevels;
            LeanTween.scaleX(LevelsBar.gameObject, ((float)(ServerPreference.GetTP() - 2) / (float)TotalTrainingLevels), 1.0f);
        }
        else if (!isTraining)
        {
            Missions.text = LevelsCleared + "/" + TotalCampaignLevels;
            LeanTween.scaleX(LevelsBar.gameObject, ((float)LevelsCleared / (float)TotalCampaignLevels), 1.0f);
        }
        // The next mission to play is the latest level's.
        LevelToPlay = _LevelInfo._LevelData[LatestLevel - 1];
        levelDetail.text = Constants.ResolveTextSize(LevelToPlay.Message1, 25);
        // CashCost is shown as the reward.
        reward.text = LevelToPlay.CashCost.ToString();
    }

    // Update is called once per frame
    void Update()
    {




    }


}
