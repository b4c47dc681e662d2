/*
 * Sets up every child mission button with the player's XP. When a button is pressed it copies that
 * button's mission data into Constants, loads its level data and tells MainMenu to start play.
 * setScrollPos turns a button's position into a scroll value.
 */
using UnityEngine;

public class LevelButtonsInitializer : MonoBehaviour
{

    public TextMesh message;
    public TextMesh reward;
    int selectedLevel;
    public tk2dUIScrollableArea scroll;
    public Transform content;
    ScaleAnimation anim;
    void Start()
    {
        selectedLevel = PreferenceManager.getLevelNumber();
        int currentXP = Constants.getPlayerXp();
        int max = this.transform.childCount;
        for (int i = 0; i < max; i++)
        {
            // Every direct child must carry a LevelButtonController, or GetComponent returns null
            // and this call throws.
            this.transform.GetChild(i).GetComponent<LevelButtonController>().init(currentXP, this);
        }


    }
    public void LevelSelected(LevelButtonController info)
    {
        // The button's name is the 1-based mission number, so level data is fetched with
        // selectedLevel - 1.
        selectedLevel = int.Parse(info.gameObject.name);
        message.text = info.message;
        reward.text = info.reward.ToString();
        Constants.CashReward = info.reward;

        Constants.Level_Message = info.message;
        Constants.Level_XP = info.xp;
        Constants.Selected_Level = selectedLevel;
        FindObjectOfType<Sniper3DLevelManager>().setLevelInfoInConstants();
        Constants.CurrentLevelRequiresSniper = info.isSniperLevel;

        LMC.currentLevelData = LevelDataLoader.Instance.getLevelData(Constants.CURRENT_EPISODE, selectedLevel - 1);


        // Appends to the running flow string, so each selection lengthens it, for example
        // "…:Mission3".
        Constants.EventFlowString2 = Constants.EventFlowString2 + ":Mission" + selectedLevel;
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventFlowString2);
        FindObjectOfType<MainMenu>().SendMessage("OnPlayButtonPressed");
    }

    public void setScrollPos(LevelButtonController info)
    {
        Vector3 src = content.position;
        Vector3 dest = info.transform.position;
        src.y = 0;
        src.z = 0;
        dest.y = 0;
        dest.z = 0;

        float dist = Vector3.Distance(src, dest);

        // Only the x distance counts, normalised by content length: a distance of 300 on content
        // 1200 gives 0.25. Distance is unsigned, so a button left of the content origin also gives
        // a positive value.
        scroll.Value = dist / scroll.ContentLength;
    }
}
