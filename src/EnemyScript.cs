/*
 * Controls one enemy, civilian or vehicle character. onSpawn picks a movement coroutine from the
 * level's mission type: the enemy either chases the player until in range and then fires, or walks
 * to the target and recycles. startFire damages the player once per fireRate seconds. setDamage
 * lowers health and updates the health bar, and on a lethal hit it disables the collider, the
 * agent and the movement coroutines, plays a death animation and raises the kill events.
 * Coroutines are started by string name so that stopMovement and the loops can stop them by the
 * same name.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class EnemyScript : MonoBehaviour
{
	/// <summary>
	/// Scales the drag and the forward force applied to the bike's Rigidbody in playDeathAnimation.
	/// </summary>
	[Range(0f, 1f)]
	public float BikeDownForceMultiplier = 1f;

	/// <summary>
	/// Distance at which StartBehaviour and StaticBehaviourCoRoutine treat a target or patrol point
	/// as reached.
	/// </summary>
	public float targetDistanceThreshold = 4f;

	/// <summary>
	/// Flipped each frame in SADmoveToTargetSimple, so the tiny sideways step alternates in sign
	/// and cancels over two frames.
	/// </summary>
	private float offsetForShake = -1f;

	private bool isAlive = true;

	public bool IsAlive { get { return isAlive; } }

	/// <summary>
	/// Animator "State" saved by playHitAnimation and restored by restoreNormalStateAfterHit one
	/// second later.
	/// </summary>
	private int _stateBeforeHit = 1;

	/// <summary>
	/// Integer Random.Range excludes the upper bound, so distanceOffset is drawn from 1 to 9.
	/// </summary>
	private const int MIN_RAND_STOP = 1;

	private const int MAX_RAND_STOP = 10;

	/// <summary>
	/// In PointAtoB missions, distance to the target at or below which PABRecycle runs.
	/// </summary>
	private const float EXIT_DISTANCE_OFFSET = 5f;

	public bool isRobotEnemy;

	public SkinnedMeshRenderer currentMeshState;

	public bool isDriver;

	private bool isHeadShot;

	public bool isBiker;

	public bool DisableColForBoat;

	public bool isBikerHasRagDoll;

	public GameObject bike;

	public WheelEffects bikeSteeringWheel;

	public float walkThreshold = 10f;

	public float runThreshold = 20f;

	private Sniper3DEnemyHandler enemyhandler;

	private int TotalEnemiesInLevel;

	public bool shouldAnimateRunAutomatically = true;

	public bool makeParentNull = true;

	/// <summary>
	/// Added to myData.stopDistance in SADmoveToTargetNavMesh. For example, stopDistance 20 plus
	/// offset 7 means the agent stops and fires within 27 units.
	/// </summary>
	private float distanceOffset;

	public bool IsCop;

	/// <summary>
	/// Working copy of the spawn data. setDamage decrements its health, and currentHealth mirrors
	/// that value.
	/// </summary>
	protected EnemyDO myData = new EnemyDO();

	public float MAX_HEALTH;

	public float currentHealth;

	public Canon gun;

	public GameObject healthBar;

	public float rotationSpeed;

	public GameObject target;

	public Transform[] Targets;

	public bool targetIsMoving;

	private Bullet hitBullet;

	private PlayerScript playerScript;

	private bool isFiring;

	private NavMeshAgent self;

	private float distance;

	private RaycastHit hit;

	public Transform firePosition;

	public GameObject MuzzleFlash;

	public GameObject fireComponent;

	public GameObject Head;

	private Vector3 MuzzleScale;

	public AudioSource deathSound;

	private HudScript hud;

	public bool isRayCastFire;

	private Transform exitTransform;

	public ModelAnimatorScript animScript;

	public bool deathAnimFix;

	public bool isSoldier;

	public AudioSource[] randomSoldierSounds;

	public float behaviourStartDelay;

	public bool isCivilian;

	private bool started;

	private Vector3 lastPos;

	private float pDistance;

	public bool isVehical;

	/// <summary>
	/// Static, so one vehicle kill sets it for every instance; each Start resets it to false.
	/// </summary>
	public static bool StopAllCars;

	public bool dontPlayDeathAnimation;

	public bool disableFireEffect;

	/// <summary>
	/// Carries the delay from DieAfter to DieAfterTime, because a coroutine started by name takes
	/// no argument here.
	/// </summary>
	private int DieAfterSeconds;

	public bool IsDead { get; set; }

	/// <summary>
	/// Per-instance event that passes this enemy; the static events below carry no sender.
	/// </summary>
	public event Action<EnemyScript> OnEnemyDead;

	public static event Action OnEnemyKilled;

	public static event Action OnEnemyExit;

	public static event Action OnCivilianKilled;

	public static event Action OnDriverKilled;

	public static event Action OnStaticTargetReached;

	/// <summary>
	/// Runs as a coroutine. It caches the agent and player only if onSpawn has not already cached
	/// an agent. After the first frame it looks up the Hud object and resets health from
	/// MAX_HEALTH, so MAX_HEALTH must be set before then.
	/// </summary>
	private IEnumerator Start()
	{
		enemyhandler = UnityEngine.Object.FindObjectOfType<Sniper3DEnemyHandler>();
		if (enemyhandler != null)
		{
			TotalEnemiesInLevel = enemyhandler.totalEnemies;
		}
		if (self == null)
		{
			self = gameObject.GetComponent<NavMeshAgent>();
			playerScript = UnityEngine.Object.FindObjectOfType<PlayerScript>();
			if (MuzzleFlash)
			{
				MuzzleScale = MuzzleFlash.transform.localScale;
			}
		}
		EnemyScript.StopAllCars = false;
		// Any child BoxCollider whose name contains "head" in any letter case is renamed and
		// becomes Head; when several match, the last one wins.
		foreach (BoxCollider boxCollider in GetComponentsInChildren<BoxCollider>())
		{
			if (boxCollider.name.ToLower().Contains("head"))
			{
				boxCollider.name = "Head";
				Head = boxCollider.gameObject;
				if (this is EnemySoldierScript)
				{
					((EnemySoldierScript)this).HeadArea = boxCollider.gameObject;
				}
			}
		}
		isAlive = true;
		isFiring = false;
		if (Head)
		{
			Head.SetActive(value: true);
		}
		yield return new WaitForEndOfFrame();
		hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
		if (self)
		{
			// Only agents get the random stop slack; without an agent distanceOffset stays 0.
			distanceOffset = UnityEngine.Random.Range(MIN_RAND_STOP, MAX_RAND_STOP);
		}
		myData.health = MAX_HEALTH;
		currentHealth = myData.health;
	}

	/// <summary>
	/// Polls every 0.1 s until Constants.BeginPressed, then fires only if the gameplay tutorial is
	/// done and the selected level is not 2.
	/// </summary>
	private IEnumerator WaitOnBeginButton()
	{
		while (!Constants.BeginPressed)
		{
			yield return new WaitForSeconds(0.1f);
		}
		if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial() && Constants.Selected_Level != 2)
		{
			startFiring();
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// Waits behaviourStartDelay, and only acts when an agent exists. With a target and an enabled
	/// agent, it heads to the target; if targetIsMoving, it re-aims every 0.5 s until within
	/// targetDistanceThreshold. Then it strikes a living EnemyScript target, raises
	/// OnStaticTargetReached and ends. Otherwise it patrols random Targets entries while alive.
	/// </summary>
	public IEnumerator StartBehaviour()
	{
		started = true;
		yield return new WaitForSeconds(behaviourStartDelay);
		if (self)
		{
			if (target != null && self.enabled)
			{
				self.SetDestination(target.transform.position);
				if (targetIsMoving)
				{
					while (isAlive)
					{
						yield return new WaitForSeconds(0.5f);
						if (!isAlive)
						{
							break;
						}
						if (Vector3.Distance(transform.position, target.transform.position) > targetDistanceThreshold)
						{
							self.SetDestination(target.transform.position);
							continue;
						}
						// From here on the target's position is no longer followed.
						self.Stop();
						EnemyScript targetEnemy = target.GetComponent<EnemyScript>();
						if (targetEnemy && targetEnemy.isAlive)
						{
							// Automatic run animation is held off for the punch: 0.5 s before the
							// damage and 0.5 s after it.
							shouldAnimateRunAutomatically = false;
							GetComponent<ModelAnimatorScript>().playAnim(ANIMATIONSTATES.Infantry.HITPUNCHKICK);
							yield return new WaitForSeconds(0.5f);
							targetEnemy.setDamage(1000f, target.transform.position);
							yield return new WaitForSeconds(0.5f);
							shouldAnimateRunAutomatically = true;
						}
						if (OnStaticTargetReached != null)
						{
							OnStaticTargetReached();
						}
						// Ends after the first arrival, whether or not the target carried an
						// EnemyScript.
						break;
					}
				}
			}
			else if (Targets.Length > 0)
			{
				// The integer Range upper bound is exclusive, so every index from 0 to Length-1 is
				// valid.
				Transform patrolPoint = Targets[UnityEngine.Random.Range(0, Targets.Length)];
				while (IsAlive)
				{
					yield return new WaitForSeconds(0.5f);
					if (!isAlive)
					{
						break;
					}
					if (Vector3.Distance(transform.position, patrolPoint.transform.position) > targetDistanceThreshold)
					{
						self.SetDestination(patrolPoint.transform.position);
					}
					else
					{
						self.Stop();
						// Waits 1 to 4 seconds at each reached point; the next random pick may be
						// the same point.
						yield return new WaitForSeconds(UnityEngine.Random.Range(1f, 4f));
						patrolPoint = Targets[UnityEngine.Random.Range(0, Targets.Length)];
					}
				}
			}
		}
	}

	public void StartStaticBehaviour()
	{
		StartCoroutine("StaticBehaviourCoRoutine");
	}

	/// <summary>
	/// Does not move this object; it only polls the distance every 0.5 s and, on first reach,
	/// damages a living target, raises the event and ends.
	/// </summary>
	private IEnumerator StaticBehaviourCoRoutine()
	{
		yield return new WaitForSeconds(behaviourStartDelay);
		if (target)
		{
			while (isAlive)
			{
				yield return new WaitForSeconds(0.5f);
				if (!isAlive)
				{
					break;
				}
				if (Vector3.Distance(transform.position, target.transform.position) <= targetDistanceThreshold)
				{
					EnemyScript targetEnemy = target.GetComponent<EnemyScript>();
					if (targetEnemy != null && targetEnemy.isAlive)
					{
						targetEnemy.setDamage(1000f, target.transform.position);
					}
					if (OnStaticTargetReached != null)
					{
						OnStaticTargetReached();
					}
					break;
				}
			}
		}
	}

	/// <summary>
	/// Copies the spawn data and sets MAX_HEALTH from it. Target and playerScript are reassigned to
	/// the Player-tagged object only when no agent was cached, so a prior Start that found an agent
	/// leaves target as assigned. StandAndDeliver starts a chase-and-fire coroutine; PointAtoB
	/// starts a walk-and-recycle coroutine; other mission types start none.
	/// </summary>
	public void onSpawn(EnemyDO pData, Transform exitTransform)
	{
		Constants.totalSpawn++;
		myData.copyValues(pData);
		if (self == null)
		{
			self = gameObject.GetComponent<NavMeshAgent>();
			target = GameObject.FindGameObjectWithTag("Player");
			playerScript = target.GetComponent<PlayerScript>();
			if (MuzzleFlash)
			{
				MuzzleScale = MuzzleFlash.transform.localScale;
			}
		}
		MAX_HEALTH = myData.health;
		if (self)
		{
			self.speed = myData.moveSpeed;
		}
		isAlive = true;
		isFiring = false;
		gameObject.GetComponent<Collider>().enabled = true;
		if (Head)
		{
			Head.SetActive(value: true);
		}
		hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
		if (LMC.currentLevelData)
		{
			switch (LMC.currentLevelData.missionType)
			{
			case LevelData.MissionType.StandAndDeliver:
				if (self)
				{
					self.enabled = true;
					// Zero stopping distance leaves the decision to stop to the coroutines' own
					// distance checks.
					self.stoppingDistance = 0f;
					distanceOffset = UnityEngine.Random.Range(MIN_RAND_STOP, MAX_RAND_STOP);
					self.SetDestination(target.transform.position);
					StartCoroutine("SADmoveToTargetNavMesh");
				}
				else
				{
					transform.LookAt(target.transform);
					StartCoroutine("SADmoveToTargetSimple");
				}
				break;
			case LevelData.MissionType.PointAtoB:
				if (self)
				{
					self.enabled = true;
					self.stoppingDistance = 0f;
					StartCoroutine("PABmoveToTargetNavMesh");
				}
				else
				{
					StartCoroutine("PABmoveToTargetSimple");
				}
				break;
			}
		}
		if (!isSoldier)
		{
			return;
		}
		// Range(0, 100) yields 0 to 99, so 19 of the 100 values (81 to 99) play a random soldier
		// sound.
		if (UnityEngine.Random.Range(0, 100) > 80)
		{
			Methods.playSound(randomSoldierSounds[UnityEngine.Random.Range(0, randomSoldierSounds.Length)]);
		}
	}

	/// <summary>
	/// Each frame, while the player lives and gameplay continues, it follows the player until
	/// within stopDistance plus distanceOffset, then stops and starts firing. Once isFiring is set,
	/// it no longer moves. When the player dies or gameplay ends during firing, it calls
	/// stopFiring, stops the agent and stops itself by name.
	/// </summary>
	private IEnumerator SADmoveToTargetNavMesh()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			if (target != null && !playerScript.isPlayerDead() && !LMC.gameplayOver)
			{
				if (!isFiring)
				{
					distance = Vector3.Distance(target.transform.position, transform.position);
					if (distance <= myData.stopDistance + distanceOffset)
					{
						if (!isFiring)
						{
							self.Stop();
							startFiring();
						}
					}
					else
					{
						self.destination = target.transform.position;
					}
				}
			}
			else if (target != null && isFiring)
			{
				stopFiring();
				if (self)
				{
					self.Stop();
				}
				StopCoroutine("SADmoveToTargetNavMesh");
			}
			yield return Methods._sync(this);
		}
	}

	/// <summary>
	/// Example: with stoppingDistance 0, as onSpawn sets, only arriving exactly at the destination
	/// counts, and then either a path or zero velocity is needed.
	/// </summary>
	protected bool pathComplete()
	{
		if (Vector3.Distance(self.destination, self.transform.position) <= self.stoppingDistance && (self.hasPath || self.velocity.sqrMagnitude == 0f))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Moves without an agent. It turns toward the player at rotationSpeed per second and steps
	/// forward moveSpeed times deltaTime; within stopDistance it faces the player and starts firing
	/// once.
	/// </summary>
	private IEnumerator SADmoveToTargetSimple()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();
			offsetForShake *= -1f;
			// A 1e-6 sideways nudge whose sign alternates each frame; over two frames it nets no
			// displacement.
			transform.Translate(1E-06f * offsetForShake, 0f, 0f);
			if (target != null)
			{
				if (!playerScript.isPlayerDead() && !LMC.gameplayOver)
				{
					distance = Vector3.Distance(target.transform.position, transform.position);
					if (distance > myData.stopDistance)
					{
						transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), rotationSpeed * Time.deltaTime);
						transform.position += transform.forward * myData.moveSpeed * Time.deltaTime;
					}
					else if (!isFiring)
					{
						transform.LookAt(target.transform.position);
						startFiring();
					}
				}
				else if (isFiring)
				{
					stopFiring();
					StopCoroutine("SADmoveToTargetSimple");
				}
			}
			yield return Methods._sync(this);
		}
	}

	/// <summary>
	/// Re-targets the agent each frame. The recycle check uses the distance measured on the
	/// previous pass, so it lags one frame behind the position.
	/// </summary>
	private IEnumerator PABmoveToTargetNavMesh()
	{
		float distanceToTarget = Vector3.Distance(transform.position, target.transform.position);
		while (true)
		{
			if (!playerScript.isPlayerDead() && isAlive && !LMC.gameplayOver)
			{
				yield return new WaitForEndOfFrame();
				self.destination = target.transform.position;
				if (distanceToTarget <= EXIT_DISTANCE_OFFSET)
				{
					PABRecycle();
				}
				distanceToTarget = Vector3.Distance(transform.position, target.transform.position);
				yield return Methods._sync(this);
				continue;
			}
			// Reached when the player is dead, this enemy is dead or gameplay is over.
			self.Stop();
			break;
		}
	}

	/// <summary>
	/// Same as the agent version, but rotates and translates the transform directly.
	/// </summary>
	private IEnumerator PABmoveToTargetSimple()
	{
		float distanceToTarget = Vector3.Distance(transform.position, target.transform.position);
		while (true)
		{
			if (!playerScript.isPlayerDead() && isAlive && !LMC.gameplayOver)
			{
				yield return new WaitForEndOfFrame();
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(target.transform.position - transform.position), rotationSpeed * Time.deltaTime);
				transform.position += transform.forward * myData.moveSpeed * Time.deltaTime;
				if (distanceToTarget <= EXIT_DISTANCE_OFFSET)
				{
					PABRecycle();
				}
				distanceToTarget = Vector3.Distance(transform.position, target.transform.position);
				yield return Methods._sync(this);
				continue;
			}
			break;
		}
	}

	private void stopFiring()
	{
	}

	private void startFiring()
	{
		StartCoroutine("StartFiringRoutine");
	}

	/// <summary>
	/// On levels 4 and below, it waits each frame until Constants.IsFirstBulletFired. It starts the
	/// firing loop only if still alive after that wait.
	/// </summary>
	private IEnumerator StartFiringRoutine()
	{
		if (Constants.Selected_Level <= 4)
		{
			while (!Constants.IsFirstBulletFired)
			{
				yield return new WaitForEndOfFrame();
			}
		}
		if (IsAlive)
		{
			OnStartingFire();
			isFiring = true;
			StartCoroutine("startFire");
		}
	}

	private void OnTriggerEnter(Collider collider)
	{
	}

	/// <summary>
	/// Raises OnEnemyExit and lowers the count of units in the scene by one.
	/// </summary>
	private void PABRecycle()
	{
		if (OnEnemyExit != null)
		{
			OnEnemyExit();
		}
		LMC.totalEnemyUnitsInScene--;
	}

	private void updateHealthBar()
	{
		// Only civilians, and PrisonerBehaviour objects marked isMachine, with positive health get
		// a bar update.
		if (!(myData.health > 0f) || (!isCivilian && (!GetComponent<PrisonerBehaviour>() || !GetComponent<PrisonerBehaviour>().isMachine)))
		{
			return;
		}
		// Example: health 30 of MAX_HEALTH 120 scales the bar's x to 0.25.
		float healthFraction = myData.health / MAX_HEALTH;
		if (healthBar)
		{
			Vector3 localScale = healthBar.transform.localScale;
			healthBar.transform.localScale = new Vector3(healthFraction, localScale.y, localScale.z);
		}
	}

	private void DropCarryItem()
	{
		if (GetComponent<PrisonerBehaviour>())
		{
			GameObject carryItem = GetComponent<PrisonerBehaviour>().CarryItem;
			if (carryItem)
			{
				carryItem.transform.parent = null;
				// The added Rigidbody lets the detached item fall under physics.
				carryItem.AddComponent<Rigidbody>();
			}
		}
	}

	/// <summary>
	/// Returns true only for a lethal hit on a non-civilian. Already-dead targets, non-lethal hits
	/// and civilian deaths return false. Robots lose health only from sticky bullets. A sticky hit
	/// delays the bar update, the movement stop, the death animation and the item drop.
	/// </summary>
	public bool setDamage(float damage, Vector3 lookPoint, bool isBulletSticky = false)
	{
		// Already dead: refresh the mirror value and report no kill.
		if (myData.health <= 0f)
		{
			currentHealth = myData.health;
			return false;
		}
		if (isRobotEnemy)
		{
			if (isBulletSticky)
			{
				myData.health -= damage;
			}
		}
		else
		{
			myData.health -= damage;
		}
		currentHealth = myData.health;
		if (isBulletSticky)
		{
			Invoke("updateHealthBar", 2f);
		}
		else
		{
			updateHealthBar();
		}
		if (myData.health <= 0f)
		{
			if (healthBar)
			{
				healthBar.transform.parent.gameObject.SetActive(value: false);
			}
			if (isBulletSticky)
			{
				Invoke("DropCarryItem", 4f);
			}
			else
			{
				Invoke("DropCarryItem", 1.5f);
			}
			if (isCivilian)
			{
				if (Head)
				{
					Head.SetActive(value: false);
				}
				// For a sticky civilian hit, isAlive stays true until playDeathAnimation clears it
				// two seconds later.
				if (!isBulletSticky)
				{
					isAlive = false;
				}
				transform.GetComponent<Collider>().enabled = false;
				stopFiring();
				if (isBulletSticky)
				{
					Invoke("stopMovement", 2f);
				}
				else
				{
					stopMovement();
				}
				if (self != null && !isBulletSticky)
				{
					self.enabled = false;
				}
				if (isBulletSticky)
				{
					Invoke("playDeathAnimation", 2f);
				}
				else
				{
					playDeathAnimation();
				}
				if (OnCivilianKilled != null)
				{
					// CivillianWasCop is written only when OnCivilianKilled has a subscriber.
					Constants.CivillianWasCop = IsCop;
					OnCivilianKilled();
				}
				// Civilian deaths return here and skip the kill events below.
				return false;
			}
			if (GetComponent<PrisonerBehaviour>() && GetComponent<PrisonerBehaviour>().isKillerWithBody)
			{
				Invoke("makeDeadBodyFall", 1f);
			}
			// If isAlive is already false, for example after playDeathAnimation set it, the hit
			// still returns true but raises no events.
			if (isAlive)
			{
				// Vehicles and prisoners report their kill index. The enemy handler lowers the
				// remaining-enemy count on OnEnemyKilled below, so this kill is not counted in it yet.
				if (isVehical || GetComponent<PrisonerBehaviour>())
				{
					SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":EnemyKilled" + (TotalEnemiesInLevel - LMC.g_enemyUnitsRemaining + 1));
				}
				if (LMC.currentLevelData && LMC.currentLevelData.missionType == LevelData.MissionType.PointAtoB)
				{
					LMC.totalEnemyUnitsInScene--;
					Debug.Log("Death Recycle : " + LMC.totalEnemyUnitsInScene);
				}
				if (Head)
				{
					Head.SetActive(value: false);
				}
				isAlive = false;
				transform.GetComponent<Collider>().enabled = false;
				stopFiring();
				// Movement coroutines are stopped now and again after 2 s.
				Invoke("stopMovement", 2f);
				stopMovement();
				if (self)
				{
					self.enabled = false;
				}
				if (isVehical)
				{
					StopAllCars = true;
					// Every child mesh of a destroyed vehicle is tinted grey.
					foreach (MeshRenderer meshRenderer in GetComponentsInChildren<MeshRenderer>())
					{
						meshRenderer.material.color = Color.grey;
					}
				}
				float num = Vector3.Distance(playerScript.gameObject.transform.position, base.gameObject.transform.gameObject.transform.position);
				// The death animation is skipped when no enemies remained before this kill.
				if (LMC.g_enemyUnitsRemaining >= 1)
				{
					if (isBulletSticky)
					{
						Invoke("playDeathAnimation", 2f);
					}
					else
					{
						playDeathAnimation();
					}
				}
				// A soldier's kill counts for the level's kill points (Constants.getLevelKP).
				if (isSoldier)
				{
					Constants.kill_count_soldier++;
				}
				if (OnEnemyKilled != null)
				{
					OnEnemyKilled();
				}
				if (this.OnEnemyDead != null)
				{
					this.OnEnemyDead(this);
				}
				if (isDriver && OnDriverKilled != null)
				{
					OnDriverKilled();
					// Replacing the static event with an empty delegate drops every subscriber, so
					// only the first driver killed reaches them.
					OnDriverKilled = delegate
					{
					};
				}
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Whether a hit of this damage, not sticky, would kill: as setDamage, robots take no such damage.
	/// </summary>
	public bool WillDie(int damage)
	{
		// Example: health 50 and damage 50 gives true; health 0 gives false because the enemy is
		// already dead.
		return myData.health > 0f && !isRobotEnemy && myData.health <= damage;
	}

	public void makeDeadBodyFall()
	{
		// Requires a PrisonerBehaviour with a deadBody. setDamage invokes this one second after a
		// lethal hit on an isKillerWithBody prisoner.
		GameObject deadBody = GetComponent<PrisonerBehaviour>().deadBody;
		deadBody.transform.parent = null;
		deadBody.GetComponentInChildren<Animator>().SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEADBODYLYINGDOWN);
	}

	private void stopMovement()
	{
		// Stops the coroutine that onSpawn chose, using the same mission type and agent test;
		// other mission types have nothing to stop.
		if (LMC.currentLevelData)
		{
			switch (LMC.currentLevelData.missionType)
			{
			case LevelData.MissionType.StandAndDeliver:
				if (self)
				{
					StopCoroutine("SADmoveToTargetNavMesh");
				}
				else
				{
					StopCoroutine("SADmoveToTargetSimple");
				}
				break;
			case LevelData.MissionType.PointAtoB:
				if (self)
				{
					StopCoroutine("PABmoveToTargetNavMesh");
				}
				else
				{
					StopCoroutine("PABmoveToTargetSimple");
				}
				break;
			}
		}
	}

	private IEnumerator recycleSelf()
	{
		yield return new WaitForSeconds(myData.recycleDelay);
	}

	/// <summary>
	/// Plays the hit state for one second, then returns to the state saved here.
	/// </summary>
	public virtual void playHitAnimation()
	{
		Animator animator = GetComponentInChildren<Animator>();
		_stateBeforeHit = animator.GetInteger("State");
		animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.BULLETHITEFFECT);
		base.Invoke("restoreNormalStateAfterHit", 1f);
	}

	private void restoreNormalStateAfterHit()
	{
		GetComponentInChildren<Animator>().SetInteger("State", _stateBeforeHit);
	}

	public virtual void setColoredExplosionPosition(Vector3 pos)
	{
	}

	private void PlayHeadShotDeathAnimation()
	{
		// Range(1, 5) yields 1 to 4, so each of the four death states is equally likely.
		int variant = UnityEngine.Random.Range(1, 5);
		Animator animator = GetComponentInChildren<Animator>();
		switch (variant)
		{
		case 4:
			animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMFROMHEADSHOT);
			break;
		case 3:
			animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFLYBACK);
			break;
		case 2:
			animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACK);
			break;
		case 1:
			animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACKHEADSHOT);
			break;
		}
	}

	private void PlayBodyDeathAnimation()
	{
		int variant = UnityEngine.Random.Range(1, 5);
		Animator animator = GetComponentInChildren<Animator>();
		switch (variant)
		{
		case 4:
			animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATH);
			break;
		case 3:
			animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMFROMHEADSHOT);
			break;
		case 2:
			animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACK);
			break;
		case 1:
			animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATHFROMBACKHEADSHOT);
			break;
		}
	}

	public void SetIsHeadShot(bool headShot)
	{
		isHeadShot = headShot;
	}

	/// <summary>
	/// Marks the enemy dead and, if makeParentNull, detaches it. For a biker with a bike, it tips
	/// the bike 70 degrees about Z and then hands the bike over to physics. A hit-impact sound call
	/// follows after 2.5 s.
	/// </summary>
	public virtual void playDeathAnimation()
	{
		isAlive = false;
		Animator animator = GetComponentInChildren<Animator>();
		if (isBiker)
		{
			if (makeParentNull)
			{
				base.gameObject.transform.SetParent(null);
			}
			if (bike != null)
			{
				CarController bikeController = GetComponentInParent<CarController>();
				bikeSteeringWheel.BikeSteering = null;
				if (bike)
				{
					// Tween length is 0.1 divided by Time.timeScale; at timeScale 0.5 it is 0.2.
					LeanTween.rotateZ(bike, 70f, 0.1f / Time.timeScale).setOnComplete(delegate
					{
						if (bikeController)
						{
							bikeController.MaxSpeed = 0f;
							bikeController.GetComponent<CarAIControl>().enabled = false;
							bikeController.enabled = false;
							bikeController.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
							// Example: multiplier 0.5 gives drag 5 and a forward force of 50000.
							bikeController.GetComponent<Rigidbody>().drag = 10f * BikeDownForceMultiplier;
							bikeController.GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up * 1E+11f);
							bikeController.GetComponent<Rigidbody>().AddRelativeForce(bikeController.transform.forward * 100000f * BikeDownForceMultiplier, ForceMode.Force);
						}
					});
				}
			}
			if (!isBikerHasRagDoll && animator)
			{
				// A ragdoll biker skips the bike death state; a head or body death state may still
				// follow below.
				animator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.BIKEDEATH);
			}
		}
		else if (makeParentNull)
		{
			base.gameObject.transform.parent = null;
		}
		base.Invoke("delayedHitImpactSound", 2.5f);
		if (!dontPlayDeathAnimation && animator)
		{
			if (isHeadShot)
			{
				PlayHeadShotDeathAnimation();
			}
			else
			{
				PlayBodyDeathAnimation();
			}
		}
		// Boat enemies lose their colliders at once; disableColAfterDelay then drops the body one
		// second later.
		if (DisableColForBoat)
		{
			GetComponent<CapsuleCollider>().enabled = false;
			Head.GetComponent<BoxCollider>().enabled = false;
			StartCoroutine("disableColAfterDelay");
		}
	}

	private IEnumerator disableColAfterDelay()
	{
		yield return new WaitForSeconds(1f);
		// Setting every constraint except FreezePositionY leaves the body free only to move
		// vertically under gravity.
		GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().useGravity = true;
	}

	private void delayedHitImpactSound()
	{
	}

	/// <summary>
	/// Loops until the player dies. Each shot calls OnGunFired, then either damages the player
	/// directly or casts a ray from firePosition along fireComponent's forward. Then it waits
	/// fireRate seconds.
	/// </summary>
	private IEnumerator startFire()
	{
		while (true)
		{
			if (playerScript.isPlayerDead())
			{
				yield break;
			}
			Vector3 shootPoint = ((!(firePosition == null)) ? firePosition.position : transform.position);
			OnGunFired();
			if (!isRayCastFire)
			{
				playerScript.setDamage(myData.fireDamage);
				playerScript.CalculateEnemyDirection(gameObject.transform);
			}
			else
			{
				// Ray range is 1.5 times stopDistance; for example, stopDistance 20 reaches 30
				// units, and only a hit tagged Player does damage.
				if (Physics.Raycast(shootPoint, fireComponent.transform.forward, out hit, myData.stopDistance * 1.5f) && hit.transform.tag.Equals("Player"))
				{
					playerScript.setDamage(myData.fireDamage);
					playerScript.CalculateEnemyDirection(gameObject.transform);
				}
				Debug.DrawRay(shootPoint, fireComponent.transform.forward * (myData.stopDistance * 1.5f), Color.yellow);
			}
			yield return new WaitForSeconds(myData.fireRate);
		}
	}

	public virtual void OnGunFired()
	{
		if (!disableFireEffect)
		{
			Vector3 newPoint = playerScript.transform.position;
			// The rebuilt point equals the player's position, so the enemy looks straight at it,
			// tilting too.
			newPoint = new Vector3(newPoint.x, playerScript.transform.position.y, playerScript.transform.position.z);
			transform.LookAt(newPoint);
			if (MuzzleFlash)
			{
				animateMuzzle();
			}
		}
	}

	public virtual void OnStartingFire()
	{
	}

	private void animateMuzzle()
	{
		MuzzleFlash.SetActive(value: true);
		// Scale is reset before each shrink, so every shot's flash starts at full size; it tweens
		// to zero in 0.1 s and then hides.
		MuzzleFlash.transform.localScale = MuzzleScale;
		LeanTween.scale(MuzzleFlash, Vector3.zero, 0.1f).setOnComplete(onMuzzleComplete);
	}

	private void onMuzzleComplete()
	{
		MuzzleFlash.SetActive(value: false);
	}

	public GameObject getTarget()
	{
		return target;
	}

	/// <summary>
	/// Kills this enemy after the given number of seconds, by way of DieAfterTime.
	/// </summary>
	public void DieAfter(int DieAfterSeconds)
	{
		this.DieAfterSeconds = DieAfterSeconds;
		StartCoroutine("DieAfterTime");
	}

	private IEnumerator DieAfterTime()
	{
		yield return new WaitForSeconds(DieAfterSeconds);
		MouseLook playerCamScript = UnityEngine.Object.FindObjectOfType<MouseLook>();
		// At health exactly 0 the check passes, but setDamage returns false at once.
		if (myData.health >= 0f)
		{
			// MAX_HEALTH as damage is lethal whenever health has not risen above it; robots still
			// take none, since this hit is not sticky.
			setDamage(MAX_HEALTH, playerCamScript.transform.position);
		}
	}

	public void OnStaticTargetReachedLocal()
	{
		// Lets an instance raise the static OnStaticTargetReached event.
		if (OnStaticTargetReached != null)
		{
			OnStaticTargetReached();
		}
	}
}
