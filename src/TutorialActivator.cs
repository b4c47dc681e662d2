/*
 * Steps the player through the in-game sniper tutorials. For each call it checks the selected
 * level number and whether that level's tutorial-completion flag is still unset, then tells the
 * tutorial manager which control to force next and logs a design event through GAManager. Its
 * public methods serve as entry points for level start, zoom toggling, zoom changes and shots. The
 * zoomTimes counter and isFirstTimeSlowMoFire persist across calls on the same instance.
 * TUtorialAim starts a coroutine that polls the camera ray until it finds the tutorial enemy.
 */
using UnityEngine;
using System.Collections;

public class TutorialActivator : SingeltonBase<TutorialActivator>
{
	/// <summary>
	/// Hidden in the inspector, so it has to be set by code rather than in the editor.
	/// </summary>
	[HideInInspector]
    public Sniper3DGameplayTutorialManager TutorialManager;
   	public KillShotManager killShotManager;
	
	/// <summary>
	/// Optional; when set, TutorialAim turns it toward the tutorial enemy it finds.
	/// </summary>
	public GameObject Player;
	void Start()
	{

	}
	// Tutorial Stages
    int zoomTimes=1; // number for which press zoom it is
    /// <summary>
    /// Makes ActivateTutorialOnZoomInOut force the fire button on the slow-motion level at most
    /// once per instance.
    /// </summary>
    bool isFirstTimeSlowMoFire = true;

    /// <summary>
    /// Runs only on level 1 (Selected_Level - 1 == 0) while the first tutorial flag is unset; each
    /// call starts another coroutine.
    /// </summary>
    public void TUtorialAim()
    {
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() && (Constants.Selected_Level - 1) == (0))
        {
            StartCoroutine(TutorialAim());
        }
    }

    void Update()
    {

    }
	


    /// <summary>
    /// The branches are exclusive, so only the first matching level with an unfinished tutorial
    /// acts; the zoom-in and slow-motion levels both start by forcing the zoom button.
    /// </summary>
    public void ActivateTutorialOnBegin()
    {
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            TutorialManager.ForceDrag();
        }
        else if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
        {
            TutorialManager.ForceZoomButton();
        }
        else if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            TutorialManager.ForceZoomButton();
        }
    }
    public void ActivateTutorialOnZoom()
    {
        // When zoomed, the press is recorded on the manager and only the slow-motion level acts
        // further; when not zoomed, each tutorial level forces its next control.
        if (Constants.isZoomed)
        {
            TutorialManager.TutorialZoomPressed = true;

            if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
            {
                TutorialManager.slowMo();
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Tutorial:Zoom:Off");
            }
        }
        else
        {
            if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
            {
                TutorialManager.ForceFireButton();
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Tutorial:Zoom:On");
            }
            if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
            {
                TutorialManager.ForceZoomScope();
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Tutorial:Zoom:On");
            }
            if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
            {
                // zoomTimes starts at 1 and only grows, so on the slow-motion level unzoomed calls
                // 1, 2, 3 force scope, elimination, elimination.
                if (zoomTimes == 1)
                {
                    TutorialManager.ForceZoomScope();
                }
                else
                {
                    TutorialManager.ForceElimination();
                }
                zoomTimes++;
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Tutorial:Zoom:On");
            }
        }
    }
    public void ActivateTutorialOnZoomInOut()
    {
        // Does nothing until TutorialManager is set.
        if (TutorialManager)
        {
            // Skipped once the tutorial is done or while the fire button is already shown, so
            // repeated zooming does not force or log it again.
            if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2() && !TutorialManager.FireButton.gameObject.activeInHierarchy)
            {
                TutorialManager.ForceFireButton();
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Tutorial:ZoomInOut");
            }
            if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3() && !TutorialManager.FireButton.gameObject.activeInHierarchy && isFirstTimeSlowMoFire)
            {
				TutorialManager.ForceFireButton();
				isFirstTimeSlowMoFire = false;
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Tutorial:ZoomInOut");
            }
        }
    }
    /// <summary>
    /// Polls every 0.1 seconds until a hit is tagged TutorialEnemy; on that match it turns the
    /// player toward a point 2.7 units above the enemy, forces the zoom button, hides the enemy and
    /// stops. There is no timeout.
    /// </summary>
    IEnumerator TutorialAim()
    {
        int currentGunIndex = FindObjectOfType<GunHanddle>().GunIndex;
        bool isEnemyHit = false;

        while (true)
        {
            if (isEnemyHit)
            {
                break;
            }
            // RaycastAll returns hits in no set order and passes through colliders, so a tagged
            // enemy anywhere along the ray counts.
            RaycastHit[] Hits = Physics.RaycastAll(SingeltonBase<GameManager>.Instance.fpsController.FPSCamera.transform.position, SingeltonBase<GameManager>.Instance.fpsController.FPSCamera.transform.forward);
            foreach (RaycastHit Hit in Hits)
            {
                if (Hit.collider.tag.Equals("TutorialEnemy"))
                {
                    // Only the Drag log depends on this check; the rest of the match handling runs
                    // on any level.
                    if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
                    SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Tutorial:Drag");
                    if (Player)
                    {
                        Player.transform.LookAt(Hit.collider.gameObject.transform.position + new Vector3(0, 2.7f, 0));
                    }
                    FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomButton();
                    isEnemyHit = true;
                    // Deactivating the enemy keeps later rays from matching it again.
                    Hit.collider.gameObject.SetActive(false);
                    break;
                }
            }

            yield return new WaitForSeconds(0.1f);
        }


    }
    /// <summary>
    /// Stops the slow-motion tutorial enemy by disabling its NavMeshAgent, reached through the
    /// singleton instance; runs on that level whether or not its tutorial is done.
    /// </summary>
    public void stopSlowMoEnemyRunning()
    {
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum)
        {
         SingeltonBase<TutorialActivator>.Instance.TutorialManager.SlowMOTutorialEnemy.GetComponent<NavMeshAgent>().enabled = false;
        }
    }
    public void onShootButton()
    {
        
        // Fire is logged once for every shot on missions 1 to 3, whether or not their tutorials
        // are done.
        if (Constants.Selected_Level < 4)
        {
            // On the unfinished slow-motion tutorial a shot also asks the scene's tutorial
            // manager, if one exists, to reinforce zooming.
            if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
            {
                if (FindObjectOfType<Sniper3DGameplayTutorialManager>())
                {
                    FindObjectOfType<Sniper3DGameplayTutorialManager>().ReInforceZoom();
                }
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Tutorial:Fire");
            }
            else
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level.ToString() + ":Tutorial:Fire");
            }
        }
    }
	
}
