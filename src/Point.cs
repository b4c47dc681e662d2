/*
 * Holds three inspector values: an Anim, a Transition and stayTime (default 3). No code here reads
 * them.
 */
using UnityEngine;

public class Point : MonoBehaviour 
{
	public Anim PlayAnimation;
	public Transition ArrivePointAnim;
	public float stayTime = 3f;

    /// <summary>
    /// Values are explicit and contiguous from 0 to 44. Unity stores enum fields as these integers,
    /// so renumbering changes what existing serialised Points select.
    /// </summary>
    public enum Anim
    {
        IDLE = 0,
        ARGUE = 1,
        ANGRYMODE = 2,
        WAVE = 3,
        POINT = 4,
        TALK = 5,
        SHRUG = 6,
        HEADBUTT = 7,
        PUNCHUPPERCUT = 8,
        SNACHPURSE = 9,
        HITPUNCHKICK = 10,
        STAB = 11,
        HITTOFACE = 12,
        HITREACTION = 13,
        DEATH = 14,
        HOSTAGE = 15,
        DUCK = 16,
        CONVERSATION = 17,
        SCARED = 18,
        GolfShot = 19,
        SIT = 20,
        DANCE = 21,
        DUCKDUEFEAR = 22,
        HOSTAGEREACTION = 23,
        AIM = 24,
        SHOOT = 25,
        HandShake = 26,
        BriefCasePick = 27,
        BOMBPLANT = 28,
        CHECKMAKEUP = 29,
        TAKECOVER = 30,
        HIDE = 31,
        KISS = 32,
        TAKELIFT = 33,
        LOOKAROUND = 34,
        IDLEWITHGUN = 35,
        PUTBRIEFCASE = 36,
        LOCKPICK = 37,
        DEADBODY = 38,
        FEMALEAIM = 39,
        IDLELOOKAROUND = 40,
        HandsBehindHeadHostage = 41,
        ZOMBIEEATING = 42,
        SitAndFire = 43,
        SitAndReload = 44,

    }

    /// <summary>
    /// Values run from 0 to 13. IDLE here is 13, unlike Anim.IDLE, which is 0.
    /// </summary>
    public enum Transition
    {
        MALEWALK=0,
        MALERUN=1,
        FEMALEWALK=2,
        FEMALERUN=3,
        FREAKOUT=4,
        CAUTIOUSWALK = 5,
        CLIMBING = 6,
        SNEAK = 7,
        BriefCaseWalk = 8,
        DRAGBODY = 9,
        FATMANWALK = 10,
        THIEFWALK = 11,
        WALKONROPE = 12,
        IDLE = 13,
    }

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDrawGizmos()
	{
	}
}
