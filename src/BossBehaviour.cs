/*
 * Drives a boss NPC along a chain of patrol points and, once the player fires, toward cover.
 * Update waits for a stay timer (counter against TCount) to run out. It then walks the
 * NavMeshAgent to the current target. On arrival, switchState takes the pose, props and next stay
 * time from that point's AnimationType or HidePoint component. HudScript.PlayerFire calls Panic,
 * which makes target selection go through FindSafestDest and forces an immediate move.
 * LookForward, the Invoke timers and the poses all share counter, and each pose restarts it at
 * zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossBehaviour : MonoBehaviour {

	public GameObject TargetGO,phone,Gun;
	private AnimationType[] TargetPoints; //store all the target points	
	private Transform currentTarget;
	private HidePoint[] HidePoints;
	private Transform currentHidePoint;
	public bool IsBoss = true;
	private Quaternion targetRotation;
	public Animator animator;
	private NavMeshAgent agent;
	/// <summary>
	/// counter counts seconds spent at the current point; once it reaches TCount, the stay time,
	/// Update looks for the next move.
	/// </summary>
	private float counter,TCount;
	private int index,HideIndex;
	private float distThreshold = 1f;
	public bool loop = true;
	private EnemyScript _Enemy;
	private float WalkSpeed;
	private AdjustNavmeshOffset adjustScript;
	/// <summary>
	/// Lets Panic enter panic mode only on the first shot.
	/// </summary>
	private bool ExecutedOnce;
	public  bool panic;
	/// <summary>
	/// DestSet limits setDest to one call per leg; HidePointReached turns true once the first cover
	/// spot is reached, after which FindSafestDest always returns the last patrol point.
	/// </summary>
	private bool HidePointReached,DestSet;
    private AnimationType AniScript;
    private HidePoint HideScript;
    IEnumerator Start()
	{
        _Enemy = GetComponent<EnemyScript> ();
		agent = GetComponent<NavMeshAgent>();
		animator = GetComponentInChildren<Animator> ();
		TargetPoints = TargetGO.GetComponentsInChildren<AnimationType>();
        HidePoints = TargetGO.GetComponentsInChildren<HidePoint>();
        adjustScript = FindObjectOfType<AdjustNavmeshOffset>();

        currentTarget = TargetPoints[index].transform;
        // Making counter equal to TCount lets the first Update after BeginPressed move at once
        // instead of waiting out the first stay time.
        counter = TCount = TargetPoints[index].stayTime;
        WalkSpeed = agent.speed;
        while ( !(Constants.BeginPressed))
		{
			yield return new WaitForSeconds(.1f);
		}
		
	} //Start

	void OnEnable()
	{
		HudScript.PlayerFire += Panic;
	}

	void OnDisable()
	{
		HudScript.PlayerFire -= Panic;

	}
	
	void Update () {

        if (  !(Constants.BeginPressed))
        {
            return;
        }
        if  (!_Enemy.IsAlive)
		{
			return;
		}

		counter += Time.deltaTime;

		if (counter >= TCount)
		{
			if (!panic)
				currentTarget = TargetPoints [index].transform;
			else
				FindSafestDest ();
			
				// Distances within distThreshold, 1 unit, count as arrival; further away, the
				// destination is issued only once per leg.
				if(Vector3.Distance(transform.position, currentTarget.position) > distThreshold) {
					
					if (!DestSet)
						setDest ();
					
				}
				else
				{
					if (panic)
					HidePointReached = true;
                    switchState();
                    // With loop, index wraps, so three points go 0, 1, 2, 0; without it, index
                    // stops at the last point, and the boss re-enters that pose each time its stay
                    // ends.
                    if (loop)
						index = ++index % TargetPoints.Length;
					else
						if ( index < TargetPoints.Length-1)
						index++;
					DestSet = false;
                }
        }
	}//Update
	
	void Panic()
	{
		if ( HidePoints.Length>0 && !ExecutedOnce)
		{
			Debug.Log("Panic");
			panic = true;
			ExecutedOnce = true;
			// Matching counter to TCount and clearing DestSet makes the next Update pick a hide
			// point and issue a new destination straight away.
			counter = TCount;
			DestSet = false;
		}
	    // This runs on every shot, not just the first: if the current target is a SIT point, the
	    // pending stand-up is cancelled.
	    AniScript = currentTarget.GetComponent <AnimationType>();
        if (AniScript && AniScript.animType == AnimationType.Type.SIT)
	    {
            CancelInvoke("StandUpAnim");
		}
        
	}

	void setDest(){
		if (!panic)
		{
			animator.SetInteger ("State", 1); //Walk
			agent.speed = WalkSpeed;
			agent.acceleration = agent.speed * 4;
		}
		else
		{
			// Panic run uses state 7 at double speed, so WalkSpeed 3 gives speed 6 and
			// acceleration 24.
			animator.SetInteger ("State", 7);
			agent.speed = WalkSpeed*2;
			agent.acceleration = agent.speed * 4;
		}
        agent.SetDestination(currentTarget.position);
        DestSet = true;
	}

	void FindSafestDest()
	{
		if (!HidePointReached)
		{
			// The first hide point seeds the minimum, so on a tie the earlier point is kept; the
			// last patrol point also competes, and the nearest candidate wins.
			float minDist = Vector3.Distance (transform.position, HidePoints[0].transform.position);
			currentHidePoint = HidePoints [0].transform;
			float distance = 0;
			foreach (HidePoint t in HidePoints) 
			{
				distance = Vector3.Distance(transform.position, t.transform.position);

				if (distance < minDist)
				{
					minDist = distance;
					currentHidePoint = t.transform;
				}
			}

			distance = Vector3.Distance(transform.position, TargetPoints [TargetPoints.Length - 1].transform.position);
			if (distance < minDist) 
			{
				minDist = distance;
				currentHidePoint = TargetPoints [TargetPoints.Length - 1].transform;
			}
			currentTarget = currentHidePoint;
		}
		else
		{
			// After the first cover spot is reached, the boss heads for the last patrol point.
			currentTarget = TargetPoints [TargetPoints.Length - 1].transform;
			}
        }

    void switchState()
    {
        // Either component may be null; the non-panic branch and the panic fallback read AniScript
        // without a check, so those targets must carry an AnimationType.
        AniScript = currentTarget.GetComponent<AnimationType>();
        HideScript = currentTarget.GetComponent<HidePoint>();
        if (!panic)
        {
            TCount = AniScript.stayTime;
            if (AniScript.animType == AnimationType.Type.SIT)
            {
                if (phone != null)
                    phone.SetActive(false);
                if (Gun != null)
                    Gun.SetActive(false);
                SitAfterLooking();
            }
            else if (AniScript.animType == AnimationType.Type.DRINK)
            {
                if (phone != null)
                    phone.SetActive(false);
                if (Gun != null)
                    Gun.SetActive(false);
                // LookForward runs synchronously up to its first yield and sets State 2, so the
                // SetInteger after it decides the pose; counter = 0 restarts the stay timer.
                StartCoroutine("LookForward");
                animator.SetInteger("State", 5);
                counter = 0;
            }
            else if (AniScript.animType == AnimationType.Type.PHONE)
            {
                if (phone != null)
                    phone.SetActive(true);
                if (Gun != null)
                    Gun.SetActive(false);
                StartCoroutine("LookForward");
                animator.SetInteger("State", 4);
                // The call ends one second before the stay runs out, so a stayTime of 6 fires
                // cutCall at 5 s.
                Invoke("cutCall", AniScript.stayTime - 1);
                counter = 0;
            }
            else if (AniScript.animType == AnimationType.Type.IDLE)
            {
                if (phone != null)
                    phone.SetActive(false);
                if (Gun != null)
                    Gun.SetActive(true);
                StartCoroutine("LookForward");
                animator.SetInteger("State", 2);
                counter = 0;
            }
            else if (AniScript.animType == AnimationType.Type.TALK)
            {
                if (phone != null)
                    phone.SetActive(false);
                if (Gun != null)
                    Gun.SetActive(false);
                StartCoroutine("LookForward");
                animator.SetInteger("State", 12);
                counter = 0;
            }
            else if (AniScript.animType == AnimationType.Type.LOOKAROUND)
            {
                if (phone != null)
                    phone.SetActive(false);
                if (Gun != null)
                    Gun.SetActive(true);
                StartCoroutine("LookForward");
                animator.SetInteger("State", 15);
                counter = 0;
            }
        }
        else
        {
            // In panic, a HidePoint sets the pose and stay time; otherwise the target is the last
            // patrol point, and only an IDLE point there sets a pose.
            if (HideScript != null)
            {
                TCount = HideScript.stayTime;
                if (HideScript.animType == HidePoint.Type.DUCK)
                {
                    if (phone != null)
                        phone.SetActive(false);
                    if (Gun != null)
                        Gun.SetActive(true);
                    StartCoroutine("LookForward");
                    animator.SetInteger("State", 6);
                    counter = 0;
                }
                else if (HideScript.animType == HidePoint.Type.CROUCH)
                {
                    if (phone != null)
                        phone.SetActive(false);
                    if (Gun != null)
                        Gun.SetActive(true);
                    StartCoroutine("LookForward");
                    animator.SetInteger("State", 2);
                    counter = 0;
                }
                else if (HideScript.animType == HidePoint.Type.CROUCHAIM)
                {
                    if (phone != null)
                        phone.SetActive(false);
                    if (Gun != null)
                        Gun.SetActive(true);
                    StartCoroutine("LookForward");
                    animator.SetInteger("State", 13);
                    counter = 0;
                }
                else if (HideScript.animType == HidePoint.Type.STANDAIM)
                {
                    if (phone != null)
                        phone.SetActive(false);
                    if (Gun != null)
                        Gun.SetActive(true);
                    StartCoroutine("LookForward");
                    animator.SetInteger("State", 14);
                    counter = 0;
                }
            }
            else
            {
                TCount = AniScript.stayTime;
                if (AniScript.animType == AnimationType.Type.IDLE)
                {
                    if (phone != null)
                        phone.SetActive(false);
                    if (Gun != null)
                        Gun.SetActive(true);
                    StartCoroutine("LookForward");
                    animator.SetInteger("State", 2);
                    counter = 0;
                }
            }
        }
    }

	void SitAfterLooking()
	{
		if (adjustScript!= null)
		{
			adjustScript.setSitOffset(agent);
		}
		StartCoroutine ("LookForward");
        animator.SetInteger("State", 3);
        // Stand-up is scheduled three seconds before the stay ends, so a stayTime of 10 triggers
        // it at 7 s; Panic can cancel it.
        Invoke("StandUpAnim", AniScript.stayTime-3);
		counter = 0;
	}

	IEnumerator LookForward(){

		float angleTolerance = 1;
		// Turns the boss to face the same way as the target point's forward axis.
		targetRotation = Quaternion.LookRotation(currentTarget.transform.forward);
		animator.SetInteger ("State", 2);
		while (Constants.AngleDiff(transform.rotation.eulerAngles.y,targetRotation.eulerAngles.y)  > angleTolerance)
		{
			// Holding counter at zero while turning delays the stay timer until the boss is within
			// 1 degree; the Lerp factor of deltaTime*2 closes the gap gradually.
			counter = 0;
			transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 2);
			yield return null;
		}
		
    }

	void StandUpAnim()
	{
		if (adjustScript != null)
		{
			// The stand offset is applied three seconds after the stand-up state starts; the null
			// check matters because setStandupOffset uses adjustScript without one.
			Invoke ("setStandupOffset", 3);
		}
		animator.SetInteger ("State", 8);

	}

	void setStandupOffset()
	{
		adjustScript.setStandOffset (agent);
    }

    void cutCall()
    {
        animator.SetInteger("State", 11);
    }

    public void GoTowardsRide()
    {
        // Ends the current stay and clears DestSet, so the next Update sends the boss on toward
        // its target.
        counter = TCount;
        DestSet = false;
    }

    public void HaltAnim()
    {
        // Slows every animation on this animator to a fifth of normal speed.
        animator.speed = 0.2f;
    }
}//boss class
