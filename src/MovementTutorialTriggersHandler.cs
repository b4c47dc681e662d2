/*
 * Trigger volumes that advance a movement tutorial when the Player-tagged object enters, with the
 * Inspector id choosing which step of the tutorial manager (found once at Start) is invoked. Every
 * id branch also requires that manager to exist, so without it the triggers do nothing. Id 4 ends
 * the sequence by switching off the hover-board AutoCam and starting an endless orbit of that
 * camera around the player.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.ImageEffects;


public class MovementTutorialTriggersHandler : MonoBehaviour {

    public int id;
    private Sniper3DGameplayTutorialManager tutorialScript;
    public Animator anim;
    public GameObject HoverBoardCamera;
    private GameObject player;

    private Quaternion targetRotation;
    
    // Use this for initialization
    void Start () {
        tutorialScript = FindObjectOfType<Sniper3DGameplayTutorialManager>();
    }
	
	// Update is called once per frame
	void Update () {
        
    }

    void OnTriggerEnter(Collider other)
    {
        
        if (other.gameObject.tag.Equals("Player"))
        {
            // Ids 1 and 4 both increment the manager's shared static forward-move counter.
            if (id == 1 && tutorialScript)
            {
                tutorialScript.enforceStrafe();
                Sniper3DGameplayTutorialManager.numMoveForward++;

            }
            if (id == 2 && tutorialScript)
            {
                tutorialScript.enforceRotate(115.0f);
            }
            if (id == 3 && tutorialScript)
            {
                tutorialScript.enforceMoveForward();
            }
            if (id == 4 && tutorialScript)
            {
                Sniper3DGameplayTutorialManager.numMoveForward++;
                anim.SetInteger("State", 64);
                if (SoundManager.GetInstance())
                {
                    SoundManager.GetInstance().Play(SoundManager.Sound.CROWDCHEER);
                    SoundManager.GetInstance().Play(SoundManager.Sound.COMPLETE);
                }
                tutorialScript.OverrideAllJoysticks();
                HoverBoardCamera.GetComponent<AutoCam>().enabled = false;
                player = other.gameObject;
                // Started by name, so the string must match the coroutine method exactly.
                StartCoroutine("rotateCamera");
            }
        }
    }

    IEnumerator adjustFOV()
    {
        while (HoverBoardCamera.GetComponent<Camera>().farClipPlane < 100)
        {
            HoverBoardCamera.GetComponent<Camera>().farClipPlane += 1;
            yield return new WaitForSeconds(0.01f);
        }
        
    }

    IEnumerator rotateCamera()
    {
        HoverBoardCamera.transform.LookAt(player.transform.position);
        // The height is captured once, so the camera keeps aiming at the player's starting height
        // while circling.
        float yPos = player.transform.position.y;
        while (true)
        {
            HoverBoardCamera.transform.LookAt(new Vector3(player.transform.position.x, yPos, player.transform.position.z));
            // Orbits at 20 degrees per second around the world up axis through the player; the
            // loop never exits on its own.
            HoverBoardCamera.transform.RotateAround(player.transform.position, new Vector3(0, 1, 0), 20 * Time.deltaTime);

            yield return null;
        }
    }
}
