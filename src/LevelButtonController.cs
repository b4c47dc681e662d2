/*
 * One mission button on the level map. init chooses the locked or unlocked look from the player's
 * XP, shows mastery progress and labels the button with its GameObject name as the mission number.
 * Pressing the button hands it to LevelButtonsInitializer.LevelSelected.
 */
using UnityEngine;

public class LevelButtonController : MonoBehaviour
{

	public enum MissionType {StandAndDeliever,AtoB}
	public MissionType type;
	public int episode=1;
	public int unlockXP=1;
	public int xp;
	public int kp;
	public string message="Kill 2 Dragons.";
	public int reward=10;
	public GameObject currentState;
	public GameObject lockedState;
	public bool isSniperLevel=true;
    LevelButtonsInitializer initHandler;
    public TextMesh[] missionNoTxt;
    public TextMesh[] KPCount;
    public Transform bar;
    public void init(int currentXP,LevelButtonsInitializer initalizer)
    {
        initHandler = initalizer;
        if(unlockXP<=currentXP)
        {
            currentState.SetActive(true);
            lockedState.SetActive(false);
            if(this.type==MissionType.StandAndDeliever)
            {
                currentState.GetComponent<tk2dSprite>().SetSprite("level-type_01");
            }
            else
            {
                currentState.GetComponent<tk2dSprite>().SetSprite("level-type_02");
            }
            // Mastery takes three clears' worth of xp above the unlock XP.
            int mastertXP = unlockXP + (this.xp * 3);
            // Example: unlockXP 100 and xp 50 give mastertXP 250, and currentXP 175 gives 75/150 =
            // 0.5, which shows "50% Mastered" and a half-width bar. At or above mastertXP the text
            // and bar stay as set in the scene. When xp is 0 this branch never runs, so there is
            // no division by zero.
            if(currentXP<mastertXP)
            {
                float percentVal = (float)(currentXP - unlockXP) / (float)(mastertXP - unlockXP);
                currentState.transform.FindChild("MasteryPercecntage").GetComponent<TextMesh>().text=(int)(percentVal*100)+"% Mastered";
                bar.localScale = new Vector3(percentVal, 1, 1f);
            }
        }
        else
        {
            currentState.SetActive(false);
            lockedState.SetActive(true);
            // The object's name must parse as an integer, or int.Parse throws FormatException. The
            // name "5" reads "Master Mission 4".
            lockedState.transform.FindChild("UnlockConditionText").GetComponent<TextMesh>().text = "Master Mission " + (int.Parse(this.gameObject.name) - 1) + "\n     To Unlock";
        }
        // KPCount is indexed with missionNoTxt's length, so it needs at least as many entries.
        for (int i = 0; i < missionNoTxt.Length; i++)
        {
            missionNoTxt[i].text="Mission "+this.gameObject.name;
            KPCount[i].text=""+kp;
        }

    }
    void OnSerialHuntPressed()
    {
        // Relies on init having stored the initializer.
        initHandler.LevelSelected(this);
    }
}
