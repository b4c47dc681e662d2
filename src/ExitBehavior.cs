/*
 * A trigger volume that decides what happens when a character reaches it, based on the ExitType
 * chosen in the inspector. Start caches the tutorial manager, every MoveCar in the scene and the
 * main and HUD cameras, which OnTriggerEnter later uses. OnTriggerEnter runs several checks in
 * order: a vehicle enemy reaching a Disable exit, then the player reaching a CheckPoint, then,
 * only for colliders carrying a PrisonerBehaviour, the branch for this exit type. Many branches
 * hide the arriving character and raise the static OnGameOver event. Some also move the parent
 * helicopter, car or boat, and TutorialCarExit runs a camera zoom and a delayed level end.
 */
using UnityEngine;
using System;
using System.Collections;

public class ExitBehavior : MonoBehaviour
{
	public enum ExitType 
	{
		Disable = 0,
		CarExit,
		SpaceShipExit,
		HeliExit,
		TriggerVehicals,
		TutorialExit,
		SuicideBomberExit,
		TutorialCarExit,
		CriminalExit,
		BombBlast,
		BoatExit,
		CiviliansEscape,
		CheckPoint,
		None
	};
	public GameObject personToActivate;
	public CameraPathAnimator UFOpathAnimatior;
	public float CashToGive = 1.0f;
	public GameObject Explosion;
	public Transform blastPos;
	public GameObject Bomb;
	public GameObject Heli_Cam;
	public int No_of_criminals;
	public AnimateTweenUsingPositionArray Glasses;
	public AnimateTweenUsingPositionArray thugLifeText;
	public AnimateTweenUsingPositionArray cigar;
	private GameObject mainCam;
	public ExitType _ExitType;
	Sniper3DGameplayTutorialManager tutorial;
	public int numOfCivilians;
	 /// <summary>
	 /// Filled once in Start with the MoveCar scripts found at that moment. The Disable branch uses
	 /// them to stop their agents, and TriggerVehicals uses them to start every car.
	 /// </summary>
	 MoveCar[] carScripts;
	GameObject HUDCam;
	GameObject ObjectToDisable;
	GameObject enemy;
	/// <summary>
	/// Initialised with an empty delegate, so invoking it when nothing has subscribed does not
	/// throw a NullReferenceException.
	/// </summary>
	public static event Action OnGameOver = delegate { };

	void OnEnable()
	{
	}
	void DetachCamera()
	{
	}
	

