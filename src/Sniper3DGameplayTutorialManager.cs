/*
 * Runs a step-by-step tutorial overlay that shows one prompt at a time, limits which movement
 * directions are open, and turns the player toward a tutorial enemy. Most prompt methods first
 * call DisableAll to hide every prompt, then CancelAllAnim to stop highlight tweens, then turn on
 * their own prompt and start a LeanTween ping-pong scale on its highlight. Rotation steps chain
 * through coroutines: CheckRotation moves on to enforceHoverUp and adjustFOV, and
 * CheckRotationLeft moves on to enforceMoveForward. The slow-motion step runs slowMo, then
 * startSlowMoWait, then FollowTutorialEnemy, which can freeze time with Time.timeScale = 0.
 * ForceElimination sets DisableAllTutorials, after which each guarded prompt method returns early.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class Sniper3DGameplayTutorialManager : MonoBehaviour
{
    public GameObject Colliders;
    public GameObject Triggers;

    public RectTransform _squadIcon;

    public Collider PlayerSheildForSquadTutorial;

    /// <summary>
    /// Static level numbers shared by every instance; of these, only SlowMoTutorialNum is compared
    /// with Constants.Selected_Level in this class, in ForceZoomButton.
    /// </summary>
    public static int MovementTutorialNum = 9999;
    public static int ZoomShootTutorialNum = 1;
    public static int ZoomInShootTutorialNum = 2;
    public static int SlowMoTutorialNum = 3;
    public static int numMoveForward = 1;

    // Use this for initialization
    private void Start()
    {
        // The squad icon stays hidden until the squad-change tutorial is recorded as done;
        // ForceSquadMemberChangeButton turns it back on.
        if (_squadIcon && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
        {
            _squadIcon.gameObject.SetActive(false);
        }

        // A player who has not finished the gameplay tutorial starts on the Begin prompt.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            ForceBeginButton();
        }

        // The shield collider is only switched on here; this method never switches it off.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial() && PlayerSheildForSquadTutorial)
        {
            PlayerSheildForSquadTutorial.enabled = true;
        }
    }

    // TUTORIAL 1
    public GameObject Prisoner2;
    public Transform BeginButton;
    public Transform ZoomButton;
    public Transform FireButton;
    public Transform SquadButton;
    public Transform ZoomScope;
    public Transform Drag;
    public Transform SlowMO;
    public Transform Elimination;
    public Transform EnemyEscaped;
    public Transform ForceSlowMO;
    public ScopeZoomScript szs;
    public Transform MoveForward;
    public Transform Strafe;
    public Transform Rotate;
    public Transform HoverUp;
    public Transform RotateLeft;
    public Transform MovementJoystick;

    public Transform HoverJoystick;

    public Transform BeginHighlight;
    public Transform ToggleZoomHighlight;
    public Transform BreatherHighlight;
    public Transform ZoomScopeHighlight;
    public Transform FireHighlight;
    public Transform SquadHighlight;
    public Transform pauseButton;
    public Transform bulletCapacityText;
    public Transform currentBulletsText;
    public Transform zoomInOutBar;
    /// <summary>
    /// Set by ForceZoomButton so its prompt runs once; ReInforceZoom clears it to allow another
    /// run.
    /// </summary>
    public bool ZoomLearned = false;
    /// <summary>
    /// Set by ForceElimination; once true, every method that checks it returns before changing any
    /// prompt.
    /// </summary>
    public bool DisableAllTutorials = false;
    public void ForceBeginButton()
    {
        if (DisableAllTutorials) return;
        DisableAll();
        BeginButton.gameObject.SetActive(true);
        // Cancelling before the new tween keeps ping-pong tweens from stacking on the same
        // highlight.
        CancelAllAnim();
        LeanTween.scale(BeginHighlight.gameObject, Vector3.one * 1.3f, 0.5f).setLoopPingPong();
    }

    /// <summary>
    /// Read by startSlowMoWait, ForceFireButton and FollowTutorialEnemy to skip the slow-motion
    /// prompt or the time freeze once slow motion has been pressed; TutorialZoomPressed plays the
    /// same role for the freeze in followEnemy.
    /// </summary>
    public bool TutorialIsSlowMoPressed;
    public bool TutorialZoomPressed;
    private float slowMoWaitTimer = 0;
    private float followTime;
    public GameObject SlowMoBlockers;
    public GameObject SlowMOTutorialEnemy;
    [HideInInspector]
    public bool CameraFollowingEnemy;
    /// <summary>
    /// Eight direction flags; each enforce method below leaves exactly one flag false and sets the
    /// other seven true, so one direction is singled out per step.
    /// </summary>
    public bool OverrideForwardMovement = false;
    public bool OverrideBackMovement = false;
    public bool OverrideStrafeLeft = false;
    public bool OverrideStrafeRight = false;
    public bool OverrideHoverUP = false;
    public bool OverrideHoverDown = false;
    public bool OverrideRotateLeft = false;
    public bool OverrideRotateRight = false;

    /// <summary>
    /// Leaves only OverrideForwardMovement false and shows the movement joystick; CheckRotationLeft
    /// calls this when its turn is done.
    /// </summary>
    public void enforceMoveForward()
    {
        DisableAll();
        MoveForward.gameObject.SetActive(true);
        MovementJoystick.gameObject.SetActive(true);
        HoverJoystick.gameObject.SetActive(false);
        OverrideForwardMovement = false;
        OverrideBackMovement = true;
        OverrideStrafeLeft = true;
        OverrideStrafeRight = true;
        OverrideHoverUP = true;
        OverrideHoverDown = true;
        OverrideRotateLeft = true;
        OverrideRotateRight = true;
    }

    /// <summary>
    /// Leaves only OverrideStrafeRight false and swaps the movement joystick for the hover
    /// joystick.
    /// </summary>
    public void enforceStrafe()
    {
        DisableAll();
        Strafe.gameObject.SetActive(true);
        MovementJoystick.gameObject.SetActive(false);
        HoverJoystick.gameObject.SetActive(true);
        OverrideForwardMovement = true;
        OverrideBackMovement = true;
        OverrideStrafeLeft = true;
        OverrideStrafeRight = false;
        OverrideHoverUP = true;
        OverrideHoverDown = true;
        OverrideRotateLeft = true;
        OverrideRotateRight = true;
    }

    /// <summary>
    /// Target yaw in degrees, written by enforceRotate and enforceRotateLeft and read on each check
    /// of the running rotation coroutine, so a later call changes the target of one that is already
    /// running.
    /// </summary>
    private float stoppingAngle;
    public void enforceRotate(float angle)
    {
        DisableAll();
        
        Rotate.gameObject.SetActive(true);
        stoppingAngle = angle;
        // The angle is stored before the coroutine starts because the first check runs on this
        // same call; a second call starts a second coroutine rather than replacing the first.
        StartCoroutine("CheckRotation");
        MovementJoystick.gameObject.SetActive(true);
        HoverJoystick.gameObject.SetActive(false);
        OverrideForwardMovement = true;
        OverrideBackMovement = true;
        OverrideStrafeLeft = true;
        OverrideStrafeRight = true;
        OverrideHoverUP = true;
        OverrideHoverDown = true;
        OverrideRotateLeft = true;
        OverrideRotateRight = false;
    }

    /// <summary>
    /// This starts CheckRotationLeft and keeps only left rotation open, as enforceRotate does for
    /// the right, with the hover joystick.
    /// </summary>
    public void enforceRotateLeft(float angle)
    {
        DisableAll();

        Rotate.gameObject.SetActive(true);
        stoppingAngle = angle;
        StartCoroutine("CheckRotationLeft");
        MovementJoystick.gameObject.SetActive(false);
        HoverJoystick.gameObject.SetActive(true);
        OverrideForwardMovement = true;
        OverrideBackMovement = true;
        OverrideStrafeLeft = true;
        OverrideStrafeRight = true;
        OverrideHoverUP = true;
        OverrideHoverDown = true;
        OverrideRotateLeft = false;
        OverrideRotateRight = true;
    }

    public void enforceHoverUp() {
        DisableAll();
        HoverUp.gameObject.SetActive(true);
        MovementJoystick.gameObject.SetActive(false);
        HoverJoystick.gameObject.SetActive(true);
        OverrideForwardMovement = true;
        OverrideBackMovement = true;
        OverrideStrafeLeft = true;
        OverrideStrafeRight = true;
        OverrideHoverUP = false;
        OverrideHoverDown = true;
        OverrideRotateLeft = true;
        OverrideRotateRight = true;
    }

    
    /// <summary>
    /// Sets all eight flags true at once, the state from which no single direction is singled out.
    /// </summary>
    public void OverrideAllJoysticks()
    {
        OverrideForwardMovement = true;
        OverrideBackMovement = true;
        OverrideStrafeLeft = true;
        OverrideStrafeRight = true;
        OverrideHoverUP = true;
        OverrideHoverDown = true;
        OverrideRotateLeft = true;
        OverrideRotateRight = true;
        
    }

    /// <summary>
    /// Clears all eight flags, ending any single-direction restriction set by the enforce methods.
    /// </summary>
    public void disableJoystickOverride()
    {
        OverrideForwardMovement = false;
        OverrideBackMovement = false;
        OverrideStrafeLeft = false;
        OverrideStrafeRight = false;
        OverrideHoverUP = false;
        OverrideHoverDown = false;
        OverrideRotateLeft = false;
        OverrideRotateRight = false;
    }

    public IEnumerator CheckRotation(){
        // Polls every 0.1 seconds until yaw lies in the closed window from stoppingAngle to
        // stoppingAngle + 20; for an angle of 90 it waits for a yaw from 90 to 110, and since
        // eulerAngles.y stays below 360, an angle of 350 leaves only 350 up to 360.
        while (Prisoner2.transform.rotation.eulerAngles.y < stoppingAngle || Prisoner2.transform.rotation.eulerAngles.y > stoppingAngle + 20)
        {
            yield return new WaitForSeconds(0.1f);
        }
        // After the turn, the hover-up step starts together with a gradual raise of the camera's
        // far clip plane.
        enforceHoverUp();
        StartCoroutine("adjustFOV");
        
    }

    public GameObject HoverBoardCamera;
    IEnumerator adjustFOV() {
        if (HoverBoardCamera)
        {
            // Adds 1 to farClipPlane per wait until it reaches 100; from 20 that takes 80 steps,
            // and the wait uses scaled time, so it stalls while Time.timeScale is 0.
            while (HoverBoardCamera.GetComponent<Camera>().farClipPlane < 100.0f)
            {
                HoverBoardCamera.GetComponent<Camera>().farClipPlane += 1;
                yield return new WaitForSeconds(0.01f);
            }
        }
    }

    //Rotate left tutorial
    public IEnumerator CheckRotationLeft()
    {
        // Waits until yaw drops to stoppingAngle or below, then hands over to the forward-movement
        // step.
        while (Prisoner2.transform.rotation.eulerAngles.y > stoppingAngle)
        {
            yield return new WaitForSeconds(0.1f);
        }
        enforceMoveForward();
    }

    private void EnableRotation()
    {
        OverrideRotateLeft = false;
        OverrideRotateRight = false;
    }

    public void ForceZoomButton()
    {
        if (DisableAllTutorials) return;
        // Makes the zoom prompt fire only once until ReInforceZoom clears ZoomLearned.
        if (ZoomLearned) return;
        Constants.AppendAndLog(ref Constants.EventTutorialString, ":DragToTarget");
        // Tells the GameManager found in the scene that the tutorial is overriding movement.
        GameObject.FindObjectOfType<GameManager>().MovementTutorialOverride = true;
        ZoomLearned = true;

       

        DisableAll();
        ZoomButton.gameObject.SetActive(true);
        zoomInOutBar.gameObject.SetActive(false);
        CancelAllAnim();
        

        // On the slow-motion tutorial level the camera may also start following the tutorial enemy
        // after a delay.
        if (Constants.Selected_Level == SlowMoTutorialNum)
        {
            StartCoroutine("FollowAfterDelay");
        }
       
        Invoke("disableAutoShoot", 0.5f);
        ToggleZoomHighlight.gameObject.SetActive(true);
        
        LeanTween.scale(ToggleZoomHighlight.gameObject, Vector3.one * 1.3f, 0.5f).setLoopPingPong();

    }

    private void disableAutoShoot()
    {
    }

    IEnumerator FollowAfterDelay()
    {
        yield return new WaitForSeconds(1.0f);

        // Following begins only when one or no enemy unit remains after the one-second scaled
        // wait.
        if (LMC.g_enemyUnitsRemaining <= 1)
        {
            StartCoroutine(followEnemy());
        }
    }

    public void ReInforceZoom()
    {
        if (DisableAllTutorials) return;
        Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapFire1");
        // Clearing EliminationShown here makes the next ForceElimination call show the Elimination
        // panel again.
        ZoomLearned = false;
        EliminationShown = false;
        ForceZoomButton();

        if (Constants.Selected_Level-1 != 3)
        {
            GameObject.FindObjectOfType<GameManager>().MovementTutorialOverride = true;
        }
        
    }

    /// <summary>
    /// The follow and movement-override part runs before the DisableAllTutorials check, so it still
    /// happens after the tutorial has ended, as long as gameplay tutorial 3 is unfinished.
    /// </summary>
    public void ForceFireButton()
    {
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            if (TutorialIsSlowMoPressed)
            {
                StartCoroutine(followEnemy(false));
            }

            GameObject.FindObjectOfType<GameManager>().MovementTutorialOverride = true;
        }
        if (DisableAllTutorials) return;
        DisableAll();
        if(!FireButton.gameObject.activeInHierarchy) {
            bulletCapacityText.gameObject.SetActive(true);
            currentBulletsText.gameObject.SetActive(true);
        
            FireHighlight.gameObject.SetActive(true);
           
            FireButton.gameObject.SetActive(true);
        }
        
        CancelAllAnim();
        Constants.AppendAndLog(ref Constants.EventTutorialString, ":ZoomSlider");
        // The fire highlight pulses to 1.1 times its size, smaller than the 1.3 used for the other
        // highlights.
        LeanTween.scale(FireHighlight.gameObject, Vector3.one * 1.1f, 0.5f).setLoopPingPong();
    }

    public void ForceSquadButton()
    {
        // Locks MouseLook movement while either the squad-change or gameplay tutorial 3 is
        // unfinished, and does so before the DisableAllTutorials check.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial() || !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
            GameObject.FindObjectOfType<MouseLook>().MovementTutorialOverride = true;

        if (DisableAllTutorials) return;
        DisableAll();
        if (SquadButton && !SquadButton.gameObject.activeInHierarchy)
        {
            SquadButton.gameObject.SetActive(true);
         }
        CancelAllAnim();
        Constants.AppendAndLog(ref Constants.EventTutorialString, ":ZoomSlider");
    }

    public void ForceSquadMemberChangeButton()
    {
        // Brings back the icon that Start hid for players who have not done the squad-change
        // tutorial.
        if (_squadIcon)
            _squadIcon.gameObject.SetActive(true);

        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial() || !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
            GameObject.FindObjectOfType<MouseLook>().MovementTutorialOverride = true;

        if (DisableAllTutorials) return;

        DisableAll();
        if (!SquadButton.gameObject.activeInHierarchy)
        {
            SquadButton.gameObject.SetActive(true);
        }
         
        CancelAllAnim();
        Constants.AppendAndLog(ref Constants.EventTutorialString, ":ZoomSlider");
        if(SquadHighlight) LeanTween.scale(SquadHighlight.gameObject, Vector3.one * 1.3f, 0.5f).setLoopPingPong();   
    }

    void animateStickyHighlight()
    {
        LeanTween.scale(SquadHighlight.gameObject, Vector3.one * 1.3f, 0.5f).setLoopPingPong();
    }

    public void ForceZoomScope()
    {
        // The event is appended to Constants.EventTutorialString before the DisableAllTutorials
        // check, so it is logged even when no prompt appears.
        Constants.AppendAndLog(ref Constants.EventTutorialString, ":TapZoom");
        if (DisableAllTutorials) return;
        DisableAll();
        ZoomScope.gameObject.SetActive(true);
        ZoomScopeHighlight.gameObject.SetActive(true);
        Invoke("disableAutoShoot", 0.5f);
        CancelAllAnim();
        zoomInOutBar.gameObject.SetActive(true);
    }

    public void ForceDrag()
    {
        if (DisableAllTutorials) return;
        DisableAll();
        Drag.gameObject.SetActive(true);
    }

    /// <summary>
    /// Starts true, so ForceElimination shows its panel only after slowMo or ReInforceZoom has set
    /// this to false.
    /// </summary>
    bool EliminationShown= true;
    public void ForceElimination()
    {
        CancelAllAnim();
        DisableAll();
        // The fire highlight and bullet texts are restored after DisableAll whether or not the
        // panel shows.
        if (!EliminationShown)
            Elimination.gameObject.SetActive(!EliminationShown);
        bulletCapacityText.gameObject.SetActive(true);
        currentBulletsText.gameObject.SetActive(true);
        FireHighlight.gameObject.SetActive(true);
        LeanTween.scale(FireHighlight.gameObject, Vector3.one * 1.1f, 0.5f).setLoopPingPong();
        EliminationShown = true;
        // Ends the tutorial: later calls to guarded methods such as ForceBeginButton, ForceDrag or
        // ForceZoomButton return at once.
        DisableAllTutorials = true;
        Constants.AppendAndLog(ref Constants.EventTutorialString, ":GoodJob");
    }


    /// <summary>
    /// Seconds the player gets to press slow motion before the forced prompt; slowMoWaitTimer is
    /// never reset here, so only the first run of startSlowMoWait actually waits.
    /// </summary>
    float slowMOWaitForUser = 3.0f;
    bool isFirstTime = true;
    IEnumerator startSlowMoWait() {
        // Restores normal time first, since the follow coroutines may have set timeScale to 0.
        Time.timeScale = 1;
        SlowMoBlockers.SetActive(true);
        // Sums Time.deltaTime once per frame; with the default of 3 seconds the loop ends on the
        // first frame the total exceeds 3.
        while (slowMoWaitTimer <= slowMOWaitForUser)
        {
            slowMoWaitTimer += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        
        // The forced slow-motion prompt and the enemy follow start only if slow motion was not
        // pressed in time and an enemy remains.
        if (!TutorialIsSlowMoPressed && LMC.g_enemyUnitsRemaining >= 1)
        {
            DisableAll();
            BreatherHighlight.parent.gameObject.SetActive(true);
            ForceSlowMO.gameObject.SetActive(true);
            StartCoroutine("FollowTutorialEnemy");
        }
    }

    /// <summary>
    /// Turns the player's main object toward the tutorial enemy's head each frame until the head
    /// object is missing or the enemy's health reaches 0.
    /// </summary>
    public IEnumerator followEnemy(bool is_squad_case = false)
    {
        CameraFollowingEnemy = true;
        Hit_Head enemey_head = SlowMOTutorialEnemy.GetComponentInChildren<Hit_Head>();
        GameObject target = null;
        if (enemey_head)
        {
            target = enemey_head.gameObject;
        }
        EnemyScript health = SlowMOTutorialEnemy.GetComponent<EnemyScript>();

        while (target != null && health.currentHealth > 0)
        {
            GameObject mainplayerObject = SingeltonBase<GameManager>.Instance.fpsController.FPSmain;

            // Aims 0.2 units above the head object's position.
            Vector3 dir = new Vector3(target.transform.position.x, target.transform.position.y+0.2f, target.transform.position.z) - mainplayerObject.transform.position;

            Quaternion rot = Quaternion.LookRotation(dir);

            // Quaternion.Lerp clamps t to 1, and Time.time * 2 passes 1 after half a second of
            // game time, so from then on the rotation is set straight to the target each frame.
            mainplayerObject.transform.rotation = Quaternion.Lerp(mainplayerObject.transform.rotation, rot, Time.time * 2);

            followTime += Time.deltaTime;
            // followTime is a class field that keeps growing between calls, and isFirstTime only lets the
            // freeze happen once per manager. The freeze after three seconds is skipped for the
            // squad case and once zoom has been pressed.
            if (!is_squad_case && followTime >= 3 && isFirstTime && !TutorialZoomPressed && LMC.g_enemyUnitsRemaining >= 1)
            {
                Time.timeScale = 0;
                isFirstTime = false;
                SlowMoBlockers.SetActive(true);
            }
            // WaitForEndOfFrame does not depend on Time.timeScale, so the loop keeps turning the
            // camera during the freeze, while followTime stops growing because deltaTime is 0.
            yield return new WaitForEndOfFrame();
        }
        CameraFollowingEnemy = false;
    }

    IEnumerator FollowTutorialEnemy()
    {
        // These locals hide the fields followTime and isFirstTime, so this freeze can happen again on every
        // run of this coroutine, unlike the one in followEnemy.
        float followTime = 0;
        CameraFollowingEnemy = true;
        bool isFirstTime = true;
        SingeltonBase<GameManager>.Instance.MovementTutorialOverride = true;
        Hit_Head enemey_head = SlowMOTutorialEnemy.GetComponentInChildren<Hit_Head>();
        GameObject target = null;
        if (enemey_head)
        {
            target = enemey_head.gameObject;
        }
        EnemyScript health = SlowMOTutorialEnemy.GetComponent<EnemyScript>();
        // Besides the enemy dying, an active kill shot also ends the follow; unlike followEnemy,
        // the target here has no height offset.
        while (health.currentHealth > 0 && !Constants.KillShotActive)
        {
            GameObject mainplayerObject = SingeltonBase<GameManager>.Instance.fpsController.FPSmain;

            Vector3 dir = target.transform.position - mainplayerObject.transform.position;

            Quaternion rot = Quaternion.LookRotation(dir);

            mainplayerObject.transform.rotation = Quaternion.Lerp(mainplayerObject.transform.rotation, rot, Time.time * 2);
            
            followTime += Time.deltaTime;
            // The freeze comes after 2 seconds here, against 3 in followEnemy, and is skipped once
            // slow motion has been pressed.
            if (followTime >= 2 && isFirstTime && !TutorialIsSlowMoPressed && LMC.g_enemyUnitsRemaining >= 1)
            {

                Time.timeScale = 0;
                isFirstTime = false;
                SlowMoBlockers.SetActive(true);
            }
            yield return new WaitForEndOfFrame();
        }
        CameraFollowingEnemy = false;

    }

    /// <summary>
    /// Reads the class fields followTime and isFirstTime, so it has no effect once followEnemy has
    /// already frozen time and cleared isFirstTime.
    /// </summary>
    private void stopMovement()
    {
        if (followTime >= 2 && isFirstTime && !TutorialIsSlowMoPressed)
        {
            Time.timeScale = 0;
            isFirstTime = false;
        }
    }

    public void slowMo()
    {
        // first_time is cleared at the end, so the slow-motion step runs at most once per manager.
        if (first_time)
        {
            CancelAllAnim();
            DisableAll();
            SlowMO.gameObject.SetActive(true);
            GameObject.FindObjectOfType<GameManager>().MovementTutorialOverride = true;
            StartCoroutine("startSlowMoWait");
            // Lets the next ForceElimination call show the Elimination panel.
            EliminationShown = false;
            ZoomButton.gameObject.SetActive(false);
            FireButton.gameObject.SetActive(false);
            ZoomScope.gameObject.SetActive(false);
            BreatherHighlight.parent.gameObject.SetActive(true);
            
            LeanTween.scale(BreatherHighlight.gameObject, Vector3.one * 1.3f, 0.5f).setLoopPingPong();
            first_time = false;
        }
    }

    bool first_time = true;
    private bool slowTutorialBoxDisplayed = false;

    /// <summary>
    /// Hides every prompt, highlight and HUD element the tutorial controls; only SquadButton and
    /// ForceSlowMO are null-checked, so every other referenced Transform must be assigned.
    /// </summary>
    public void DisableAll()
    {
        BeginButton.gameObject.SetActive(false);
        ZoomButton.gameObject.SetActive(false);
        FireButton.gameObject.SetActive(false);
        ZoomScope.gameObject.SetActive(false);
        Drag.gameObject.SetActive(false);
        SlowMO.gameObject.SetActive(false);
        Elimination.gameObject.SetActive(false);
        if(SquadButton)
            SquadButton.gameObject.SetActive(false);
        if (ForceSlowMO)
            ForceSlowMO.gameObject.SetActive(false);
        ToggleZoomHighlight.gameObject.SetActive(false);
        pauseButton.gameObject.SetActive(false);
        FireHighlight.gameObject.SetActive(false);
        bulletCapacityText.gameObject.SetActive(false);
        currentBulletsText.gameObject.SetActive(false);
        BreatherHighlight.parent.gameObject.SetActive(false);
        ZoomScopeHighlight.gameObject.SetActive(false);
        // Releases the scope zoom button state so a hidden zoom control is not left pressed.
        szs.ButtonUp();
        zoomInOutBar.gameObject.SetActive(false);
    }
    
    /// <summary>
    /// LeanTween.cancel stops a tween where it is, so the scales are reset to one afterwards to
    /// avoid leaving a highlight at a part-way pulse size.
    /// </summary>
    private void CancelAllAnim() {
       if(SquadHighlight)
       LeanTween.cancel(SquadHighlight.gameObject);
        LeanTween.cancel(BeginHighlight.gameObject);
        LeanTween.cancel(ZoomScopeHighlight.gameObject);
        LeanTween.cancel(ToggleZoomHighlight.gameObject);
        LeanTween.cancel(FireHighlight.gameObject);
        BeginHighlight.localScale = Vector3.one;
        ZoomScopeHighlight.localScale = Vector3.one;
        ToggleZoomHighlight.localScale = Vector3.one;
        FireHighlight.localScale = Vector3.one;
    }
}
