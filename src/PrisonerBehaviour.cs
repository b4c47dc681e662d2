/*
 * Moves one NPC along a route of Point waypoints on a NavMeshAgent and picks its Animator "State"
 * integer for the walk to each point and the action once there. Start caches components, waits for
 * Constants.BeginPressed, then lets Update run a timer pair: counter climbs each frame, and once
 * it reaches TCount setDest paths to the current point; on arrival switchState reads the point's
 * stay time and animation. Player fire reaches Panic or PanicInVehicle through
 * HudScript.PlayerFire, which overwrite the last waypoint with ShootPoint or PanicPoint or start
 * shooting at once. Coroutines turn the NPC or its victim and run the fire loop, and OnGUI draws
 * an on-screen indicator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using com.torremex.sniper3D.GamePlayTutorial;
using System;


public class PrisonerBehaviour : MonoBehaviour
{
		/// <summary>
		/// World-unit distance under which a waypoint or enemy counts as reached; it is also the
		/// kill range while chasing.
		/// </summary>
		float distThreshold = 2f;
		/// <summary>
		/// Name of the child transform looked up in Start; that child anchors the OnGUI indicator.
		/// </summary>
		public const string PointerTargetTag = "PointerTargetTag";
		/// <summary>
		/// When true the waypoint index wraps to 0 after the last point; when false it stays on the
		/// last point.
		/// </summary>
		public bool loop = true;
		/// <summary>
		/// While set, Update returns early until BeginPressed, and for vehicle enemies it returns
		/// early on every frame, so their shooting comes only from PanicInVehicle.
		/// </summary>
		public bool DontStartWithoutBeginPress = true;
		public bool isCivilian;
		public bool isMachine;
		public bool AimUp;
		/// <summary>
		/// When set, a SIT point lowers agent.baseOffset to offsetValue, and setDest restores
		/// initialOffset (captured in Start) on the next leg.
		/// </summary>
		public bool AdjustOffsetWhileSitting;
		public float offsetValue;
		float initialOffset;
		public bool should_not_panic_if_activated;
		/// <summary>
		/// Disabled in Start when the level is the zoom-shoot tutorial level and the tutorial has
		/// already been completed.
		/// </summary>
		public Collider TutorialCollider;
	SoundManager sm;
		public AudioSource fireSound;
		public bool IsVehicleEnemy;
		public bool IsBoss;
		/// <summary>
		/// Parent whose child Point components become TargetPoints; left null, no waypoint list is
		/// built.
		/// </summary>
		public GameObject TargetGO;
		/// <summary>
		/// Written into the last waypoint slot by Panic; while panic is set LookForward aligns to
		/// its forward.
		/// </summary>
		public Point PanicPoint;
		
		#region private variables
		/// <summary>
		/// Route for this NPC; Panic and the thief chase overwrite its entries in place.
		/// </summary>
		Point[] TargetPoints;
		Transform currentTarget;
		/// <summary>
		/// Seconds spent at the current point. Update leaves the waypoint branch until counter
		/// &gt;= TCount, so setting counter = TCount makes the next frame move on, and setting it
		/// to 0 holds the NPC in place.
		/// </summary>
		[HideInInspector]
		public float counter;
		[HideInInspector]
		public float TCount = 0;
		/// <summary>
		/// Grows every running frame; the attack branch in Update and the enemy choice in setDest
		/// only apply once it exceeds AttackAfterTime.
		/// </summary>
		float AttackDelayTimer;
		/// <summary>
		/// Grows while within distThreshold of enemyTarget; below HitEnemyTime random attacks play,
		/// after it FinalBlow runs.
		/// </summary>
		float HittingTimer;
		float WalkSpeed;
		public Animator animator;
		NavMeshAgent agent;
		int index;
		public Transform enemyTarget;
		public float AttackAfterTime;
		public float HitEnemyTime;
		MouseLook mouseLookScript;
		/// <summary>
		/// PrisonerBehaviour of enemyTarget, used by stopTargetMovement to zero the victim's agent
		/// speed.
		/// </summary>
		PrisonerBehaviour enemyPB;
		
		/// <summary>
		/// Default capsule center z and radius, restored in setDest after a SNEAK leg shrinks the
		/// collider.
		/// </summary>
		float DefColliderPosZ;
		float DefColliderRadius;
		CapsuleCollider collider;
		#endregion
		
		#region speed changes
		/// <summary>
		/// Scales root-motion speed into agent speed; e.g. deltaPosition 0.05 over a 0.02 s frame
		/// is 2.5 units/s, times 0.8 gives 2.0.
		/// </summary>
		[Tooltip("For changing speed proportional to animator offset")]
		public float speedOffsetPlayer = 0.8f;
		#endregion
		
		#region for shooting
		public GameObject MuzzleFlash;
		/// <summary>
		/// Original flash scale, restored before each tween because the tween shrinks it toward
		/// zero.
		/// </summary>
		Vector3 MuzzleScale;
		Transform _PointerTarget;
		/// <summary>
		/// Health component on this object; most actions check its currentHealth first.
		/// </summary>
		EnemyScript damageManager;
	
		/// <summary>
		/// canShoot lets Panic choose the shoot route, and it and ShootMode both keep the look-at
		/// loops running.
		/// </summary>
		public bool canShoot;
		public bool ShootMode;
		/// <summary>
		/// Keeps the fire loop alive and makes LookForward stop turning.
		/// </summary>
		public bool isShooting;
		/// <summary>
		/// When set, shots damage its EnemyScript; when null, they damage the player.
		/// </summary>
		public Transform ShootingTarget;
		/// <summary>
		/// Replaces the last waypoint when Panic takes the shoot route.
		/// </summary>
		public Point ShootPoint;
		/// <summary>
		/// Cast to int for enemy targets and passed unchanged to the player, so 1.5 deals 1 to an
		/// enemy and 1.5 to the player.
		/// </summary>
		public float shootDamage = 1f;
		#endregion
		
		#region for golf green
		/// <summary>
		/// Handed over on touching a "CarryItemReceiver" trigger; once it has no parent the fire
		/// loop ends.
		/// </summary>
		public GameObject CarryItem;
		#endregion
		
		#region for thief
		/// <summary>
		/// While this target is alive Update redirects every waypoint to its Point; snatch sets it
		/// on the victim so the victim follows the thief.
		/// </summary>
		public GameObject thiefTarget;
		#endregion
		
		#region killer with a body
		/// <summary>
		/// When set, makeDeadBodyFall detaches deadBody and plays its fall animation once this NPC
		/// dies.
		/// </summary>
		public bool isKillerWithBody;
		public GameObject deadBody;
		#endregion
		
		#region for target shooting
		/// <summary>
		/// Clears DestSet every frame so setDest re-paths each frame toward the target's current
		/// position.
		/// </summary>
		public bool followMovingTarget;
		#endregion
		
		#region for planting bomb
		/// <summary>
		/// Lets a BOMBPLANT point enable BombGO after 4 seconds.
		/// </summary>
		public bool isBombPlanter;
		public GameObject BombGO;
		#endregion
		
		#region set int ojcet Events Trigger to send message to this enemy - set true to make this panic mode
		/// <summary>
		/// Activated at the end of Start, after BeginPressed.
		/// </summary>
		public GameObject emptyCollider;
		#endregion
		
		#region for civilians, to stop movement
		/// <summary>
		/// Ensures stopTargetMovement runs only on the first approach frame.
		/// </summary>
		bool scared;
		Animator enemyAnimator;
		NavMeshAgent enemyAgent;
		#endregion
		
		#region for thieves, to snatch bag/wallet
		public bool isThief;
		public GameObject stolenItem;
		/// <summary>
		/// Makes the waypoint redirect toward thiefTarget happen once.
		/// </summary>
		bool chasePathSet;
		/// <summary>
		/// Set on reaching the victim; it stops the attack branch and lets a thief pass Panic's
		/// first check.
		/// </summary>
		bool snatched;
		#endregion
		
		/// <summary>
		/// True once setDest has sent the current leg's destination; clearing it forces a new path.
		/// </summary>
		bool DestSet;
		/// <summary>
		/// Point whose animations apply next; setDest, switchState, snatch and FinalBlow assign it.
		/// </summary>
		Point NextPoint;
		
		public GameObject BulletTrail;
		
		/// <summary>
		/// Makes FinalBlow run once.
		/// </summary>
		bool killed;
		RaycastHit hit;
		PlayerScript playerScript;
		
		/// <summary>
		/// Keeps EmitFireBeams looping; setDest clears it when the next leg starts.
		/// </summary>
		bool fireAnimPlaying;
		
		public bool isOnlyYrotation;
		
		/// <summary>
		/// Makes Panic and PanicInVehicle act at most once per NPC.
		/// </summary>
		bool ExecutedOnce;
		
		//panic behaviour
		public bool panic; 
		
		//indicator variables
		public Texture Indicator;
		/// <summary>
		/// Indicator size in pixels at 150 dpi; OnGUI scales it by the screen's dpi.
		/// </summary>
		public Vector2 IndicatorDimension;
		[Tooltip("To Show Civilian indicator")]
		public bool showCivilianIndicator;
		/// <summary>
		/// Master switch for OnGUI.
		/// </summary>
		public bool isShowIndicator;
		/// <summary>
		/// Indicator area width, 375 px on an 800-wide screen scaled by width; e.g. 1600 px wide
		/// gives 750. Computed once when the component is created.
		/// </summary>
		float Radial = 375f * Screen.width / 800;
		
		
		#region riding a bus or a train
		/// <summary>
		/// Set by GoTowardsRide; while both are set setDest sends the agent to RideStoppingPoint
		/// instead of the route.
		/// </summary>
		public Point RideStoppingPoint;
		bool rideArrived;
		#endregion
		
		#region to chase enemy
		/// <summary>
		/// Takes priority over the waypoint branch in Update: runs to chaseTarget and kills it
		/// within distThreshold.
		/// </summary>
		public bool isChasingEnemy = false;
		public GameObject chaseTarget;
		#endregion
		
		#region SETTING TargetCount from the behaviour script itself
		/// <summary>
		/// Lets other scripts override the stay time for the current point.
		/// </summary>
		public void SetTCount (float _tcount)
		{		
				TCount = _tcount;
		}
		#endregion SETTING TargetCount from the behaviour script itself
		
  /// <summary>
  /// Runs setup in a fixed order: the agent and route exist only for non-vehicle NPCs, so
  /// TargetPoints[0] must exist whenever TargetGO is set. Then it polls BeginPressed every 0.1 s
  /// and only afterwards triggers an inspector-preset ShootMode.
  /// </summary>
  IEnumerator Start ()
		{
			if (Constants.Selected_Level == Sniper3DGameplayTutorialManager.ZoomShootTutorialNum && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial ()) {
				if (TutorialCollider) {
					TutorialCollider.enabled = false;
				}
			}
				
				damageManager = GetComponent<EnemyScript> ();
				sm = GameObject.FindObjectOfType<SoundManager> ();
				
				//for shooting
				playerScript = GameObject.FindObjectOfType<Sniper3DEnemyHandler> ().player;
				//muzzleflash animation
				if (MuzzleFlash != null) {
						MuzzleScale = MuzzleFlash.transform.localScale;
				}
				//for shooting target
				_PointerTarget = this.transform.FindChild (PointerTargetTag);
		
				//for mouselook panic
				mouseLookScript = GameObject.FindObjectOfType<MouseLook> ();
		
				if (!IsVehicleEnemy) {
						if (TargetGO != null) {
								TargetPoints = TargetGO.GetComponentsInChildren<Point> ();
						}
						
						//only for walking npcs
						agent = GetComponent<NavMeshAgent> ();
						// Kept so setDest can undo the sitting offset.
						initialOffset = agent.baseOffset;
				}
		
				//animator and default state
				animator = GetComponentInChildren<Animator> ();
				// Walking state.
				animator.SetInteger ("State", 1);//walking
				if (!IsVehicleEnemy) {	
						WalkSpeed = agent.speed;
			
						//current target and delay timer
						if (TargetGO != null) {
								currentTarget = TargetPoints [index].transform;
								// Counter starts equal to TCount so the first running Update
								// already satisfies counter >= TCount and the NPC walks off
								// without waiting.
								counter = TCount = TargetPoints [index].stayTime;
						}
				}
		
				// The CapsuleCollider is required; setDest and the sneak case write its center and
				// radius.
				collider = GetComponent<CapsuleCollider> ();
				DefColliderPosZ = collider.center.z;
				DefColliderRadius = collider.radius;
		
				//for civilians stopping
				if (enemyTarget) {
						// Cached for stopTargetMovement; enemyTarget must carry a
						// PrisonerBehaviour for that call.
						enemyAnimator = enemyTarget.GetComponentInChildren<Animator> ();
						enemyPB = enemyTarget.GetComponent<PrisonerBehaviour> ();
				}
				
	// Holds the rest of setup until the level begins; the indicator and Update also wait on this
	// flag.
	while (!Constants.BeginPressed) {
						yield return new WaitForSeconds (0.1f);
				}
	
				// A preset ShootMode routes through Panic on foot or PanicInVehicle in a vehicle;
				// both need canShoot to do anything.
				if (ShootMode && !IsVehicleEnemy == true) {
						Panic ();
				}
				if (ShootMode && IsVehicleEnemy == true) {
						PanicInVehicle ();
				}
				if (emptyCollider)
						emptyCollider.SetActive (true);
		}
  
  /// <summary>
  /// The handler chosen here by IsVehicleEnemy must match the one removed in OnDisable, so the flag
  /// must keep its value while the component is enabled.
  /// </summary>
  void OnEnable ()
		{
				if (!IsVehicleEnemy) {
						HudScript.PlayerFire += Panic;
				} else {
						HudScript.PlayerFire += PanicInVehicle;
				}
				GetComponent<EnemyScript> ().OnEnemyDead += makeDeadBodyFall;
		}
  
  void OnDisable ()
		{
				if (!IsVehicleEnemy) {
						HudScript.PlayerFire -= Panic;
				} else {
						HudScript.PlayerFire -= PanicInVehicle;
				}
				GetComponent<EnemyScript> ().OnEnemyDead -= makeDeadBodyFall;
		}
  
  /// <summary>
  /// After 1 s, while canShoot and ShootMode hold, turns toward ShootingTarget, or the player when
  /// none is set, taking one Lerp step every 0.5 s until Constants.AngleDiff reports the yaw gap
  /// within 1 degree, then rechecks every 0.5 s.
  /// </summary>
  IEnumerator StartLookAtTargetForShootMode ()
		{
	Quaternion targetRotation;
		yield return new WaitForSeconds (1f);
				while (canShoot && ShootMode) {
			if (ShootingTarget) {
				targetRotation = Quaternion.LookRotation (ShootingTarget.transform.position - this.transform.position);
					while (Constants.AngleDiff (this.transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > 1) {						
						targetRotation = Quaternion.LookRotation (ShootingTarget.transform.position - this.transform.position);
						this.transform.rotation = Quaternion.Lerp (this.transform.rotation, targetRotation, Time.deltaTime * 10);
						yield return new WaitForSeconds (0.5f);
					}
			} else {
				Quaternion playerRotation = Quaternion.LookRotation(playerScript.transform.position - this.transform.position);
				while (Constants.AngleDiff (this.transform.rotation.eulerAngles.y, playerRotation.eulerAngles.y) > 1) {						
					playerRotation = Quaternion.LookRotation(playerScript.transform.position - this.transform.position);
					
					if (isOnlyYrotation) {
						this.transform.eulerAngles = Vector3.Lerp (this.transform.eulerAngles, new Vector3 (this.transform.eulerAngles.x, playerRotation.eulerAngles.y, this.transform.eulerAngles.z), Time.deltaTime * 10);
						// Forces pitch and roll to zero so only the local yaw remains.
						this.transform.localEulerAngles = new Vector3 (0, this.transform.localEulerAngles.y, 0);
					}
					else {
						this.transform.rotation = Quaternion.Lerp (this.transform.rotation, playerRotation, Time.deltaTime * 10);
					}
					yield return new WaitForSeconds (0.5f);
				}
			}
			yield return new WaitForSeconds (0.5f);
				}
  }
  
  /// <summary>
  /// Each frame: sync agent speed to root motion, then choose among chasing, walking the route and
  /// attacking enemyTarget, in that order of priority.
  /// </summary>
  void Update ()
		{
		
				//speed adjust for player's speed
		// to avoid NAN speed solution
				if (animator.enabled && agent && Time.deltaTime > 0)
						agent.speed = Vector3.Magnitude (animator.deltaPosition / Time.deltaTime * speedOffsetPlayer);
		
				#region to start enemy behaviour later in the level, to give you a moment to spot your surroundings
				if (DontStartWithoutBeginPress && (!Constants.BeginPressed || IsVehicleEnemy)) {
						if (ShootMode && canShoot) {
								StartCoroutine ("StartLookAtTargetForShootMode");
						}
						return;
				}
				#endregion to start enemy behaviour later in the level, to give you a moment to spot your surroundings

				if (followMovingTarget)
						DestSet = false;

				//for thieves
				if (thiefTarget && thiefTarget.GetComponent<EnemyScript> ().IsAlive) {
						if (!chasePathSet) {
								for (int i = 0; i < TargetPoints.Length; i++) {
										TargetPoints [i] = thiefTarget.GetComponent<Point> ();
								}
								chasePathSet = true;
						}
						if (Vector3.Distance (this.transform.position, currentTarget.position) > 5) {
								DestSet = false;
								counter = TCount;
						} else {
								counter = 0;
						}
			
				}
		
		
				AttackDelayTimer += Time.deltaTime;
				counter += Time.deltaTime;
		
				//chasing enemy for thug gang leader in mission and enemy hunting in sniper alley
				if (isChasingEnemy && chaseTarget && damageManager.currentHealth > 0) {
						if (Vector3.Distance (this.transform.position, chaseTarget.transform.position) < distThreshold) {
								chaseTarget.GetComponent<EnemyScript> ().setDamage (10000, this.transform.position, false);
								animator.SetInteger ("State", 50);
						} else {
								agent.SetDestination (chaseTarget.transform.position);
								animator.SetInteger ("State", 7); //panicRun
						}
				} else if (counter >= TCount) {
						//patly walking targets
						currentTarget = TargetPoints [index].transform;
			
						//when riding on a bus or a train
						if (rideArrived && RideStoppingPoint) {
								// setDest sends the agent to RideStoppingPoint itself, so the
								// currentTarget assignment after it does not change the path.
								if (!DestSet) {
										setDest ();                      
								}
								currentTarget = RideStoppingPoint.transform;
						} 
						else {
								if (Vector3.Distance (this.transform.position, currentTarget.position) > distThreshold) {
										if (!DestSet) {
											setDest ();                      		                    
									  }
								} else {
										switchState ();
										// With 4 points, index 3 wraps to 0; without loop it stays
										// 3 and the NPC keeps re-arriving at the last point after
										// each stay.
										if (loop)
												index = (index + 1) % TargetPoints.Length;
										else if (index < TargetPoints.Length - 1) {
												index++;
										}
										DestSet = false;
								}
						}
				} else if (enemyTarget != null && AttackDelayTimer > AttackAfterTime && !snatched) { 
						//for fight or panic
						counter = 0;
						currentTarget = enemyTarget;                
			
						float dist = Vector3.Distance (this.transform.position, currentTarget.position);
						// Thieves snatch once in range and otherwise keep re-pathing toward the
						// victim while alive.
						if (isThief) {
								if (dist < distThreshold && !snatched) {
										snatched = true;
										StartCoroutine ("snatch");
								}else if(!snatched && this.GetComponent<EnemyScript>().IsAlive){
									setDest ();
								}
						} else if (Vector3.Distance (this.transform.position, currentTarget.position) > distThreshold) {
								// Started each approach frame; it turns the victim toward this NPC
								// after a 1 s wait.
								StartCoroutine ("FaceAttacker");
								if (!scared) {
										stopTargetMovement ();
										scared = true;
								}
								setDest (); 
								
						} else {
								// In range: the hit timer decides between random attacks and the
								// single final blow.
								mouseLookScript.TriggerPanic ();//panic sound
				
								HittingTimer += Time.deltaTime;
								if (HittingTimer < HitEnemyTime) {
										SwitchAttackingState ();
								} else if (!killed) {
										FinalBlow ();
								}
						}
				}
		
		}
		
		/// <summary>
		/// Handing CarryItem to a receiver plays the handshake, enables the receiver's copy through
		/// ManageCarryItem when present, and hides this NPC's copy; StopPointAnim releases the NPC
		/// after 2 s.
		/// </summary>
		void OnTriggerEnter (Collider other)
		{
		
				if (CarryItem && other.gameObject.tag.Equals ("CarryItemReceiver")) {
						animator.SetInteger ("State", 30); //handShakeAnim
						this.Invoke ("StopPointAnim", 2);
			
						ManageCarryItem _MC = CarryItem.GetComponent<ManageCarryItem> ();
						if (_MC) {
								_MC.enableItem ();
				}
						CarryItem.SetActive (false);
				}
		}
  
  void StopPointAnim ()
		{
				// Counter at TCount makes the next Update resume the route.
				counter = TCount;
		}
  
  /// <summary>
  /// Fires once a second while isShooting holds and the game is not over. Random.Range(1,100) on
  /// ints gives 1 to 99, so values 1 to 74 fire, about three shots in four. Shooting stops for good
  /// once the target's or player's health reaches zero.
  /// </summary>
  IEnumerator fire ()
		{		
				while (isShooting && !Constants.isGameOver) {
						EnemyScript targetEnemy;
						// Losing CarryItem's parent ends the loop after one more frame.
						if (CarryItem && CarryItem.transform.parent == null) {
								yield return null;
								break;
						}
						if (UnityEngine.Random.Range (1, 100) < 75) {
								if (MuzzleFlash != null) {	
										animateMuzzle ();
								}
								
								if (ShootingTarget) {
										targetEnemy = ShootingTarget.GetComponent<EnemyScript> ();
										// A dead shooter still plays effects but deals no damage.
										if (this.GetComponent<EnemyScript> ().currentHealth > 0) {
												targetEnemy.setDamage ((int)shootDamage, ShootingTarget.transform.position);
										}
										if ((GetComponentInChildren<MultiShooter> ())) {
												GetComponentInChildren<MultiShooter> ().ShootEffect ();
										}

										if (targetEnemy.currentHealth <= 0) {
												isShooting = false;
												canShoot = false;
										}
								} else {
										if (this.GetComponent<EnemyScript> ().currentHealth > 0) {
												playerScript.DamageHealth (shootDamage);
										}
										if ((GetComponentInChildren<MultiShooter> ())) {
												GetComponentInChildren<MultiShooter> ().ShootEffect ();
										}
										if (playerScript.playerCurrentHealth <= 0) {
												isShooting = false;
												canShoot = false;
										}
								}
						}
						yield return new WaitForSeconds (1);
				}
  }
  
  void animateMuzzle ()
		{
				// One random factor drives pitch, volume and flash speed; e.g. 1.2 gives pitch
				// 1.2, volume 0.3 and a 0.024 s tween.
				float val = UnityEngine.Random.Range (0.5f, 1.5f);
				MuzzleFlash.SetActive (true);
				MuzzleFlash.transform.localScale = MuzzleScale;
				if (fireSound != null) {
						fireSound.pitch = val;
						fireSound.Play ();
						fireSound.volume = 0.25f * val;
				}
				// Cancelling first keeps tweens from piling up on the flash across shots.
				LeanTween.cancel (MuzzleFlash);
				// The ping-pong loop keeps the flash flickering until onMuzzleComplete hides it
				// 0.5 s later.
				LeanTween.scale (MuzzleFlash, Vector3.zero, 0.02f * val).setLoopPingPong ();
				this.Invoke ("onMuzzleComplete", 0.5f);
		}
		
		/// <summary>
		/// Moves the given trail forward at 100 units per second in world space every frame for as
		/// long as the coroutine runs.
		/// </summary>
		IEnumerator moveForward (GameObject trail)
		{
				float speed = 100;
				while (true) {
						if (trail) {
								trail.transform.Translate (trail.transform.forward * speed * Time.deltaTime, Space.World);
						}
						yield return new WaitForEndOfFrame ();
				}
  }
		
  /// <summary>
  /// Hides the flash and, if alive, returns to the aim pose (27, or 67 when AimUp).
  /// </summary>
  void onMuzzleComplete ()
		{
				MuzzleFlash.SetActive (false);
				if ((damageManager.currentHealth) > 0) {
						if (!AimUp) {
								animator.SetInteger ("State", 27);
						} else {
								animator.SetInteger ("State", 67);
						}
				}
		}
  
  void stopTargetMovement ()
		{
				// Requires enemyTarget to have a child Animator and a PrisonerBehaviour, both
				// cached in Start.
				enemyAnimator.SetInteger ("State", 26);//scaredAnim
				enemyPB.disableNavmeshAgent ();
		}
		
		/// <summary>
		/// The zero speed lasts only until that NPC's Update next writes agent.speed from animator
		/// motion.
		/// </summary>
		public void disableNavmeshAgent ()
		{
				agent.speed = 0;
		}
  
  /// <summary>
  /// Starts a leg: chooses NextPoint (ride point, then enemy once the attack delay has passed, then
  /// route point), resets the collider, picks the walk animation and sends the agent to
  /// currentTarget or the ride point, then marks DestSet. A dead NPC returns early and leaves
  /// DestSet false.
  /// </summary>
  void setDest ()
		{
		fireAnimPlaying = false;
				if (SoundManager.GetInstance ())	
						SoundManager.GetInstance ().StopSound (SoundManager.Sound.SILLYLAUGH);
				if (damageManager.currentHealth <= 0)
						return;
				if (agent && AdjustOffsetWhileSitting) {
						agent.baseOffset = initialOffset;
				}
				if (RideStoppingPoint && rideArrived) {
						NextPoint = RideStoppingPoint;
				} else if (enemyTarget && AttackDelayTimer > AttackAfterTime) {
						// enemyTarget must carry a Point component, because
						// NextPoint.ArrivePointAnim is read below.
						NextPoint = enemyTarget.GetComponent<Point> ();
				} else {
						NextPoint = TargetPoints [index];
				}
		
				// Undoes any sneak shrink from the previous leg.
				collider.center = new Vector3 (collider.center.x, collider.center.y, DefColliderPosZ);
				collider.radius = DefColliderRadius;
				// Moving in shoot mode stops the fire loop and plays the panic run.
				if (ShootMode) {
						isShooting = false;
						StopCoroutine ("fire");
						animator.SetInteger ("State", 7);//panic run
				} else if (rideArrived && panic) {
						animator.SetInteger ("State", 7);//panic run
				} else if ((damageManager.currentHealth) > 0) {
						if (NextPoint.ArrivePointAnim == Point.Transition.IDLE) {
								animator.SetInteger ("State", 2);//Idle
						} else if (NextPoint.ArrivePointAnim == Point.Transition.MALERUN) {
								animator.SetInteger ("State", 7);//panic run anim
						} else if (NextPoint.ArrivePointAnim == Point.Transition.FEMALEWALK) {
								animator.SetInteger ("State", 35);//femaleWalkAnim
						} else if (NextPoint.ArrivePointAnim == Point.Transition.FEMALERUN) {
								animator.SetInteger ("State", 34);//femaleRunAnim
						} else if (NextPoint.ArrivePointAnim == Point.Transition.FREAKOUT) {
								animator.SetInteger ("State", 19);//ducking anim
						} else if (NextPoint.ArrivePointAnim == Point.Transition.BriefCaseWalk) {
								animator.SetInteger ("State", 33);//briefCase anim
						} else if (NextPoint.ArrivePointAnim == Point.Transition.SNEAK) {
								// Sneaking pulls the capsule to z 0.26 with radius 0.3 until the
								// next leg.
								float offset = 0.26f;
								collider.center = new Vector3 (collider.center.x, collider.center.y, offset);
								collider.radius = 0.3f;
								animator.SetInteger ("State", 6);//sneaking anim
						} else if (NextPoint.ArrivePointAnim == Point.Transition.CAUTIOUSWALK) {
								animator.SetInteger ("State", 3);//cautious walk
						} else if (NextPoint.ArrivePointAnim == Point.Transition.CLIMBING) {
								animator.SetInteger ("State", 5);//climbing anim
						} else if (NextPoint.ArrivePointAnim == Point.Transition.DRAGBODY) {
								animator.SetInteger ("State", 46);//dragbodyanim
						} else if (NextPoint.ArrivePointAnim == Point.Transition.FATMANWALK) {
								animator.SetInteger ("State", 47);//fatmanwalkAnim
						} else if (NextPoint.ArrivePointAnim == Point.Transition.THIEFWALK) {
								animator.SetInteger ("State", 53);//thiefwalkAnim
						} else if (NextPoint.ArrivePointAnim == Point.Transition.WALKONROPE) {
								animator.SetInteger ("State", 55);//walk on ropewalkAnim
						}
				}
				// currentTarget is assigned by Update before it calls setDest, so the agent
				// follows that transform rather than NextPoint.
				if (agent.enabled) {
						if (RideStoppingPoint && rideArrived) {
								agent.SetDestination (RideStoppingPoint.transform.position);
						} else {
								agent.SetDestination (currentTarget.position);
						}
				}
		
				DestSet = true;
  }
  
  /// <summary>
  /// Snatch at a SNACHPURSE point: the thief panics (allowed since snatched is set), the victim
  /// freezes for 2 s in State 19, the victim's item hides and stolenItem appears, then the thief
  /// resumes its route and the victim follows it.
  /// </summary>
  IEnumerator snatch ()
		{
				NextPoint = enemyTarget.GetComponent<Point> ();
				if (isThief && NextPoint.PlayAnimation == Point.Anim.SNACHPURSE) {
						animator.SetInteger ("State", 16); //snatch purse
						Panic ();
						NavMeshAgent _agent = enemyTarget.GetComponent<NavMeshAgent> ();
						float victimSpeed = _agent.speed;
						// The victim's own speed is kept and restored after the 2 s hold.
						_agent.speed = 0;
						enemyTarget.GetComponentInChildren<Animator> ().SetInteger ("State", 19);//scaredAnim
						PrisonerBehaviour _pb = enemyTarget.GetComponent<PrisonerBehaviour> ();
						_pb.CarryItem.SetActive (false);
						stolenItem.SetActive (true);
						yield return new WaitForSeconds (2f);
			
						counter = TCount;				
						Point[] _point = enemyTarget.GetComponent<PrisonerBehaviour> ().TargetGO.GetComponentsInChildren<Point> ();
						for (int i = 0; i < _point.Length; i++) {
								_point [i] = this.GetComponent<Point> ();
								i++;
						}
						_agent.speed = victimSpeed;
						// The victim's Update now chases this thief while it lives; this object
						// needs a Point component for that.
						_pb.thiefTarget = gameObject;
				}
  }
  
  /// <summary>
  /// Marks the kill done first, so later frames in range skip this even when the point is not STAB.
  /// </summary>
  void FinalBlow ()
		{
				NextPoint = enemyTarget.GetComponent<Point> ();
				killed = true;
				NextPoint = enemyTarget.GetComponent<Point> ();
				if (NextPoint.PlayAnimation == Point.Anim.STAB) {
						animator.SetInteger ("State", 50);
						StartCoroutine ("LookForward");
						counter = 0;
				}
		}
  
  void SwitchAttackingState ()
		{
				// Integer Range(0,3) yields 0, 1 or 2, so each in-range frame picks punch, kick or
				// broom with equal odds.
				int rand = UnityEngine.Random.Range (0, 3);
				if (rand == 0) {
						StartCoroutine ("LookForward");
						animator.SetInteger ("State", 14);//punching anim
						counter = 0;
				} else if (rand == 1) {
						StartCoroutine ("LookForward");
						animator.SetInteger ("State", 15);//kicking anim
						counter = 0;
				} else if (rand == 2) {
						StartCoroutine ("LookForward");
						animator.SetInteger ("State", 17);//broom anim
						counter = 0;
				}
		}
		
  /// <summary>
  /// Arrival at a living NPC's point: take that point's stay time, restart the counter and turn to
  /// the point's facing; then start shooting in shoot mode, or schedule the point's action when it
  /// is not IDLE.
  /// </summary>
  void switchState ()
		{
		
				if (damageManager.currentHealth > 0) {
						NextPoint = currentTarget.GetComponent<Point> ();
						animator.SetInteger ("State", 1);//idle;
						StartCoroutine ("LookForward");
						if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial ())
								StartCoroutine ("LookForward");
						TCount = NextPoint.stayTime;
						counter = 0;
						if (ShootMode) {
								// The 0.01 s Invoke runs the action after the current frame rather
								// than inside Update.
								this.Invoke ("ShootTarget", 0.01f);
						} else if (NextPoint.PlayAnimation != Point.Anim.IDLE) {
								this.Invoke ("switchAfterDelay", 0.01f);
								StartCoroutine ("LookForward");
						}
				}
		}
  
  /// <summary>
  /// Starts the aim pose, fire loop and turning loop; both loops end once isShooting or canShoot is
  /// cleared.
  /// </summary>
  void ShootTarget ()
		{
				if (damageManager.currentHealth > 0) {
						if (!AimUp) {
								animator.SetInteger ("State", 27);//aim Animation
						} else {
								animator.SetInteger ("State", 67);//aim up Animation
						}
						if (SoundManager.GetInstance ()) {
								SoundManager.GetInstance ().Play (SoundManager.Sound.FireSound);
						}
						isShooting = true;
						StartCoroutine ("fire");
						StartCoroutine ("LookAtTarget");
				}
		}
  
  /// <summary>
  /// Maps the point's action to an Animator state; each listed case zeroes counter so the stay
  /// counts from the moment the action starts. An action not listed leaves State 1 and the counter
  /// running.
  /// </summary>
  void switchAfterDelay ()
		{
				if (damageManager.currentHealth <= 0)
						return;
				if (NextPoint.PlayAnimation == Point.Anim.ARGUE) {
						animator.SetInteger ("State", 8);//argue anim
						StartCoroutine ("LookForward");
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.ANGRYMODE) {
						animator.SetInteger ("State", 9);//angryMode anim
						StartCoroutine ("LookForward");
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.WAVE) {
						animator.SetInteger ("State", 10);//wave anim
						StartCoroutine ("LookForward");
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.POINT) {
						animator.SetInteger ("State", 11);//point anim
						StartCoroutine ("LookForward");
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.TALK) {
						animator.SetInteger ("State", 12);//talking anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.SHRUG) {
						animator.SetInteger ("State", 13);//shrug anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.BriefCasePick) {
						animator.SetInteger ("State", 32);//briefCasePickAnim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.HandShake) {
						animator.SetInteger ("State", 30);//handshake anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.DUCKDUEFEAR) {
						animator.SetInteger ("State", 20);//freakOut anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.DANCE) {
						StartCoroutine ("LookForward");
						animator.SetInteger ("State", 36);//danceAnim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.HITREACTION) {
						animator.SetInteger ("State", 21);//hitReactionAnim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.HOSTAGE) {
						animator.SetInteger ("State", 23);//hostageAnimation
						counter = 0;
						if (SoundManager.GetInstance ()) {
								SoundManager.GetInstance ().Play (SoundManager.Sound.ALIEN_KEEPING_HOSTAGE);
						}
				} else if (NextPoint.PlayAnimation == Point.Anim.HOSTAGEREACTION) {
						animator.SetInteger ("State", 22);//hostageReaction
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.DUCK) {
						animator.SetInteger ("State", 24);//ducking
						StartCoroutine ("LookForward");
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.CONVERSATION) {
						animator.SetInteger ("State", 25);//conversation
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.LOCKPICK) {
						animator.SetInteger ("State", 58);//lockPick anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.SCARED) {
						animator.SetInteger ("State", 26);//scared anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.GolfShot && damageManager.currentHealth > 0) {                        
						animator.SetInteger ("State", 31);//golfShot anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.SIT) {
						animator.SetInteger ("State", 4);//sit anim
						if (AdjustOffsetWhileSitting) {
								// Lowered offset for the seated pose; setDest restores it.
								agent.baseOffset = offsetValue;
						}
						StartCoroutine ("LookForward");
						counter = 0;													
				} else if (NextPoint.PlayAnimation == Point.Anim.BOMBPLANT) {
						animator.SetInteger ("State", 18);//BombThrow	
						if (isBombPlanter)
								Invoke ("activateBomb", 4f);
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.CHECKMAKEUP) {
						animator.SetInteger ("State", 29);//Checkmake up anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.TAKECOVER) {
						animator.SetInteger ("State", 44);//takecover anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.HIDE) {
						animator.SetInteger ("State", 48);//hide anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.KISS) {
						animator.SetInteger ("State", 49);//kiss anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.TAKELIFT) {
						animator.SetInteger ("State", 52);//take lift anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.LOOKAROUND) {
						animator.SetInteger ("State", 54);//look around lift anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.STAB) {
						animator.SetInteger ("State", 50);//stabbing anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.IDLEWITHGUN) {
						animator.SetInteger ("State", 56);//idle with gun anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.DEADBODY && (LMC.g_enemyUnitsRemaining > 0)) {
						animator.SetInteger ("State", 45);//deadBody anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.IDLELOOKAROUND) {
						animator.SetInteger ("State", 63);//idle look around anim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.AIM && damageManager.currentHealth > 0) {
						if (!AimUp) {
								animator.SetInteger ("State", 27);//aim Animation
						} else {
								animator.SetInteger ("State", 67);//aim up Animation
						}
						if (SoundManager.GetInstance ()) {
								SoundManager.GetInstance ().Play (SoundManager.Sound.FireSound);
						}
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.SHOOT) {
						animator.SetInteger ("State", 28);//shoot anim;
						if (SoundManager.GetInstance ())
								SoundManager.GetInstance ().Play (SoundManager.Sound.FireSound);
						// Beam effects repeat until setDest clears fireAnimPlaying at the next
						// leg.
						StartCoroutine ("EmitFireBeams");
						fireAnimPlaying = true;
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.FEMALEAIM) {
						animator.SetInteger ("State", 61);//femaleaim
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.HandsBehindHeadHostage) {
						animator.SetInteger ("State", 65);//HandsBehindHeadHostage 
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.ZOMBIEEATING) {
						animator.SetInteger ("State", 66);//ZOMBIEEATING
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.SitAndFire) {
						animator.SetInteger ("State", 68);//SitAndFire
						counter = 0;
				} else if (NextPoint.PlayAnimation == Point.Anim.SitAndReload) {
						animator.SetInteger ("State", 69);//SitAndReload
						counter = 0;
				}
		}
  
  void activateBomb ()
		{
				BombGO.SetActive (true);
		}
		
		/// <summary>
		/// After 0.2 s plays the child MultiShooter effect every 0.3 s while fireAnimPlaying holds;
		/// without a MultiShooter the loop only waits.
		/// </summary>
		IEnumerator EmitFireBeams ()
		{
 		MultiShooter _ms = GetComponentInChildren<MultiShooter>();
				yield return new WaitForSeconds (0.2f);
				while (fireAnimPlaying) {	
			if(_ms){
				_ms.ShootEffect ();
			}

						yield return new WaitForSeconds (0.3f);
				}
		}
  
  /// <summary>
  /// Like StartLookAtTargetForShootMode but turns every frame and zeroes counter while turning, so
  /// the stay at the shoot point does not run out mid-turn.
  /// </summary>
  IEnumerator LookAtTarget ()
		{
	Quaternion targetRotation;
				while (canShoot && ShootMode) {
			if (ShootingTarget) {
				targetRotation = Quaternion.LookRotation (ShootingTarget.transform.position - this.transform.position);
					while (Constants.AngleDiff (this.transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > 1) {
						targetRotation = Quaternion.LookRotation (ShootingTarget.transform.position - this.transform.position);
						counter = 0;
						this.transform.rotation = Quaternion.Lerp (this.transform.rotation, targetRotation, Time.deltaTime * 10);
						yield return null;
					}
			} else {
				Quaternion playerRotation = Quaternion.LookRotation(playerScript.transform.position - this.transform.position);
				while (Constants.AngleDiff (this.transform.rotation.eulerAngles.y, playerRotation.eulerAngles.y) > 1) {					
					playerRotation = Quaternion.LookRotation(playerScript.transform.position - this.transform.position);
					counter = 0;
					if (isOnlyYrotation) {
						this.transform.eulerAngles = Vector3.Lerp (this.transform.eulerAngles, new Vector3 (this.transform.eulerAngles.x, playerRotation.eulerAngles.y, this.transform.eulerAngles.z), Time.deltaTime * 10);
					} else {
						this.transform.rotation = Quaternion.Lerp (this.transform.rotation, playerRotation, Time.deltaTime * 10);
					}
					yield return null;
				}
			}			
			yield return new WaitForSeconds(0.5f);
		}
  }
		
  /// <summary>
  /// Turns to face enemyTarget, or else NextPoint's forward (PanicPoint's when panic), and stops
  /// early once isShooting is set. Zeroing counter each frame means the stay time starts only after
  /// the turn. At 60 fps the factor deltaTime*10 closes about 17% of the remaining angle per frame.
  /// </summary>
  IEnumerator LookForward ()
		{
				Quaternion targetRotation;
		if (enemyTarget) {		
						targetRotation = Quaternion.LookRotation (enemyTarget.transform.position - this.transform.position);
						while (!isShooting && Constants.AngleDiff (this.transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > 1) {						
								targetRotation = Quaternion.LookRotation (enemyTarget.transform.position - this.transform.position);
								counter = 0;
								this.transform.rotation = Quaternion.Lerp (this.transform.rotation, targetRotation, Time.deltaTime * 10);
								yield return null;
						}
		} else {
						if (!panic)
								targetRotation = Quaternion.LookRotation (this.NextPoint.transform.forward);
						else
								targetRotation = Quaternion.LookRotation (this.PanicPoint.transform.forward);
						while (!isShooting && Constants.AngleDiff (this.transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > 1) {						
								if (!panic)
										targetRotation = Quaternion.LookRotation (this.NextPoint.transform.forward);
								else
										targetRotation = Quaternion.LookRotation (this.PanicPoint.transform.forward);
								counter = 0;
								this.transform.rotation = Quaternion.Lerp (this.transform.rotation, targetRotation, Time.deltaTime * 10);
								yield return null;
						}
		}
				yield return null;	
  }
		
  /// <summary>
  /// After 1 s turns enemyTarget toward this NPC; the vector from the victim to this NPC is the
  /// look direction, at the slower rate deltaTime*2.
  /// </summary>
  IEnumerator FaceAttacker ()
		{
				if (enemyTarget) {
						Quaternion targetRotation;
						yield return new WaitForSeconds (1);
						targetRotation = Quaternion.LookRotation (this.transform.position - enemyTarget.transform.position);
						while (Constants.AngleDiff (enemyTarget.transform.rotation.eulerAngles.y, targetRotation.eulerAngles.y) > 1) {						
								targetRotation = Quaternion.LookRotation (this.transform.position - enemyTarget.transform.position);
								counter = 0;
								enemyTarget.transform.rotation = Quaternion.Lerp (enemyTarget.transform.rotation, targetRotation, Time.deltaTime * 2);
								yield return null;
						}
				}
		}
		
  /// <summary>
  /// On the first call only, and for thieves only after a snatch: route to ShootPoint when shooting
  /// is allowed, else to PanicPoint. Either way the last waypoint is overwritten and made current,
  /// and counter = TCount with DestSet false sends the NPC there next frame; e.g. with 5 points
  /// slot 4 is replaced. TargetPoints must be non-empty.
  /// </summary>
  public void Panic ()
		{
				if (!isThief || (isThief && snatched)) {
						if (canShoot && !ExecutedOnce && ShootPoint != null) {
								ShootMode = true;
								ExecutedOnce = true;
								counter = TCount;
								DestSet = false;
								index = TargetPoints.Length - 1;
								TargetPoints [index] = ShootPoint;
						} else if (PanicPoint != null && !ExecutedOnce) {
								panic = true;
								ExecutedOnce = true;
								counter = TCount;
								DestSet = false;
								index = TargetPoints.Length - 1;
								TargetPoints [index] = PanicPoint;
				// A UsePanicPath component, when present, is started alongside the panic route.
				UsePanicPath panicPath = this.GetComponent<UsePanicPath>();
				if(panicPath){
					panicPath.startPanicPathBehaviour();
				}
						}
				}
  }
  
  /// <summary>
  /// Vehicle NPCs have no route, so the first call with canShoot set starts shooting at once.
  /// </summary>
  public void PanicInVehicle ()
		{
				if (canShoot && !ExecutedOnce) {
						ShootMode = true;
						ExecutedOnce = true;
						counter = TCount;
						DestSet = false;
						if (canShoot) {
								ShootTarget ();
						}
				}
  }
		
  /// <summary>
  /// Draws Indicator at the target's screen point, limited to a circle of radius Radial/2 around
  /// the screen center, only for a living, non-civilian enemy (or a civilian when
  /// showCivilianIndicator is on) during active play.
  /// </summary>
  void OnGUI ()
		{
				if (!isShowIndicator)
						return;
				if (Camera.main) {
			if(!damageManager.isCivilian || showCivilianIndicator){
						if (_PointerTarget && !Constants.isGameOver
				               && !Methods.isPausedVar && !Constants.LevelFail
				               && LMC.g_enemyUnitsRemaining > 0 && Constants.BeginPressed && !Constants.MenuFromPause && damageManager.currentHealth > 0) {
								
								// GUI y runs downward, so screen y is flipped before clamping to
								// the Radial square around the center.
								Vector3 pos = Camera.main.WorldToScreenPoint (_PointerTarget.position);
								Vector3 newPos = new Vector3 (
					Mathf.Clamp (pos.x, (Screen.width / 2f) - Radial / 2, (Screen.width / 2f) + (Radial / 2)), 
					Mathf.Clamp (Screen.height - pos.y, (Screen.height / 2f) - Radial / 2, (Screen.height / 2f) + (Radial / 2)), 
					pos.z);
								
								/// a vector that always looks towards the target , eg: if the target is at left , it will always point downy hand corner, vice-versa , thus giving a sense 
								/// of the point it is coming from
								Vector2 vec = new Vector2 (Screen.width / 2f - newPos.x, Screen.height / 2f - newPos.y);
								
								// Center minus vec gives back newPos unless this clamp shortens
								// vec; e.g. with Radial 375 a corner point 187.5 px off on both
								// axes (265 px away) is pulled in to 187.5 px along the diagonal.
								vec = Vector2.ClampMagnitude (vec, Radial / 2);
								
								Rect indicatorRect;
								// Size scales by dpi/150, so 64 px at 300 dpi draws 128 px;
								// Screen.dpi is 0 when unknown, and the raw size is used.
								if (Screen.dpi != 0) {
										indicatorRect = new Rect (Screen.width / 2f - vec.x - IndicatorDimension.x * Screen.dpi / 150 / 2,
					            Screen.height / 2f - vec.y - IndicatorDimension.y * Screen.dpi / 150 / 2,
					            IndicatorDimension.x * Screen.dpi / 150,
					            IndicatorDimension.y * Screen.dpi / 150);
								} else {
										indicatorRect = new Rect (Screen.width / 2f - vec.x - IndicatorDimension.x / 2,
					            Screen.height / 2f - vec.y - IndicatorDimension.y / 2,
					            IndicatorDimension.x,
					            IndicatorDimension.y);                   
								}
								// A negative dot means the target is behind the camera, so no icon
								// is drawn.
								float dotFactor = Vector3.Dot ((_PointerTarget.position - 
					                                Camera.main.gameObject.transform.position).normalized, 
					                               Camera.main.gameObject.transform.forward);
								if (dotFactor >= 0) {
										GUI.DrawTexture (indicatorRect, Indicator);
								}
						}
				}
				}
		}
		
  public void PullOutGun ()
		{
		}
		
  //Called after enemy dies
  public void makeDeadBodyFall (EnemyScript dm)
		{
				// Detaches the carried body from this NPC so it stays in the scene, then plays its
				// fall animation (State 60).
				if (isKillerWithBody) {
			GameObject _obj = deadBody;
						_obj.transform.parent = null;
						_obj.GetComponentInChildren<Animator> ().SetInteger ("State", 60);//deadbodyfall anim
				}
		}
  
  /// <summary>
  /// Sends the NPC to RideStoppingPoint on the next Update; setDest plays the panic run instead
  /// when panic is set.
  /// </summary>
  public void GoTowardsRide ()
		{
				if (RideStoppingPoint) {
						DestSet = false;
						rideArrived = true;
						counter = TCount;
				}
		}
		
		/// <summary>
		/// Invokes the giver behavior. 
		/// For anims in context a person is giving briefcase in a mall campus (behind banner)
		/// gasStationLevel.
		/// </summary>
  public void InvokeGiverBehavior ()
		{
				StartCoroutine ("giverBehavior");
		}
  
  /// <summary>
  /// Plays the handshake 0.8 s after being invoked, then after 3 more seconds sets counter to
  /// TCount so the next Update resumes the route.
  /// </summary>
  IEnumerator giverBehavior ()
		{
				yield return new WaitForSeconds (.8f);
				animator.SetInteger ("State", 30);//handshake 
				yield return new WaitForSeconds (3f);
				counter = TCount;
		}
}
