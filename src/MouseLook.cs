/*
 * Drives a first-person sniper rig in Unity. Drag gestures steer the camera. A held fire button
 * (touch or Space) tries a shot on every Update, and the gun's cooldown decides whether one
 * leaves. Zoom, reloads, slow motion and the final cinematic kill shot run as coroutines or
 * LeanTween tweens on this component. A shot casts a ray from bulletCastPoint along the forward
 * axis, damages the hit EnemyScript (double damage on an object named "Head") and spawns pooled
 * effects. Gun stats come from updateGun or updateGunAndSquadMember, and state is shared through
 * static Constants fields and the hit field, while SloMoScale rescales timed steps whenever slow
 * motion lowers Time.timeScale.
 */
using GameAnalyticsSDK;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
    public enum RotationAxes : int
    {
        MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2
    }

    /// <summary>
    /// Effect prefabs for bullets; StickbulletLight is the one this class instantiates on sticky
    /// hits, parenting it to the enemy and destroying it after two seconds.
    /// </summary>
    [Serializable]
    public struct BulletType
    {
        public GameObject NormalBullet;
        public GameObject StickyBullet;
        public GameObject StickyBulletExplosion;
        public GameObject StickbulletLight;
    }

    /// <summary>
    /// Seconds Start waits before it initializes, and also the delay disableBloodSplat waits before
    /// hiding BloodSplat.
    /// </summary>
    private const float BLOODSPLAT_DISABLE_TIME = 0.2f;

    public BulletType _bulletType;
    public AudioSource BulletHitSound;
    public AudioSource SloMoSound;

    public RotationAxes axes;
    public float noZoomSensitivity;
    public float zoomSensitivity;
    /// <summary>
    /// Drag multiplier in use: noZoomSensitivity while unzoomed, zoomSensitivity once
    /// OnScopeViewActive has finished, and back to noZoomSensitivity in
    /// setPlayerAndGunPositionInZoomOutMode.
    /// </summary>
    private float currentSensitivity;
    public Animator _SniperAnimator;
    /// <summary>
    /// Current pitch in degrees, held with the opposite sign of the local X Euler angle so that it
    /// matches the -rotationY used when OnDrag rebuilds the rotation; OnDrag clamps it to
    /// minimumY..maximumY.
    /// </summary>
    private float rotationY;
    private bool isDown;
    /// <summary>
    /// Fire gate: OnTap clears it on each shot and enableFireWRTRateOfFire sets it again after the
    /// cooldown; OnEnable and enableFireControl also set it, disableFireControl clears it.
    /// </summary>
    public bool canFire;
    private bool HitYes;
    private float FIRE_RATE;
    private int mGrenadeLauncherReLoadingTime;
    private int mGrenadeLauncherTotalDelay;
    private FingerGestures.SwipeDirection direction;
    private float rotationX;
    private float dragX;
    private float dragY;
    private float missionStartTime;
    private float missionEndTime;
    public GameObject[] GunsSection;
    /// <summary>
    /// Shared ray result written every 0.1 s by WarnCivilianAim, by each shot in OnTap and by
    /// PerformRaycast; getBulletHitTransform and the non-final branch of PlayKillShot read
    /// whichever write came last.
    /// </summary>
    private RaycastHit hit;
    private RaycastHit hit1;
    private RaycastHit hit2;
    private RaycastHit hit3;
    private RaycastHit hit4;
    public Transform bulletCastPoint;
    private float mBulletDamage;
    public GameObject BloodSplat;
    public DragRecognizer drag;
    /// <summary>
    /// One-based gun id (GunSelected + 1); it picks the sound in loadGunSound and the reload sound
    /// range in playReloadSound.
    /// </summary>
    private int CurrentGun;
    public bool isMovementDisabled;
    public bool isZoomSlider;
    public AudioSource[] gunSounds;
    private AudioSource cg1Sound;
    private AudioSource cg2Sound;
    private HudScript hud;
    private float AirGunCapacity;
    private float AirGunReloadtime;
    /// <summary>
    /// reloadBullets resets it to 0; drawNow waits in steps while it is below 5.
    /// </summary>
    private int Count;
    private float progress;
    /// <summary>
    /// True while reloadBullets waits, so an empty clip held under the fire button does not start a
    /// second reload each frame.
    /// </summary>
    private bool loading;
    public GameObject Guns;
    private bool isPressed;
    private bool isStickyBullet;
    private Rect box2;
    private GameObject[] gos;
    private AudioSource emptyGunSound;
    private int firePtIndex;
    private int fireMaterialId;
    public bool isZoomed;
    public float minStabilityOffset;
    public bool overrideStability;
    public GameObject CameraParent;
    /// <summary>
    /// True while a ShakeZoom sway tween runs; Update starts a new sway only when it is false and
    /// cancels the running one when zoom ends.
    /// </summary>
    private bool isTweening;
    public ScopeZoomScript scopeSlider;
    public GameObject beginScreen;
    public Text gunCapacity;
    public Text gunBullets;
    private int bulletsFired;
    public Text MissionObjective;
    private int totalEnemyCount;
    public Transform shellTransform;
    public GameObject currentMuzzle;
    public GameObject killshotShell;
    public GameObject bloodHitEffect;
    public GameObject promoPanel;
    public bool MovementTutorialOverride;
    public Animation KillShotCamera;
    /// <summary>
    /// Zero-based index into LoadGunData's GunDataList and into GunsSection.
    /// </summary>
    private int GunSelected;
    private bool fDown;
    private Vector3 orignalPosBeforeAnim;
    public ScopeZoomScript szs;
    private bool found;
    public Transform TransForBlood;
    /// <summary>
    /// Set when OnTap leaves zoom to reload; reloadBullets toggles zoom back on afterwards and
    /// clears it.
    /// </summary>
    private bool ZoomBack;
    /// <summary>
    /// Yaw and pitch the drags have asked for; rotationX and rotationY ease toward them in OnDrag,
    /// and OnFingerDown resets them to the current orientation.
    /// </summary>
    private float TargetX;
    private float TargetY;
    private float LastX;
    private float LastY;
    public GameObject killShotBullet;
    public GameObject stickmanModel;
    public GameObject stickmanModelZoom;
    private EnemyScript enemy;
    private RaycastHit PosForKillShot;
    /// <summary>
    /// Set by killShot; while true OnTap skips its zoomed recoil kick.
    /// </summary>
    private bool KillshotPlaying;
    public bool KillshotEnded;
    private bool isPlayZoomedAnimation;
    private DummyScript dummy;
    private GameObject enemytoLook;
    private EmptyScript lookAtHelper;
    public GameObject binoculour;
    private PoolingSystem poolingSystem;
    private GameObject currentGunSound;

    public float minimumY = -60f;
    public float maximumY = 60f;
    /// <summary>
    /// Cleared at the start of each drag and set again by onUp.
    /// </summary>
    private bool isTouchOver = true;
    private bool SwitchMuzzle = true;
    private float b2width = 80f;
    private float b2height = 40f;
    public float minFOV = 10f;
    public float maxFOV = 45f;
    [Range(0f, 1f)]
    public float zoomLevel = 0.1f;
    public float defaultFOV = 60f;
    [Range(0f, 1f)]
    public float Stability = 0.5f;
    public float maxStabilityOffset = 5f;
    /// <summary>
    /// Replaced in Start by the Guns object's actual local position.
    /// </summary>
    private Vector3 GunPosition = new Vector3(0f, 0f, -0.96f);
    /// <summary>
    /// Seconds between shots, handed to enableFireWRTRateOfFire; filled from gun data or from
    /// preferences when a gun is loaded.
    /// </summary>
    private float rateOfFire = 1f;
    public float recoilThreshold = 0.4f;
    public float recoilTime = 0.2f;
    private float Speed = 3f;
    private bool waiting = true;
    private string[] KillShotAnimations = new string[] { "KillshotCamera", "KillshotCamera2", "ZoomedKillshotCamera", "KillshotCamera 1", "KillshotCamera 2" };
    /// <summary>
    /// Slow-motion compensation: 1 normally and 15 while StartSloMo has Time.timeScale at 0.1, so a
    /// lerp that multiplies Time.deltaTime by it advances at 0.1 * 15 = 1.5 times its real-time
    /// rate.
    /// </summary>
    public float SloMoScale = 1f;
    /// <summary>
    /// Slow-motion budget in SloMoScale-weighted seconds that ConsumeSloMo spends; SloMoRefillTime
    /// is how long RefillSloMo takes before the HUD allows slow motion again.
    /// </summary>
    private float SloMoTime = 15f;
    private float SloMoRefillTime = 10f;

    /// <summary>
    /// Raised by TriggerPanic on every fire press; starting from an empty delegate lets it be
    /// invoked with no subscribers and no null check.
    /// </summary>
    public static event Action PlayerFire = delegate { };

    /// <summary>
    /// Returns the transform from the last raycast stored in hit, which may come from the
    /// civilian-warning poll rather than from a shot.
    /// </summary>
    public Transform getBulletHitTransform()
    {
        return hit.transform;
    }

    // Use this for initialization
    private IEnumerator Start()
    {
        // Start runs as a coroutine: the mission clock starts now, then everything else waits 0.2
        // s of scaled time.
        missionStartTime = Time.time;
         yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);

        Constants.KillShotActive = false;

        GetComponent<CameraFade>().Fade();
        Constants.SNIPER_3D_GAMEPLAY_TUTORIAL = Sniper3DTutorialPreferenceManager.
                    GetHasBeenThroughGamePlayTutorial();

        _SniperAnimator.SetTrigger("DrawGunPose");

        // Seeds the look angles from the current transform; pitch takes the negated X Euler angle
        // to match the convention OnDrag uses.
        rotationX = transform.localEulerAngles.y;
        rotationY = -transform.localEulerAngles.x;

        TargetX = rotationX;
        TargetY = rotationY;


        if (LMC.currentLevelData != null)
        {
            // Total enemy count for the level, summed over the level data's per-group counts;
            // skipped when no level data is loaded.
            totalEnemyCount = Methods.calculateSum(LMC.currentLevelData.enemyCount);
        }
        GunPosition = Guns.transform.localPosition;

        // An 80 by 40 rectangle centered on screen; on a 1920 by 1080 screen its corner sits at
        // (920, 520).
        box2 = new Rect(Screen.width / 2 - b2width / 2,
                         Screen.height / 2 - b2height / 2,
                         b2width, b2height);

        hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();

        // Starts the endless 0.1 s poll that shows or hides the civilian warning for whatever is
        // under the crosshair.
        StartCoroutine(WarnCivilianAim());

        setGunsFiringRate();

        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }

        // This capacity is replaced by updateGun below, which takes the clip size from the gun
        // data.
        AirGunCapacity = PreferenceManager.getAirGunCapacity(CurrentGun);

        currentSensitivity = noZoomSensitivity;

        // updateGun has to run before the ammo labels are written because it sets AirGunCapacity;
        // a clip of 10 shows "10" and "/10".
        updateGun();
        gunCapacity.text = "/" + AirGunCapacity; //totalbullets
        gunBullets.text = AirGunCapacity.ToString();//currentBullets

        // Resting gun position; zooming in moves the gun to y = -40 and zooming out restores this
        // value.
        orignalPosBeforeAnim = Guns.transform.localPosition;

        Constants.missionEnded = false;

        // Weapon sway stays off until the third gameplay tutorial has been completed.
        if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3() && GetComponentInChildren<WeaponSway>())
        {
            GetComponentInChildren<WeaponSway>().enabled = false;
        }
    }

    void spawnFireEffect()
    {
    }

    /// <summary>
    /// Sets the zoom range to 40 degrees at its widest and 40 divided by the selected gun's GunZoom
    /// at its narrowest: a zoom of 4 gives minFOV 10. It reads GunSelected, so that field must
    /// already hold the current gun.
    /// </summary>
    void CalculateZoomMin(int Gun)
    {
        /**
         * If zooming goes slow or fast, 
         * we can change maxFOV for all the guns.
         */
        float maxFOV = 40; 
        float zoomValue = SingeltonBase<LoadGunData>.Instance.GunDataList[GunSelected].GunZoom;
        this.minFOV = maxFOV * (1f / zoomValue);
        this.maxFOV = 40;
    }

    /// <summary>
    /// Shows GunsSection[x] and hides the rest of indices 0 to 11; GunsSection must have at least
    /// 12 entries, and an x outside 0..11 leaves all twelve hidden.
    /// </summary>
    public void setSpecificGun(int x)
    {
        for (int i = 0; i < 12; i++)
        {
            if (i == x)
                GunsSection[i].SetActive(true);
            else
                GunsSection[i].SetActive(false);
        }
    }

    /// <summary>
    /// Loads the saved gun choice and copies clip size, damage, sway ceiling, zoom range and rate
    /// of fire from LoadGunData, then shows only that gun's model.
    /// </summary>
    void updateGun()
    {
        GunSelected = PreferenceManager.getSelectedGun();

        if (promoPanel)
        {
            promoPanel.SetActive(false);
        }

        CurrentGun = GunSelected + 1;

        // The matching gun sound is picked one second later; until loadGunSound runs,
        // currentGunSound keeps its previous value.
        Invoke("loadGunSound", 1f);

        AirGunCapacity = SingeltonBase<LoadGunData>.Instance.GunDataList[GunSelected].GunClipSize;
        AirGunReloadtime = 2f;
        fireMaterialId = GunSelected + 1;
        mBulletDamage = SingeltonBase<LoadGunData>.Instance.GunDataList[GunSelected].GunDamage;

        if (!overrideStability)
        {
            // Higher GunStability lowers the sway ceiling from its base of 5 that ShakeZoom draws
            // from; with overrideStability set, the inspector value stays.
            maxStabilityOffset = 5 * (1 - (SingeltonBase<LoadGunData>.Instance.GunDataList[GunSelected].GunStability / 100));
        }
        CalculateZoomMin(GunSelected);
        rateOfFire = SingeltonBase<LoadGunData>.Instance.GunDataList[GunSelected].GunRateOfFire;
        
        for (int i = 0; i < 12; i++)
        {
            if (i == GunSelected)
                GunsSection[i].SetActive(true);
            else
                GunsSection[i].SetActive(false);
        }
        setGunsFiringRate();
    }

    /// <summary>
    /// Same derivation with a caller-given wide limit: maxFOV 30 and GunZoom 3 give a zoom range of
    /// 10 to 30 degrees.
    /// </summary>
    void CalculateZoomMin(int Gun, float maxFOV)
    {
        /**
         * If zooming goes slow or fast, 
         * we can change maxFOV for all the guns.
         */
        float zoomValue = SingeltonBase<LoadGunData>.Instance.GunDataList[Gun].GunZoom;
        this.minFOV = maxFOV * (1f / zoomValue);
        this.maxFOV = maxFOV;
    }

    /// <summary>
    /// Switches to a squad member: sets the parent PlayerScript's max and current health, then
    /// loads the member's gun like updateGun, taking stability and rate of fire from preferences
    /// and the wide zoom limit from member stats.
    /// </summary>
    public void updateGunAndSquadMember(SquadMembersStats.SquadMember SquadMemberId, float _currentHealth)
    {
        PlayerScript script = GetComponentInParent<PlayerScript>();
        script.MaxHealth = SquadMembersStats.getInstance().getSquadMembersHealth(SquadMemberId);
        script.playerCurrentHealth = _currentHealth;

        // The member's selected gun id is one-based, hence the minus one.
        GunSelected = SquadMembersStats.getInstance().getSelectedGun(SquadMemberId) - 1;

        CurrentGun = GunSelected + 1;

        // Invoke with zero delay queues loadGunSound rather than running it in place.
        Invoke("loadGunSound", 0f);

        AirGunCapacity = SingeltonBase<LoadGunData>.Instance.GunDataList[GunSelected].GunClipSize;
        AirGunReloadtime = 2f;
        fireMaterialId = GunSelected + 1;
        mBulletDamage = SingeltonBase<LoadGunData>.Instance.GunDataList[GunSelected].GunDamage;

        if (!overrideStability)
        {
            // Member accuracy scales gun stability before the ceiling is derived: stability 80 and
            // accuracy 0.5 give 5 * (1 - 40 / 100) = 3.
            maxStabilityOffset = 5f * (1f - ((PreferenceManager.getAirGunStability(GunSelected) * SquadMembersStats.getInstance().getSquadMembersAccuracy(SquadMemberId)) / 100f));
        }
        //data-drive the zoom max threshold of each squad member
        CalculateZoomMin(GunSelected, SquadMembersStats.getInstance().getSquadMembersMaxFOV(SquadMemberId));
        rateOfFire = PreferenceManager.getAirGunRateOfFire(GunSelected);

        for (int i = 0; i < 12; i++)
        {
            if (i == GunSelected)
                GunsSection[i].SetActive(true);
            else
                GunsSection[i].SetActive(false);
        }

        setGunsFiringRate();
    }

    /// <summary>
    /// Shows the muzzle flash object for 0.05 s of scaled time.
    /// </summary>
    private IEnumerator animateMuzzle()
    {
        currentMuzzle.SetActive(true);
        yield return new WaitForSeconds(0.05f);
        currentMuzzle.SetActive(false);
    }

    void OnFingerUp()
    {
    }

    /// <summary>
    /// Re-arms firing and subscribes to drag and finger-down events; drag must be assigned, and
    /// OnDisable removes both handlers.
    /// </summary>
    void OnEnable()
    {
        canFire = true;
        drag.OnGesture += OnDrag;
        drag.GetComponent<FingerDownDetector>().OnFingerDown += OnFingerDown;
    }

    void OnDisable()
    {
        // Restores normal pitch on the gun sound, which ConsumeSloMo lowers to 0.5 during slow
        // motion.
        if (currentGunSound)
        {
            currentGunSound.GetComponent<AudioSource>().pitch = 1f;
        }
        drag.OnGesture -= OnDrag;
        if (drag)
        {
            drag.GetComponent<FingerDownDetector>().OnFingerDown -= OnFingerDown;
        }
    }

    /// <summary>
    /// Resynchronizes the drag targets with the real rotation at each touch, so rotations made
    /// elsewhere (recoil tweens, TutorialAim, LookAtEnemyCoRoutine) are not undone by OnDrag easing
    /// back to stale targets.
    /// </summary>
    void OnFingerDown(FingerDownEvent ev)
    {
        rotationX = transform.localEulerAngles.y;
        rotationY = -transform.localEulerAngles.x;

        TargetX = rotationX;
        TargetY = rotationY;
    }

    /// <summary>
    /// Zoomed sway: tweens CameraParent over 5 s to an angle of sin(time * 0.5) times a random
    /// amplitude. With Stability 0.5, minStabilityOffset 0 and maxStabilityOffset 5, the X
    /// amplitude is drawn from 0.5 to 4.5 degrees; ShakeDone then lets Update start the next sway.
    /// </summary>
    void ShakeZoom()
    {
        isTweening = true;
        LeanTween.rotateLocal(CameraParent,
        new Vector2(
            (Mathf.Sin(Time.time * 0.5f) * UnityEngine.Random.Range(minStabilityOffset + Stability, maxStabilityOffset - Stability)),
            (Mathf.Sin(Time.time * 0.5f) * UnityEngine.Random.Range(minStabilityOffset, maxStabilityOffset))),
            5f).setOnComplete(ShakeDone).setEase(LeanTweenType.easeInOutCubic).setUseEstimatedTime(true);

    }

    void ShakeDone()
    {
        isTweening = false;
    }

    // Update is called once per frame

    void Update()
    {
        // Space works as a keyboard fire button; fDown makes sure onUp only follows a Space press.
        if (UnityEngine.Input.GetKeyDown(KeyCode.Space))
        {
            onDown();
            fDown = true;
        }

        if (fDown && Input.GetKeyUp(KeyCode.Space))
        {
            onUp();
            fDown = false;
        }

        if (isZoomed)
        {
            // Eases the view toward the slider's zoom: minFOV 10, maxFOV 40 and zoomLevel 0.1 give
            // a target of 30 * 0.1 + 10 = 13 degrees, approached faster in slow motion through
            // SloMoScale.
            GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView,
                                                (maxFOV - minFOV) * zoomLevel + minFOV, Time.deltaTime * SloMoScale * 2);
        }

        if (isZoomed && !isTweening)
        {
            ShakeZoom();
        }
        else if (!isZoomed && isTweening)
        {
            LeanTween.cancel(CameraParent);
            isTweening = false;
        }

        // While fire is held, OnTap runs every frame; canFire and the clip count decide whether a
        // shot actually leaves, and a pause or disabled movement skips the call.
        if (isPressed)
        {
            if (Methods.isPaused())
            {
                return;
            }

            if (isMovementDisabled)
            {
                return;
            }

            if (isStickyBullet)
            {
                OnTap(isStickyBullet);
            }
            else
            {
                OnTap();
            }
        }

    }

    public void disableIsPressed()
    {
        isPressed = false;
    }

    /// <summary>
    /// Two-stage zoom-in: isZoomed turns on after 0.1 s so Update starts narrowing the view, and
    /// 0.3 s later the gun drops out of view, the hands hide, sensitivity switches and the FOV
    /// jumps to defaultFOV - 5. Waits divide by SloMoScale, so at SloMoScale 15 and timeScale 0.1
    /// the first lasts about 0.067 real seconds.
    /// </summary>
    private IEnumerator OnScopeViewActive()
    {
        yield return new WaitForSeconds(0.1f / SloMoScale);

        isZoomed = true;

        yield return new WaitForSeconds(0.3f / SloMoScale);

        Guns.transform.localPosition = new Vector3(0, -40, -0.96f);

        SkinnedMeshRenderer HandsMesh = _SniperAnimator.GetComponentInChildren<SkinnedMeshRenderer>();

        if (HandsMesh != null)
        {
            HandsMesh.enabled = false;
        }

        Vector3 orignalPos = orignalPosBeforeAnim;
        orignalPos.y = -40;
        Guns.transform.localPosition = orignalPos;

        currentSensitivity = zoomSensitivity;

        Constants.ZoomPressed = true;

        GetComponent<Camera>().fieldOfView = defaultFOV - 5;

        yield break;
    }

    /// <summary>
    /// Undoes OnScopeViewActive at once: shows the hands, restores the gun position and the
    /// unzoomed sensitivity, clears isZoomed and resets the FOV.
    /// </summary>
    public void setPlayerAndGunPositionInZoomOutMode()
    {

        SkinnedMeshRenderer HandsMesh = _SniperAnimator.GetComponentInChildren<SkinnedMeshRenderer>();
        HandsMesh.enabled = true;

        Guns.transform.localPosition = orignalPosBeforeAnim;

        currentSensitivity = noZoomSensitivity;

        isZoomed = false;
        GetComponent<Camera>().fieldOfView = defaultFOV;
    }

    public void setSniperAnimation(String State, bool value)
    {
        _SniperAnimator.SetBool(State, value);
    }


    /// <summary>
    /// Zoom is toggled through the HUD rather than directly here.
    /// </summary>
    public void ToggleZoom()
    {
        hud.ToggleZoom();
    }

    /// <summary>
    /// Ignored when already zoomed. In levels below 5, before the gameplay tutorial is done, it
    /// also makes the tutorial manager force the fire button.
    /// </summary>
    public void ZoomIn()
    {
        if (isZoomed)
        {
            return;
        }

        if (Constants.Selected_Level < 5 &&
            !Constants.SNIPER_3D_GAMEPLAY_TUTORIAL)
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceFireButton();
        }

        StartCoroutine("OnScopeViewActive");
    }

    public void TriggerPanic()
    {
        PlayerFire();
    }

    /// <summary>
    /// Starts holding fire for sticky shots: Update then calls OnTap(true). Unzoomed it triggers
    /// the Fire animation; zoomed it plays the HUD scope recoil while more than one enemy unit
    /// remains.
    /// </summary>
    public void onDownSticky()
    {
        hud.setStickyPressedSprite();
        isPressed = true;
        isStickyBullet = true;
        TriggerPanic();

        if (!isZoomed)
        {
            _SniperAnimator.SetTrigger("Fire");
        }
        else
        {
            if(LMC.g_enemyUnitsRemaining > 1)
            {
                hud.RecoilScope();
            }
        }

        if (!canFire)
        {
            return;
        }
    }


    /// <summary>
    /// Starts holding fire for normal shots and raises PlayerFire. In the slow-motion tutorial
    /// level it nudges the player toward zoom instead of playing the HUD scope recoil, which
    /// otherwise runs while more than one enemy unit remains.
    /// </summary>
    public void onDown()
    {
        isPressed = true;
        TriggerPanic();

        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum &&
            !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ReInforceZoom();
        }
        else
        {
            if(LMC.g_enemyUnitsRemaining > 1)
            {
                hud.RecoilScope();
            }
        }

        if (!canFire)
        {
            return;
        }
    }

    /// <summary>
    /// Ends the hold so Update stops calling OnTap, and restores the sticky button sprite if a
    /// sticky hold was active.
    /// </summary>
    public void onUp()
    {
        if (isStickyBullet)
        {
            hud.setStickyUpSprite();
        }

        isTouchOver = true;
        isPressed = false;
        isStickyBullet = false;
    }


    void setGunsFiringRate()
    {
        float firingRate = getAirgunRate(CurrentGun);

        if (firingRate < 90)
            FIRE_RATE = 1f - (float)(firingRate * 0.01);
        else
            FIRE_RATE = 0.1f;

        FIRE_RATE = 0.2f;
    }

    /// <summary>
    /// Cooldown split into two halves, each divided by SloMoScale and measured in scaled time: rate
    /// 1 gives 1 s normally, and in slow motion 2 * 0.5 / 15 = 0.067 scaled seconds, about 0.67
    /// real seconds at timeScale 0.1.
    /// </summary>
    IEnumerator enableFireWRTRateOfFire(float rof)
    {
        yield return new WaitForSeconds((rof * (1f/2f)) / (SloMoScale));

        yield return new WaitForSeconds((rof * (1f / 2f)) / (SloMoScale));
        canFire = true;
    }


    IEnumerator drawNow()
    {
        yield return new WaitForSeconds(0.1f);

        while (Count < 5)
        {
            yield return new WaitForSeconds(AirGunReloadtime / 5);
        }
    }

    /// <summary>
    /// Waits AirGunReloadtime scaled by the current timeScale, so a 2 s reload lasts about 2 real
    /// seconds whether or not slow motion is on (0.2 scaled seconds at timeScale 0.1).
    /// </summary>
    IEnumerator reloadBullets()
    {
        _SniperAnimator.SetTrigger("Reload");

        loading = true;

        yield return new WaitForSeconds(AirGunReloadtime * Time.timeScale);

        // Resetting the shared shot counter is what refills the clip, since OnTap compares it with
        // AirGunCapacity.
        Constants.Bullet_Fired = 0;

        loading = false;
        Count = 0;

        // Returns to zoom if OnTap left it to reload.
        if (ZoomBack)
        {
            ZoomBack = false;
            ToggleZoom();
        }

        gunCapacity.text = "/" + AirGunCapacity; //totalbullets
        gunBullets.text = AirGunCapacity.ToString();//currentBullets
    }

    /// <summary>
    /// Picks a reload sound by one-based gun id: ids 0 to 4, 12 to 15, 8 to 11 and 20 to 27 play
    /// the sniper reload after one second, ids 5 to 7 and 16 to 19 play the automatic reload at
    /// once, and any other id plays nothing.
    /// </summary>
    void playReloadSound()
    {
        if ((CurrentGun >= 0 && CurrentGun <= 4) || (CurrentGun >= 12 && CurrentGun <= 15))
        {
            StartCoroutine("PlayDelayedReloadSound");
        }
        else if ((CurrentGun >= 5 && CurrentGun <= 7) || (CurrentGun >= 16 && CurrentGun <= 19))
        {
            Methods.playSound(Constants.getAudioFromContainer("AutoReload"));
        }
        else if ((CurrentGun >= 8 && CurrentGun <= 11)  || (CurrentGun >= 20 && CurrentGun <= 27))
        {
            StartCoroutine("PlayDelayedReloadSound");
        }
        
    }

    /// <summary>
    /// Polls every 0.1 s for what lies under the crosshair and shows the civilian warning only when
    /// the ray hits a "Head" object or something tagged enemy whose EnemyScript is marked civilian.
    /// </summary>
    IEnumerator WarnCivilianAim()
    {
        bool isInTutorial = false;

        if (!Constants.SNIPER_3D_GAMEPLAY_TUTORIAL &&
            (Constants.Selected_Level - 1) == 0)
        {
            StartCoroutine(TutorialAim());
            isInTutorial = true;
        }

        while (isInTutorial)
        {
            yield return new WaitForSeconds(0.1f);
        }

        while (true)
        {
            // Writes the shared hit and enemy fields on every pass.
            if (Physics.Raycast(bulletCastPoint.position,
                            transform.forward, out hit))
            {
                if (hit.collider.gameObject.name.Equals("Head") || hit.transform.tag.Equals("enemy"))
                {
                    enemy = hit.transform.GetComponent<EnemyScript>();

                    if (enemy && enemy.isCivilian)
                    {
						hud.ShowCivilianWarning (true);
                    }
                    else
                    {
						hud.ShowCivilianWarning (false);
                    }
                }
                else
                {
					hud.ShowCivilianWarning (false);
                }
            }
            else
            {
				hud.ShowCivilianWarning (false);
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// First-level aim assist: every 0.1 s it casts through everything ahead, and on the first
    /// TutorialEnemy it snaps the view onto it, prompts zoom and deactivates that target.
    /// </summary>
    IEnumerator TutorialAim()
    {
        bool complete = false;

        while (!complete)
        {
            RaycastHit[] allHitInfo = Physics.RaycastAll(bulletCastPoint.position,
                                                      transform.forward);

            foreach (RaycastHit hit in allHitInfo)
            {
                if (hit.collider.tag.Equals("TutorialEnemy"))
                {
                    if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && 
                        !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
                    {
                        SingeltonBase<GAManager>.Instance.LogDesignEvent(
                            "Mission" + Constants.Selected_Level + ":Tutorial:Drag");
                    }

                    // Aims 3 units above the target's pivot, with a slight forward offset.
                    transform.LookAt(hit.collider.gameObject.transform.position + new
                    Vector3(0, 3, 0.02f));

                    FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomButton();

                    complete = true;

                    // Deactivating the target and setting complete stop the loop after this pass.
                    hit.collider.gameObject.SetActive(false);

                    break;
                }
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Plays the sniper reload sound one second of scaled time after it starts.
    /// </summary>
    IEnumerator PlayDelayedReloadSound()
    {
        yield return new WaitForSeconds(1);
       Methods.playSound(Constants.getAudioFromContainer("SniperReload"));

        yield break;
    }

    /// <summary>
    /// Counts a headshot and shows its HUD text; OnTap invokes it after a delay so the text follows
    /// the hit.
    /// </summary>
    void ShowDelayedHeadShotText()
    {
        Constants.HeadShots++;
        hud.ShowHeadShot();
    }

	void CrowdPanic() {

		if((SoundManager.GetInstance () != null)) {

			SoundManager.GetInstance ().Play (SoundManager.Sound.PANIC);
		}

	}

    /// <summary>
    /// Handles one frame of a held fire button. With rounds left and canFire set, it spends a
    /// round, starts the cooldown, casts the ray and applies damage and effects to what was hit;
    /// with the clip empty it starts a reload once. isSticky selects sticky effects and longer
    /// headshot delays.
    /// </summary>
    public void OnTap(bool isSticky = false)
    {
        // A shot is possible while fewer than AirGunCapacity rounds have left this clip; with a
        // clip of 5, shots one to five pass and the sixth call reloads instead.
        if (AirGunCapacity > Constants.Bullet_Fired)
        {
                // On the last enemy, every sway component snaps back to its default rotation.
                if(LMC.g_enemyUnitsRemaining == 1)
                {
                    WeaponSway[] sway_components = this.Guns.GetComponentsInChildren<WeaponSway>();

                    foreach (WeaponSway sway in sway_components)
                    {
                        sway.transform.localRotation = Quaternion.Euler(sway.defaultRotations.x,
                            sway.defaultRotations.y,
                            sway.defaultRotations.z);
                    }
                }

            if (canFire)
            {
                isDown = true;
                canFire = false;
                Constants.IsFirstBulletFired = true;

				// The crowd panic sound follows each shot two seconds later.
				Invoke("CrowdPanic", 2f);


                PoolHandler.Instance.spawnShell(shellTransform.position);

                StartCoroutine(enableFireWRTRateOfFire(rateOfFire));

                Constants.Bullet_Fired++;

                if (currentMuzzle != null)
                {
                    StartCoroutine(animateMuzzle());
                }

                if (currentGunSound.GetComponent<AudioSource>())
                {
                    currentGunSound.GetComponent<AudioSource>().Play();
                }

                if (SoundManager.GetInstance() != null)
                {
                    SoundManager.GetInstance().StopSound(SoundManager.Sound.MENU_BG);

                    SoundManager.GetInstance().Play(SoundManager.Sound.BG_MUSIC2);
                }

                // Remaining rounds: a clip of 5 after two shots shows 3.
                gunBullets.text = (AirGunCapacity - Constants.Bullet_Fired).ToString();

                bulletsFired++;

                if (!isZoomed)
                {
                    _SniperAnimator.SetTrigger("Fire");
                }


                if (Physics.Raycast(bulletCastPoint.position, transform.forward, out hit))
                {
                    TransForBlood = hit.collider.transform;
                    // Tells the enemy whether this shot struck the object named "Head" so it can
                    // react to headshots.
                    if (hit.collider.gameObject.name.Equals("Head"))
                    {
                        if (hit.transform.GetComponent<EnemyScript>())
                        {
                            hit.transform.GetComponent<EnemyScript>().SetIsHeadShot(true);
                        }
                    }
                    else
                    {
                        if (hit.transform.GetComponent<EnemyScript>())
                        {
                            hit.transform.GetComponent<EnemyScript>().SetIsHeadShot(false);
                        }
                    }

                    // Zoomed recoil: the view tilts up by recoilThreshold degrees and eases back
                    // to the aim over recoilTime seconds.
                    if (isZoomed && !KillshotPlaying)
                    {
                        float rotX = transform.rotation.eulerAngles.x;
                        float rotY = transform.rotation.eulerAngles.y;
                        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x - recoilThreshold, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
                        LeanTween.rotate(gameObject, new Vector3(rotX, rotY, transform.rotation.eulerAngles.z), recoilTime).setEase(LeanTweenType.easeOutSine);
                    }

                    // A TutorialEnemy hit with fewer than two enemy units left shows the headshot
                    // text after one second.
                    if (hit.collider.gameObject.tag.Equals("TutorialEnemy") &&
                        LMC.g_enemyUnitsRemaining < 2)
                    {
                        Invoke("ShowDelayedHeadShotText", 1f);
                    }

                    if (hit.collider.gameObject.name.Equals("Head") &&
                        LMC.g_enemyUnitsRemaining >= 1)
                    {
                        // On the last enemy the headshot text waits 1 s, or 4 s for a sticky shot;
                        // otherwise it shows at once, or after 1 s for a sticky shot.
                        if (LMC.g_enemyUnitsRemaining == 1)
                        {
                            if (!isSticky)
                            {
                                Invoke("ShowDelayedHeadShotText", 1f);
                            }
                            else
                            {
                                Invoke("ShowDelayedHeadShotText", 4f);
                            }
                        }
                        else
                        {
                            if (!isSticky)
                            {
                                Constants.HeadShots++;
                                hud.ShowHeadShot();
                            }
                            else
                            {
                                Invoke("ShowDelayedHeadShotText", 1f);
                            }
                        }


                        EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();
                        enemy.setColoredExplosionPosition(hit.point);



						if(enemy.isCivilian) {

							Constants.IsKilledByPlayer = true;
						}

                        // Headshots deal double damage. A true return from setDamage on a
                        // non-civilian, non-vehicle soldier goes to PlayKillShot; a false return
                        // adds sticky, electric or blood effects instead.
                        if (enemy.setDamage(mBulletDamage * 2, bulletCastPoint.position, isSticky))
                        {
                            if (enemy.isSoldier && !enemy.isCivilian && !enemy.isVehical)
                            {
                                if (!Sniper3DTutorialPreferenceManager.
                                    GetHasBeenThroughGamePlayTutorial())
                                {
                                    FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
                                }

                                PlayKillShot(hit, enemy, isSticky);
                            }
                        }
                        else
                        {
                            if (!enemy.isVehical)
                            {
                                if (enemy.isRobotEnemy)
                                {
                                    if (isSticky)
                                    {
                                        GameObject bullet = (GameObject)GameObject.Instantiate(_bulletType.StickbulletLight, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity);
                                        bullet.transform.parent = enemy.transform;
                                        Destroy(bullet, 2f);

                                        StartCoroutine(StickyBulletExplosion(new Vector3(hit.point.x, hit.point.y, hit.point.z), enemy));
                                    }



                                    GameObject electricEffect = PoolHandler.Instance.CreateElectricEffect(Vector3.zero);
                                    electricEffect.transform.parent = enemy.gameObject.GetComponentInChildren<DummyScript>().transform;
                                    electricEffect.transform.localPosition = Vector3.zero;
                                    electricEffect.gameObject.SetActive(true);
                                    Destroy(electricEffect, 2f);
                                }
                                else
                                {
                                    animateBloodSplat(hit.point, enemy.isSoldier);
                                }
                            }
                        }

                        // The blood hit effect spawns at the target's pivot while any enemy units
                        // remain.
                        if (LMC.g_enemyUnitsRemaining > 0)
                        {
                            if (bloodHitEffect)
                            {
                                Instantiate(bloodHitEffect, hit.transform.position, bloodHitEffect.transform.rotation);
                            }
                        }
                    }
					else if ((hit.transform != null) && hit.transform.tag.Equals("enemy"))
					{

						// Body hits on objects tagged enemy take single damage; the branch mirrors
						// the head branch, but vehicles also get bulletExplode when setDamage
						// returns true and bulletHit otherwise.
						EnemyScript enemy = hit.transform.GetComponent<EnemyScript>();
                        enemy.setColoredExplosionPosition(hit.point);

						if(enemy.isCivilian) {

							Constants.IsKilledByPlayer = true;
						}

                        if (enemy.setDamage(mBulletDamage, bulletCastPoint.position, isSticky))
                        {
                            if (enemy.isSoldier && !enemy.isCivilian && !enemy.isVehical)
                            {
                                PlayKillShot(hit, enemy, isSticky);

                                if (!Sniper3DTutorialPreferenceManager.
                                    GetHasBeenThroughGamePlayTutorial())
                                {
                                    FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
                                }
                            }
                            else if (enemy.isVehical)
                            {
                                // The explosion spawns 5 units below the hit point.
                                Instantiate(PoolHandler.Instance.bulletExplode, hit.point - Vector3.up * 5f, PoolHandler.Instance.bulletExplode.transform.rotation);
                            }
                        }
                        else
                        {
                            if (!enemy.isVehical)
                            {
                                if (isSticky)
                                {
                                    GameObject bullet = (GameObject)GameObject.Instantiate(_bulletType.StickbulletLight, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity);
                                    bullet.transform.parent = enemy.transform;
                                    Destroy(bullet, 2f);

                                    StartCoroutine(StickyBulletExplosion(new Vector3(hit.point.x, hit.point.y, hit.point.z), enemy));
                                }

                                if (enemy.isRobotEnemy)
                                {
                                    GameObject electricEffect = PoolHandler.Instance.CreateElectricEffect(Vector3.zero);
                                    electricEffect.transform.parent = enemy.gameObject.GetComponentInChildren<DummyScript>().transform;
                                    electricEffect.transform.localPosition = Vector3.zero;
                                    electricEffect.gameObject.SetActive(true);
                                    Destroy(electricEffect, 2f);
                                }
                                else
                                {
                                    animateBloodSplat(hit.point, enemy.isSoldier);
                                }
                            }
                            else if(enemy.isVehical)
                            {
                                Instantiate(PoolHandler.Instance.bulletHit, hit.point, Quaternion.identity);
                            }
                        }

                        if (LMC.g_enemyUnitsRemaining > 0)
                        {
                            if (bloodHitEffect)
                            {
                                Instantiate(bloodHitEffect, hit.transform.position, bloodHitEffect.transform.rotation);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Empty clip: starts one reload with its sound 1.5 s later, and leaves zoom first so
            // the reload animation is visible, flagging ZoomBack to return.
            if (!loading)
            {
                StartCoroutine(drawNow());
                StartCoroutine("reloadBullets");
                Invoke("playReloadSound", 1.5f);

                if (isZoomed)
                {
                    ToggleZoom();
                    ZoomBack = true;
                }
            }
        }

        // Logs a Fire design event on every call, and so on every frame of a hold, while any of
        // the four tutorials is unfinished.
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() ||
           !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2() ||
           !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3() ||
           !Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent(
                "Mission" + Constants.Selected_Level + ":Tutorial:Fire");
        }
    }

    public void showGuns()
    {
        Guns.SetActive(true);
    }
    /// <summary>
    /// Only soldiers get a pooled blood splat.
    /// </summary>
    void animateBloodSplat(Vector3 pos, bool isSoldier)
    {
        if (isSoldier)
        {
            PoolHandler.Instance.showSplat(pos);
        }
    }

    IEnumerator disableBloodSplat()
    {
        yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
        BloodSplat.SetActive(false);
    }


    /// <summary>
    /// Drag handler. When isZoomSlider is set, vertical drag moves the zoom slider. Otherwise drag
    /// deltas accumulate into the target angles and the current angles ease toward them, with pitch
    /// clamped.
    /// </summary>
    void OnDrag(DragGesture gesture)
    {
        if (Methods.isPaused())
        {
            return;
        }

        if (isMovementDisabled)
        {
            return;
        }

        isTouchOver = false;

        if (axes == RotationAxes.MouseXAndY)
        {
            if (isZoomSlider)
            {

                // Slider moves along its local Y, clamped between its low and top limits, after
                // which the zoom level is recomputed from its position.
                dragY = gesture.DeltaMove.y * (Time.deltaTime * SloMoScale * scopeSlider.rotTol);
                float y = scopeSlider.transform.localPosition.y + dragY;

                y = Mathf.Clamp(y, scopeSlider.lowZRot, scopeSlider.topZRot);

                scopeSlider.transform.localPosition = new Vector3(0, y, 0);
                scopeSlider.UpdateZoomLevelStraight();

                return;

            }

            if (MovementTutorialOverride)
            {
                return;
            }

            // Drag speed shrinks with zoom: with defaultFOV 60 the factor is clamp(FOV * 2, 45,
            // 60) / 60, so 1 at FOV 60, 0.83 at FOV 25 and 0.75 at FOV 13.
            dragX = gesture.DeltaMove.x * (Time.deltaTime * SloMoScale * currentSensitivity) * Speed * (Mathf.Clamp(GetComponent<Camera>().fieldOfView * 2, defaultFOV * 0.75f, defaultFOV) / defaultFOV);
            dragY = gesture.DeltaMove.y * (Time.deltaTime * SloMoScale * currentSensitivity) * Speed * (Mathf.Clamp(GetComponent<Camera>().fieldOfView * 2, defaultFOV * 0.75f, defaultFOV) / defaultFOV);

            TargetX += dragX;
            TargetY += dragY;

            LastX = dragX;
            LastY = dragY;
                       
            // Eases by deltaTime * SloMoScale per drag event, so the view keeps trailing the
            // target rather than jumping to it.
            rotationX = Mathf.LerpAngle(rotationX, TargetX,
                                       Time.deltaTime * SloMoScale);

            rotationY = Mathf.LerpAngle(rotationY, TargetY,
                                        Time.deltaTime * SloMoScale);

            // Clamp the vertical rotation
            rotationY = Constants.ClampAngle(rotationY, minimumY, maximumY);

            // Pitch is negated back and roll stays zero when the rotation is rebuilt.
            Quaternion localRotation = Quaternion.Euler(-rotationY,
                                                        rotationX, 0);
            transform.localEulerAngles = localRotation.eulerAngles;
        }
    }



    public void disableFireControl()
    {
        canFire = false;
    }

    public void enableFireControl()
    {
        canFire = true;
    }

    /// <summary>
    /// Fire-rate preference for gun ids 1 to 4; any other id returns -1.
    /// </summary>
    public int getAirgunRate(int id)
    {
        if (id == 1)
            return PreferenceManager.getAirGunRate1();
        else if (id == 2)
            return PreferenceManager.getAirGunRate2();
        else if (id == 3)
            return PreferenceManager.getAirGunRate3();
        else if (id == 4)
            return PreferenceManager.getAirGunRate4();
        return -1;
    }

    /// <summary>
    /// Only the current angles are zeroed; TargetX and TargetY keep their values until OnFingerDown
    /// resyncs them.
    /// </summary>
    public void resetRotations()
    {
        rotationX = rotationY = 0f;
    }

    /// <summary>
    /// Each gun has two consecutive sounds: selectedGun 3 picks gunSounds[4] and gunSounds[5].
    /// </summary>
    public void setSound(int selectedGun)
    {
        selectedGun = selectedGun - 1;
        cg1Sound = gunSounds[selectedGun * 2];
        cg2Sound = gunSounds[(selectedGun * 2) + 1];
    }

    //Kill Shot

    public void PlayKillShot(RaycastHit pos, EnemyScript enemy, bool isSticky = false)
    {
        // With no enemy units left, the mission ends: zoom is left, slow motion is cancelled and
        // the cinematic kill shot starts. Otherwise only hit effects play.
        if (LMC.g_enemyUnitsRemaining < 1)
        {
            Constants.missionEnded = true;

            if(isZoomed)
            {
                ToggleZoom();
                isPlayZoomedAnimation = true;
            }
            // StopAllCoroutines also ends the civilian-warning poll, so it can no longer overwrite
            // the enemy field set below; killShot is started afterwards and keeps running.
            StopAllCoroutines();
            Time.timeScale = SloMoScale = 1f;

            stickmanModel.gameObject.SetActive(true);

            this.enemy = enemy;

            missionEndTime = Time.time;
            PosForKillShot = pos;
            killShotTrigger();

            hud.hudItems.SetActive(false);
        }
        else
        { 
            // The effects use the hit field, which the shot in OnTap has just filled.
            if (!isZoomed)
            {
                _SniperAnimator.SetTrigger("Fire");
            }

            if(isSticky)
            {
                GameObject bullet = (GameObject)GameObject.Instantiate(_bulletType.StickbulletLight, new Vector3(hit.point.x, hit.point.y, hit.point.z), Quaternion.identity);
                bullet.transform.parent = enemy.transform;
                Destroy(bullet, 2f);

                StartCoroutine(StickyBulletExplosion(new Vector3(hit.point.x, hit.point.y, hit.point.z), enemy));
            }
            else if(enemy.isRobotEnemy)
            {
                GameObject electricEffect = PoolHandler.Instance.CreateElectricEffect(hit.point);
                electricEffect.transform.parent = enemy.gameObject.GetComponentInChildren<DummyScript>().transform;
                electricEffect.transform.localPosition = Vector3.zero;
                electricEffect.gameObject.SetActive(true);
                Destroy(electricEffect, 2f);
            }
            else
            {
                BloodSplatScript splat = PoolHandler.Instance.CreateSplat(hit.point);
                splat.transform.parent = enemy.transform;
                splat.gameObject.SetActive(true);
                splat.playSplat();
            }
        }
    }

    void killShotTrigger()
    {
        StartCoroutine(killShot(PosForKillShot));
    }

    /// <summary>
    /// Seconds from Start to the final kill; before PlayKillShot records the end time, this returns
    /// the negated start time.
    /// </summary>
    public float getMissionCompleteTime()
    {
        return missionEndTime - missionStartTime;
    }

    public int getTotalBulletsFired()
    {
        return bulletsFired;
    }

    /// <summary>
    /// After 1.8 s of scaled time, detonates the StickyBulletLight under the enemy; the enemy must
    /// still have one as a child.
    /// </summary>
    IEnumerator StickyBulletExplosion(Vector3 _position, EnemyScript enemy)
    {
        yield return new WaitForSeconds(1.8f);

        enemy.GetComponentInChildren<StickyBulletLight>().explode();
    }

    /// <summary>
    /// Cinematic final shot. The player camera and drag are disabled, then the killShotBullet is
    /// flown in slow motion to just above the hit point. On arrival the game freezes briefly, plays
    /// the hit sound and camera shake and restores normal time, then the enemy's death plays while
    /// the kill-shot camera turns to follow the body. killShotTrigger passes no sticky flag, so the
    /// default false applies there.
    /// </summary>
    IEnumerator killShot(RaycastHit hit, bool isSticky = false)
    {
        drag.enabled = false;

        Constants.KillShotActive = true;

        GameObject cam = GameObject.FindGameObjectWithTag("MainCamera");
        // Near and far clip planes on the object tagged MainCamera are set to 0.3 and 1.
        cam.GetComponent<Camera>().farClipPlane = 1f;
        cam.GetComponent<Camera>().nearClipPlane = 0.3f;

        KillshotPlaying = true;

        isMovementDisabled = true;

        disableTutorialsForKillShot();

        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
        }

        GetComponentInChildren<Sniper3DCannonEmitPoint>().SetCannonEmitPoint();

        Constants.DontPause = true;
        // At timeScale 0.2 the 0.02 s wait below lasts about 0.1 real seconds.
        Time.timeScale = 0.2f;
        Vector3 position = new Vector3(hit.point.x, hit.point.y + 0.1f, hit.point.z);
        Vector3 killShotPosition = killShotBullet.transform.position;
        GetComponent<Camera>().enabled = false;

        killShotBullet.SetActive(true);

        yield return new WaitForSeconds(0.02f);

        if(!isSticky)
        {
            if (!isPlayZoomedAnimation)
            {
                KillShotCamera.Play(KillShotAnimations[2]);
            }
            else
            {
                KillShotCamera.Play(KillShotAnimations[2]);
            }
        }
        else
        {
            StartCoroutine(StickyBulletExplosion(new Vector3(hit.point.x, hit.point.y, hit.point.z), enemy));
        }
        
        // Detaching the fire burst leaves the muzzle flame behind while the bullet travels.
        Transform fireBurst = killShotBullet.transform.FindChild("Fire Burst");

        //Set parent of the fire to null.
        fireBurst.parent = killShotBullet.transform.parent;

        // Target is 0.1 units above the hit point; the tween runs 3 s, and the loop below waits
        // until the bullet is within 0.1 units.
        LeanTween.move(killShotBullet, position, 3).
            setEase(LeanTweenType.easeInQuad).
            setOnComplete(killShotAnimFinish)
            .useEstimatedTime = true;

        yield return new WaitForSeconds(0.002f);

        Vector3 eRotation = enemy.transform.rotation.eulerAngles;

        while (Vector3.Distance(killShotBullet.transform.position, position) > 0.1f)
        { 
            yield return null;
        }

        LeanTween.cancel(killShotBullet);

        // A fresh 4-second tween replaces the first one; it is cancelled again after the pause
        // below.
        LeanTween.move(killShotBullet, position, 4).
            setEase(LeanTweenType.easeInQuad).
            setOnComplete(killShotAnimFinish)
            .useEstimatedTime = true;

        // At timeScale 0.01 the 0.01 s wait holds the impact frame for about one real second.
        Time.timeScale = 0.01f;

        yield return new WaitForSeconds(0.01f);

        BulletHitSound.Play();

        KillShotCamera.transform.GetComponentInChildren<CameraShake>().enabled = true;

        LeanTween.cancel(killShotBullet);

        Time.timeScale = 1.0f;

        // Shadow distance is set to 6 for the close-up that follows.
        QualitySettings.shadowDistance = 6f;

        enemy.playDeathAnimation();

        KillshotEnded = true;

        if (bloodHitEffect)
        {
            Instantiate(bloodHitEffect, hit.transform.position, bloodHitEffect.transform.rotation);
        }

        // Started by name; it keeps running after killShot ends.
        StartCoroutine("followBody");
        yield return new WaitForSeconds(0.1f);

        killshotShell.gameObject.GetComponent<Renderer>().enabled = false;

        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().Play(SoundManager.Sound.COMPLETE);
        }

        yield return new WaitForSeconds(0.1f);

        // Restores normal time and allows pausing once the sequence is over.
        Time.timeScale = 1f;
        Constants.DontPause = false;
        yield break;

    }

    /// <summary>
    /// Turns off the zoom and slow-motion tutorials if their level is playing and they are
    /// unfinished, so prompts do not cover the kill shot.
    /// </summary>
    void disableTutorialsForKillShot()
    {
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomInShootTutorialNum &&
            !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
        }

        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.SlowMoTutorialNum &&
            !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();
        }
    }

    /// <summary>
    /// Turns the kill-shot camera toward the dead enemy. A child helper is detached to its
    /// grandparent so its LookAt is not inherited, and after 1 s the camera eases each frame toward
    /// the helper's rotation until it is within 3 Euler-degrees of it and within 1 unit of the
    /// enemy's DummyScript position.
    /// </summary>
    IEnumerator followBody()
    {

        dummy = GetComponentInChildren<DummyScript>();
        dummy.transform.parent = dummy.transform.parent.parent;
        yield return new WaitForSeconds(1f);
        dummy.transform.LookAt(enemy.GetComponentInChildren<DummyScript>().transform.position);
        Vector3 pos = enemy.GetComponentInChildren<DummyScript>().transform.position;

        while (!(Vector3.Distance(KillShotCamera.transform.rotation.eulerAngles, dummy.transform.rotation.eulerAngles) <= 3f && 
                 Vector3.Distance(KillShotCamera.transform.position, pos) <= 1f))
        {
            dummy.transform.LookAt(enemy.GetComponentInChildren<DummyScript>().transform.position);
            KillShotCamera.transform.rotation = Quaternion.Lerp(KillShotCamera.transform.rotation, dummy.transform.rotation, Time.deltaTime * 2f);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Points the player at the first BoxCollider under go, using the coroutine below.
    /// </summary>
    public void LookAtEnemy(GameObject go)
    {
        enemytoLook = go.GetComponentInChildren<BoxCollider>().gameObject;
        StartCoroutine("LookAtEnemyCoRoutine");
    }

    /// <summary>
    /// Detaches a helper to its grandparent and rotates this transform toward the helper's look
    /// rotation each frame while sliding local X toward 0.44. It stops within 0.5 Euler-degrees of
    /// the target rotation or once the target leaves the hierarchy.
    /// </summary>
    IEnumerator LookAtEnemyCoRoutine()
    {
        lookAtHelper = GetComponentInChildren<EmptyScript>();
        lookAtHelper.transform.parent = lookAtHelper.transform.parent.parent;

        lookAtHelper.transform.LookAt(enemytoLook.transform.position);

        while (Vector3.Distance(transform.rotation.eulerAngles, lookAtHelper.transform.rotation.eulerAngles) > 0.5f && enemytoLook.activeInHierarchy)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, lookAtHelper.transform.rotation, Time.deltaTime * 3);
            transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0.44f, transform.localPosition.y, transform.localPosition.z), Time.deltaTime * 3);
            lookAtHelper.transform.LookAt(enemytoLook.transform.position);
            yield return null;
        }
    }



    void killShotAnimFinish()
    {
        waiting = false;
    }

    /// <summary>
    /// Start-mission button handler. It hides the begin screen, logs the start and draws the gun.
    /// On a DoubleFoldBegin press it shows the mission details and stops there. Otherwise it raises
    /// the level's tutorial prompt, enables movement and the HUD, and logs flow and progression
    /// events.
    /// </summary>
    public void OnBeginPressed()
    {
        beginScreen.SetActive(false);

        SingeltonBase<GAManager>.Instance.LogDesignEvent(
            "Mission" + Constants.Selected_Level + ":Details:Start");

        Debug.Log("Mission" + Constants.Selected_Level + ":Details:Start");

        _SniperAnimator.SetTrigger("DrawGun");

        // The flag is cleared, so the next press goes through the full start.
        if (Constants.DoubleFoldBegin)
        {
            promoPanel.gameObject.SetActive(false);
            Constants.DoubleFoldBegin = false;

            FindObjectOfType<HudScript>().ShowMissionDetailDialog(true);

            return;
        }

        // Each tutorial level that is still unfinished gets its prompt: drag for the zoom-shoot
        // level, the zoom button for the zoom-in-shoot and slow-motion levels.
        if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.
            ZoomShootTutorialNum &&
            !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceDrag();
        }
        else if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.
            ZoomInShootTutorialNum &&
            !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomButton();
        }
        else if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.
            SlowMoTutorialNum &&
            !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            FindObjectOfType<Sniper3DGameplayTutorialManager>().ForceZoomButton();
        }

        Constants.BeginPressed = false;

        Constants.BeginPressed = true;

        isMovementDisabled = false;

        beginScreen.SetActive(false);

        // Start assigns hud only after its 0.2 s wait, so an early press looks it up here.
        if (hud == null)
        {
            hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
        }


        hud.hudItems.SetActive(true);


        hud.gameItems.SetActive(true);

        hud.updateHUD();

        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialString, ":Begin", 
                                        "Welcome"); 
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2,
                                                ":Begin",
                                                ":Play");

        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2,
        ":PlayArea",
                                          ":Play");

        if (Constants.LevelType != null)
        {
            string levelNumber;
            // Survival logs no mission number; otherwise Selected_Level 3 logs "Mission2", giving
            // a "<LevelType>:Mission2:Begin" event.
            if (Constants.LevelType.Equals(Sniper3DLevelWindow.LevelType.Survival.ToString()))
            {
                levelNumber = string.Empty;
            }
            else
            {
                levelNumber = (Constants.Selected_Level - 1).ToString(); //minus one to convert to 0-based mission num.
            }

            Constants.LogGAEvent(string.Format("{0}:Mission{1}:Begin", Constants.LevelType, 
                                               levelNumber));
        }

        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GAProgressionStatus.Start,
            "CartoonEnv",
            "Start",
            "Mission" + Constants.Selected_Level, 0);
    }

    //Not in use
    void enableSniperShootMode()
    {
        _SniperAnimator.SetTrigger("DrawGun");
        Invoke("playReloadSound", 1.5f);
    }

    public void OnBeginPressedOld()
    {
    }

    /// <summary>
    /// Gun ids 8 to 11 and 20 to 23 count as special.
    /// </summary>
    public bool isSpecialGun(int gunId)
    {
        return gunId == 8 || gunId == 9 || gunId == 10 || gunId == 11
            || gunId == 20 || gunId == 21 || gunId == 22 || gunId == 23;
    }

    /// <summary>
    /// Sound index is the one-based gun id minus one, so it equals GunSelected.
    /// </summary>
    void loadGunSound()
    {
        currentGunSound = gunSounds[CurrentGun - 1].gameObject;
    }

    /// <summary>
    /// Pushes what the crosshair hits with a horizontal impulse: a body part with a CharacterJoint,
    /// or else the ragdoll's first rigidbody. The forward vector is flattened but not normalized,
    /// so aiming 60 degrees down halves the impulse from 100 to 50.
    /// </summary>
    public void PerformRaycast(GameObject ragDoll)
    {
        if (Physics.Raycast(bulletCastPoint.position,
                            transform.forward, out hit))
        {
            Vector3 direction = transform.forward;
            direction = new Vector3(direction.x, 0 , direction.z);
            if (hit.collider.gameObject.GetComponent<CharacterJoint>())
            {
                hit.rigidbody.AddForce(direction * 100f, ForceMode.Impulse);
            }
            else if (ragDoll && ragDoll.GetComponentInChildren<Rigidbody>())
            {
                ragDoll.GetComponentInChildren<Rigidbody>().AddForce(direction * 100f, ForceMode.Impulse);
            }
        }
    }

    /// <summary>
    /// Slows the world to timeScale 0.1 and sets SloMoScale to 15, while the animator runs on
    /// unscaled time so the player's own animations keep full speed. After the third tutorial it
    /// spends the budget in ConsumeSloMo; before it, only the sound plays, and the Invoke below
    /// stops it after 2 scaled seconds, 20 real seconds at this time scale.
    /// </summary>
    public void StartSloMo()
    {
        _SniperAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
        Time.timeScale = 0.1f;
        SloMoScale = 15f;

        if (Sniper3DTutorialPreferenceManager.
            GetHasBeenThroughGamePlayTutorial3())
        {
            StartCoroutine("ConsumeSloMo");
        }
        else
        {
            SloMoSound.pitch = 0.3f;
            SloMoSound.Play();
            Invoke("PauseSloMoSound", 2f);
        }
    }

    void PauseSloMoSound()
    {
        SloMoSound.Stop();
    }

    /// <summary>
    /// Spends SloMoTime at deltaTime * SloMoScale per frame: at timeScale 0.1 that is 1.5 per real
    /// second, so 15 lasts 10 real seconds. The sound's pitch rises by 15 / 40 in total, from 0.3
    /// to about 0.675, before StopSloMo ends the effect.
    /// </summary>
    IEnumerator ConsumeSloMo()
    {
        float time = SloMoTime;
        currentGunSound.GetComponent<AudioSource>().pitch = 0.5f;
        SloMoSound.pitch = 0.3f;
        SloMoSound.Play();

        while (time > 0)
        {
            SloMoSound.pitch += (Time.deltaTime * SloMoScale) / 40;
            time -= Time.deltaTime * SloMoScale;
            yield return new WaitForEndOfFrame();
        }

        StopSloMo();
        currentGunSound.GetComponent<AudioSource>().pitch = 1f;
        yield break;
    }

    /// <summary>
    /// After SloMoRefillTime of accumulated time (10 s at normal speed), the HUD allows slow motion
    /// again.
    /// </summary>
    IEnumerator RefillSloMo()
    {
        float time = 0;

        while (time < SloMoRefillTime)
        {
            time += Time.deltaTime * SloMoScale;
            yield return new WaitForEndOfFrame();
        }

        hud.AllowSloMo();
        yield break;
    }

    /// <summary>
    /// Restores normal time and animator updates, then starts the refill timer.
    /// </summary>
    public void StopSloMo()
    {
        _SniperAnimator.updateMode = AnimatorUpdateMode.Normal;
        Time.timeScale = 1f;
        SloMoScale = 1f;
        StartCoroutine("RefillSloMo");
    }

    /// <summary>
    /// Starts a reload directly, without the reload sound or zoom handling that OnTap's empty-clip
    /// path adds.
    /// </summary>
    public void reloadTheGun()
    {
        StartCoroutine(drawNow());
        StartCoroutine("reloadBullets");
    }

    /// <summary>
    /// Returns the drag deltas from the most recent OnDrag call.
    /// </summary>
    public Vector2 GetDragAxis() {
        return new Vector2(dragX, dragY);
    }
}
