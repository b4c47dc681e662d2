/*
 * Creates lightning-flash and rain effects around the object tagged "Player". AnimateEffects is
 * the entry point: it places a sprite sheet and a light under the player's camera, both starting
 * invisible. It then starts an endless coroutine that re-fires every lightning object and, when a
 * player exists, runs a short flicker and plays thunder through SoundManager. Finally it moves the
 * rain to the player and turns it on. Each call creates new sheet and light instances and starts
 * another lightning loop.
 */
using System;
using System.Collections;
using UnityEngine;

public class EffectsManager : MonoBehaviour {
	/// <summary>
	/// Filled lazily by GetInstance; it stays null when no EffectsManager is in the scene.
	/// </summary>
	public static EffectsManager INSTANCE = null;
    
    // Rain
    public Transform Rain;
	
	// Lightning
    public Transform[] Lightnings;
    
    // References
    public GameObject SheetReference;
	public GameObject LightReference;
	
	// Instances
	private GameObject Player, PlayerCamera, SheetInstance, LightInstance;
	
	/// <summary>
	/// Multiplier that turns the 0–255 flash strength into light intensity.
	/// </summary>
	private float MaxLight = 4f;
	/// <summary>
	/// Peak flash strength on the 0–255 scale; it is divided by 255 before it is used as sprite
	/// alpha.
	/// </summary>
	private float MaxAlpha = 50f;
	
	
	public static EffectsManager GetInstance() {
		if (INSTANCE == null) {
			INSTANCE = FindObjectOfType<EffectsManager>();
		}                                       
		return INSTANCE;
	}
	
    void Start() {
        
    }
	
    void Update() {
        
    }
	
	public void AnimateEffects() {
		Player = GameObject.FindGameObjectWithTag("Player");
		
		if (Player != null) {
			// Assumes the player has a Camera in its children; the sheet and light are parented to
			// it so they move with the view.
			PlayerCamera = Player.GetComponentInChildren<Camera>().gameObject;
			SheetInstance = Instantiate(SheetReference, PlayerCamera.transform.position, PlayerCamera.transform.rotation) as GameObject;
			SheetInstance.transform.parent = PlayerCamera.transform;
			// Pushes the sheet 2 units forward along the camera's facing, so it sits in front of
			// the lens.
			SheetInstance.transform.Translate(Vector3.forward * 2f, Space.Self);
			
			LightInstance = Instantiate(LightReference, PlayerCamera.transform.position, PlayerCamera.transform.rotation) as GameObject;
			LightInstance.transform.parent = PlayerCamera.transform;
			
			SheetInstance.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
			LightInstance.GetComponent<Light>().intensity = 0f;
		}
		
		AnimateLightning();
		AnimateRain();
	}
	
	/////////////////////////////// Thunder
    private void AnimateLightning() {
		// Started by name, so StopCoroutine with the same string can end it.
		StartCoroutine("AnimateLightningRoutine");
    }
	IEnumerator AnimateLightningRoutine() {
		while(true) {
			foreach(Transform t in Lightnings)
			{
				// Disabling and then enabling each lightning object re-runs its
				// OnDisable/OnEnable, restarting it for every strike.
				t.gameObject.SetActive(false);
			    t.gameObject.SetActive(true);
			}
			
			// The flash and thunder run only if a player was found when AnimateEffects ran.
			if (Player != null) {
				StartCoroutine("AnimateLit");
				
				if(SoundManager.GetInstance()) {
					SoundManager.GetInstance().Play(SoundManager.Sound.THUNDER);
				}
			}
			
			// The int overload of Random.Range excludes its upper bound, so strikes are 12 to 19
			// seconds apart.
			yield return new WaitForSeconds(UnityEngine.Random.Range(12, 20));
        }
    }
	
	IEnumerator AnimateLit() {
		float time = 0;
		// Runs until the random delays add up past 1 second, which gives about 25 to 100 flicker
		// steps of 10–40 ms each.
		while(time <= 1) {
			float delay = UnityEngine.Random.Range(0.01f, 0.04f), alphaTemp = UnityEngine.Random.Range(MaxAlpha / 2, MaxAlpha);
			alphaTemp /= 255f;
			
			if (SheetInstance != null) {
				SheetInstance.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, alphaTemp);
			}
			
			if (LightInstance != null) {
				// Multiplying by 255 restores the 25–50 strength, so intensity ranges from 100 to
				// 200 with MaxLight 4.
				LightInstance.GetComponent<Light>().intensity = (alphaTemp * 255f) * MaxLight;
			}
			
			time += delay;
			yield return new WaitForSeconds(delay);
		}
		
		if (SheetInstance != null) {
			SheetInstance.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		}
		
		if (LightInstance != null) {
			LightInstance.GetComponent<Light>().intensity = 0;
		}
	}

	
	
	/////////////////////////////// Rain
	private void AnimateRain() {
		if (Player != null) {
	        // Only x and z follow the player; the rain keeps its own height.
	        Rain.position = new Vector3(Player.transform.position.x, Rain.position.y, Player.transform.position.z);
		}
	    Rain.gameObject.SetActive(true);
    }
}
