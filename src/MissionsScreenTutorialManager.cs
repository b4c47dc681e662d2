/*
 * Guides the player's tap during tutorials. Each Enforce method first clears both enforcer
 * overlays, turns one of them on, shows the hand and moves it to the target button over two
 * seconds. The endless version does this only if that tutorial is not yet done.
 */
using UnityEngine;

public class MissionsScreenTutorialManager : MonoBehaviour {

    public GameObject EndlessEnforcer;
    public GameObject HandObject;
    public Transform EndlessButtonPosition;

    public GameObject PlayEnforcer;
    public Transform PlayButtonPosition;

	// Use this for initialization
	void Start ()
    {
 
	}
	
    void Update ()
    {

	}

    public void EnforceEndlessTutorial()
    {
        DisableAll();
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughEndlessTutorial())
        {
            EndlessEnforcer.SetActive(true);
            HandObject.SetActive(true);
            LeanTween.move(HandObject, EndlessButtonPosition.position, 2);
        }
    }

    public void EnforcePlayButton()
    {
        DisableAll();
        PlayEnforcer.SetActive(true);
        HandObject.SetActive(true);
        LeanTween.move(HandObject, PlayButtonPosition.position, 2);
    }

    /// <summary>
    /// HandObject is left as it is; only the enforcer overlays are turned off.
    /// </summary>
    public void DisableAll()
    {
        EndlessEnforcer.SetActive(false);
        PlayEnforcer.SetActive(false);
    }
}
