/*
 * When the player's shield enters this trigger, zoom is toggled once and the collider is disabled
 * so it cannot fire again.
 */
using UnityEngine;

public class TutorialSheildDisable : MonoBehaviour {

    // Use this for initialization
    void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("PlayerSheild"))
        {
            FindObjectOfType<HudScript>().ToggleZoom();
            GetComponent<Collider>().enabled = false;
            // True for Selected_Level 4 while the squad-change tutorial has not been completed.
            if((Constants.Selected_Level - 1) == 3 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
            {
                FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceSquadMemberChangeButton();
            }

        }
    }
}