	void OnDisable()
	{
	}
	// Use this for initialization
	void Start () {

		// These lookups run once. Later branches rely on them, such as the tutorial prompts, the
		// MouseLook on mainCam and the HudScript on HUDCam.
		tutorial  = GameObject.FindObjectOfType<Sniper3DGameplayTutorialManager>();

		carScripts = FindObjectsOfType<MoveCar>();
		mainCam = GameObject.FindGameObjectWithTag("MainCamera");
		HUDCam = GameObject.FindGameObjectWithTag("Hud");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Started by the TutorialCarExit branch, which sets ObjectToDisable first. After 8 seconds it
	/// hides that boss, shows personToActivate and drives the parent car away. Because the boss is
	/// hidden here, ForceZoom's first loop also ends at this point.
	/// </summary>
	IEnumerator delayLevelEnd()
	{
		yield return new WaitForSeconds(8);
		ObjectToDisable.gameObject.SetActive (false);
		personToActivate.SetActive (true);
		this.transform.parent.GetComponent<MoveCar>().moveCar();
	}

    /// <summary>
    /// Scales the lerp rate in ForceZoom. At 1, each frame closes about 2*deltaTime of the
    /// remaining field-of-view gap, roughly 3% per frame at 60 fps.
    /// </summary>
    float SloMoScale = 1f;


	void OnTriggerEnter(Collider other)
	{
		bool IsvehicalLevel = true;
		// True only when the collider has an EnemyScript whose isVehical flag is true.
		bool IsCarLevelCondition = other.GetComponent<EnemyScript> () && other.GetComponent<EnemyScript>().isVehical == IsvehicalLevel;
		
		// There is no return after this block, so the checks below still run for the same
		// collider.
		if(IsCarLevelCondition && _ExitType == ExitType.Disable){
			


			foreach (MoveCar car in carScripts) {

				if(car.gameObject.GetComponent<NavMeshAgent>()){

					
					// Disabling the agent stops every cached car that has one from following its
					// path.
					car.gameObject.GetComponent<NavMeshAgent>().enabled = false;
					

				}
				
			}

		
			
		
				ExitBehavior.OnGameOver ();
			
		}

	
		
		// The player reaching a checkpoint plays sounds when a SoundManager exists, adds one to
		// the rocket kill count and completes the level. This assumes a HudScript and a tutorial
		// manager are present in the scene.
		if(other.gameObject.tag.Equals("Player") && _ExitType == ExitType.CheckPoint)
		{
			if(SoundManager.GetInstance())
			{
			
				SoundManager.GetInstance().Play(SoundManager.Sound.CROWDCHEER);
				SoundManager.GetInstance().Play(SoundManager.Sound.COMPLETE);

			}

			

			Constants.kill_count_rocket+=1;
			
			GameObject.FindObjectOfType<HudScript>().lvlComplete();
			GameObject.FindObjectOfType<Sniper3DGameplayTutorialManager>().DisableAll();

		}
		

		// Every check below applies only to colliders that carry a PrisonerBehaviour. All others
		// stop here.
		if(other.GetComponent<PrisonerBehaviour>() == null)
		{
			return;
		}
		
		if(_ExitType == ExitType.Disable)
		{
			other.gameObject.SetActive(false);	

			ExitBehavior.OnGameOver ();
		}
		else if(_ExitType == ExitType.CiviliansEscape)
		{
			
			// numOfCivilians counts down the civilians still expected. With 3: the first civilian
			// leaves 2, the second leaves 1, and the third meets the else branch, which hides it,
			// sends the helicopter back and completes the level without decrementing. A
			// non-civilian prisoner does nothing while the count is above 1.
			if(numOfCivilians > 1 && other.GetComponent<EnemyScript>().isCivilian)
			{
				numOfCivilians--;
				other.gameObject.SetActive(false);
			}
			else if(numOfCivilians <= 1)
			{
				if(other.GetComponent<EnemyScript>().isCivilian)
				{
					other.gameObject.SetActive(false);
				}
				this.transform.parent.GetComponent<HeliMovement>().HeliFlyBack();
				
				GameObject.FindObjectOfType<HudScript>().lvlComplete();
				Invoke("DetachCamera",5);
				
			}
		}
		else if(_ExitType == ExitType.HeliExit)
		{
			other.gameObject.SetActive(false);
			this.transform.parent.GetComponent<HeliMovement>().HeliFlyBack();

			ExitBehavior.OnGameOver ();
			Invoke("DetachCamera",5);
		}
		else if(_ExitType == ExitType.TutorialCarExit)
		{
			// Only the boss counts. It is stored for delayLevelEnd and ForceZoom, mouse look and
			// HUD are turned off, and a child AudioSource replaces the background music when both
			// exist. The zoom, the 4-second level completion and the 8-second level end are then
			// started.
			if(other.GetComponent<PrisonerBehaviour>().IsBoss)
		{
			ObjectToDisable = other.gameObject;
			enemy = other.gameObject;

			mainCam.GetComponent<MouseLook>().enabled = false;
				HUDCam.GetComponent<HudScript>().hudItems.SetActive(false);
				HUDCam.GetComponent<HudScript>().gameItems.SetActive(false);

				tutorial.Elimination.gameObject.SetActive(false);
				tutorial.SlowMO.gameObject.SetActive(false);
				tutorial.SlowMO.gameObject.SetActive(false);
				tutorial.DisableAll();


				AudioSource m_audioLevelSuccess = this.GetComponentInChildren<AudioSource>();
				
				
				if(m_audioLevelSuccess && SoundManager.GetInstance())
				{
					SoundManager.GetInstance().StopSound(SoundManager.Sound.BG_MUSIC2);
					
					
					m_audioLevelSuccess.Play();
				}
				
				

			// enemy must already be assigned, because ForceZoom reads it immediately.
			StartCoroutine ("ForceZoom");

			StartCoroutine("delayLevelEnd");

			Invoke("lvlCompleteAfterDelay",4);
		}

		}



		
		// A separate if-chain from the one above, so TutorialCarExit and earlier types fall
		// through without matching here.
		if(_ExitType == ExitType.CarExit)
		{
			if(other.GetComponent<PrisonerBehaviour>().IsBoss)
			{
				other.gameObject.SetActive(false);
				this.transform.parent.GetComponent<MoveCar>().moveCar();
				ExitBehavior.OnGameOver ();
			}
		}
		else if(_ExitType == ExitType.SpaceShipExit)
		{
			if(other.GetComponent<PrisonerBehaviour>().IsBoss)
			{
			other.gameObject.SetActive(false);
			personToActivate.gameObject.SetActive(true);
			UFOpathAnimatior.enabled = true;
			if(SoundManager.GetInstance() != null)
			{
				SoundManager.GetInstance().Play(SoundManager.Sound.ALIEN_TELEPORT);
			}

			ExitBehavior.OnGameOver ();
			}
		}else if(_ExitType == ExitType.CriminalExit){
			// No_of_criminals is how many bosses may escape before the game is lost. With 2, the
			// first two bosses are hidden and the count drops to 0, and the third boss raises
			// OnGameOver.
			if(No_of_criminals>0)
			{
			if(other.GetComponent<PrisonerBehaviour>().IsBoss)
			{
				other.gameObject.SetActive(false);
				No_of_criminals--;
			}
			}else{
				if(other.GetComponent<PrisonerBehaviour>().IsBoss)
				{
				other.gameObject.SetActive(false);
				ExitBehavior.OnGameOver ();
				}
			}
		}else if(_ExitType == ExitType.None){
			// Any prisoner raises OnGameOver here without being hidden.
			ExitBehavior.OnGameOver ();
		}else if(_ExitType == ExitType.TriggerVehicals)
		{
			if(other.GetComponent<PrisonerBehaviour>().IsBoss)
			{
				other.gameObject.SetActive(false);;
				this.transform.parent.GetComponent<MoveCar>().moveCar();
				foreach (MoveCar car in carScripts ) {
					car.moveCar();
				}
			}
		}
		else if(_ExitType == ExitType.TutorialExit)
		{
			other.gameObject.SetActive(false);
			tutorial.Elimination.gameObject.SetActive(false);
			tutorial.SlowMO.gameObject.SetActive(false);
			tutorial.EnemyEscaped.gameObject.SetActive(true);

			tutorial.DisableAll();
			// lvlCompleteAfterDelay hides the EnemyEscaped prompt shown just above and completes
			// the level 4 seconds later.
			Invoke("lvlCompleteAfterDelay", 4);
			this.transform.parent.GetComponent<HeliMovement>().HeliFlyBack();
		}
		else if(_ExitType == ExitType.SuicideBomberExit)
		{
			if(other.GetComponent<PrisonerBehaviour>().IsBoss)
			{

				// The trigger's collider is switched off after half a second, which ends further
				// entries. The explosion spawns 0.5 units above the character, and the character
				// takes 100 damage from this trigger's position.
				Invoke("doneColllision", 0.5f);
				GameObject.Instantiate(Explosion,new Vector3(other.transform.position.x,other.transform.position.y+0.5f,other.transform.position.z),Quaternion.identity);
				other.GetComponent<EnemyScript>().setDamage(100,this.gameObject.transform.position,false);
				ExitBehavior.OnGameOver ();

			}
		}
		else if(_ExitType == ExitType.BombBlast)
		{
			if(other.GetComponent<PrisonerBehaviour>().IsBoss)
			{
				
				// The blast appears at blastPos, not at the character, and the bomb model is
				// hidden.
				GameObject.Instantiate(Explosion,blastPos.position, Quaternion.identity);

				other.gameObject.SetActive(false);
				Bomb.SetActive(false);
				ExitBehavior.OnGameOver ();
			}
		}
		else if(_ExitType == ExitType.BoatExit)
		{
				other.gameObject.SetActive(false);
				this.transform.parent.GetComponent<HeliMovement>().moveBoat();
				ExitBehavior.OnGameOver ();
		}
		
	}
	IEnumerator ForceZoom()
	{
		
		// The starting field of view is kept so the second loop can zoom back out to it.
		float prevFOV = mainCam.GetComponent<Camera>().fieldOfView;
		
		MouseLook lookScript = mainCam.GetComponent<MouseLook>();

		lookScript.LookAtEnemy(enemy);


		
		
		// The lerp aims at 9, below the stopping bound of 10, because Lerp only nears its target
		// and would otherwise never cross the bound. The loop also stops once delayLevelEnd hides
		// the enemy.
		while(mainCam.GetComponent<Camera>().fieldOfView > 10 && enemy.activeInHierarchy == true)
		{
			// Checking Glasses' active state makes the overlay tweens start only once, the first
			// frame the field of view drops under 13.
			if(mainCam.GetComponent<Camera>().fieldOfView < 13 && !Glasses.gameObject.activeInHierarchy)
			{

				Glasses.gameObject.SetActive(true);
				Glasses.MoveToPostion(0, false, 1.0f);
					cigar.gameObject.SetActive(true);
					cigar.MoveToPostion(0, false, 0.5f);
					thugLifeText.gameObject.SetActive(true);
			
					LeanTween.scale(thugLifeText.gameObject, new Vector3(0.01f,0.01f,0.01f), 2.0f);
					
				
			}
			
				mainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(mainCam.GetComponent<Camera>().fieldOfView, 9, Time.deltaTime*SloMoScale*2);
			yield return new WaitForEndOfFrame();
		}
		
		yield return new WaitForSeconds(4);
		
		
		
		while (mainCam.GetComponent<Camera>().fieldOfView < prevFOV)
		{
			// Aiming one degree past prevFOV lets the field of view actually exceed it, which ends
			// the loop.
			mainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(mainCam.GetComponent<Camera>().fieldOfView, prevFOV + 1, Time.deltaTime*SloMoScale*2);
			yield return new WaitForEndOfFrame();
		}
		
		
	}
	void doneColllision()
	{
		// Called 0.5 seconds after a suicide bomber enters, so this trigger stops reporting
		// entries.
		this.gameObject.GetComponent<Collider>().enabled = false;
	}

	/// <summary>
	/// Shared by TutorialExit and TutorialCarExit through a 4-second Invoke.
	/// </summary>
	void lvlCompleteAfterDelay()
	{
		tutorial.EnemyEscaped.gameObject.SetActive(false);
		GameObject.FindObjectOfType<HudScript>().lvlComplete();

	}
	
	
	
	
}
