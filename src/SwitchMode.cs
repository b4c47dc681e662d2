/*
 * Switches the drone from hover to shoot mode, either when the Player enters a SHOOT trigger or
 * when enableShootModePublic is called. Start matches the colliders and cameras to the drone's
 * current mode. The switch runs two coroutines at once: LerpCamera fades out, repositions the
 * drone and shoot camera, swaps cameras and fades back in. EnableShootMode swaps the item groups
 * and colliders, freezes the drone and turns on enemy behaviour.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.ImageEffects;

public class SwitchMode : MonoBehaviour {

    public enum ModeTypes
    {
        HOVER = 1,
        SHOOT = 2
    };

    public ModeTypes mode;
    public DroneMovementScript droneMovement;
    public GameObject[] ShootModeItems;
    public GameObject[] HoverModeItems;

    public Collider ShootModeCollider;
    public Collider HoverModeCollider;
    public GameObject HoverModeCamera;
    public GameObject ShootModeCamera;

    public GameObject targetPosition;
    public GameObject targetCameraPos;

    public bool setPosition = true;
    /// <summary>
    /// Stop distances for the camera lerp loops: rotation compares Euler-angle vectors, position
    /// compares world positions.
    /// </summary>
    private float CamRotThreshold = 0.1f;
    private float CamPosThreshold = 0.01f;

    private MouseLook _mouselook;


	// Use this for initialization
	void Start () {
        droneMovement = FindObjectOfType<DroneMovementScript>();
        _mouselook = FindObjectOfType<MouseLook>();

        // The drone's HoverMode flag decides the starting state; one collider and one camera end
        // up enabled.
        if (droneMovement.HoverMode)
        {
            HoverModeCollider.enabled = true;
            ShootModeCollider.enabled = false;
            HoverModeCamera.GetComponent<Camera>().enabled = true;
            ShootModeCamera.GetComponent<Camera>().enabled = false;
        }
        else
        {
            HoverModeCollider.enabled = false;
            ShootModeCollider.enabled = true;
            HoverModeCamera.GetComponent<Camera>().enabled = false;
            ShootModeCamera.GetComponent<Camera>().enabled = true;
            enableEnemyBehavior();
        }
	}

    private void enableEnemyBehavior()
    {
        // Each EnemyScript under the enemy handler must also carry a PrisonerBehaviour for this
        // loop to succeed.
        Sniper3DEnemyHandler eh = FindObjectOfType<Sniper3DEnemyHandler>();
        EnemyScript[] enemies = eh.GetComponentsInChildren<EnemyScript>();

        foreach (EnemyScript e in enemies)
        {
            e.GetComponent<PrisonerBehaviour>().enabled = true;
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {   
            // Only a SHOOT-mode trigger reacts; a HOVER one ignores the player.
            if (mode == ModeTypes.SHOOT)
            {
                StartCoroutine(EnableShootMode());
            }
            
        }
    }

    public void enableShootModePublic()
    {
        StartCoroutine(EnableShootMode());
    }

    IEnumerator EnableShootMode()
    {
        // LerpCamera fades out over 1 s, so after this 0.7 s wait the items and colliders change
        // while the screen is still darkening, before the move at 1.0 s and fade-in at 1.3 s.
        StartCoroutine(LerpCamera());
        yield return new WaitForSeconds(0.7f);

        if (droneMovement)
        {
            droneMovement.HoverMode = false;
        }

        foreach(GameObject g in ShootModeItems)
        {
            g.SetActive(true);
        }
        ShootModeCollider.enabled = true;

        foreach(GameObject g in HoverModeItems)
        {
            g.SetActive(false);
        }
        HoverModeCollider.enabled = false;

        // Kinematic with no gravity and the movement script off, the drone stays fixed for
        // shooting.
        droneMovement.GetComponent<Rigidbody>().isKinematic = true;
        droneMovement.GetComponent<Rigidbody>().useGravity = false;
        droneMovement.enabled = false;

        enableEnemyBehavior();        
    }

    private void EnableHoverModer()
    {

    }



    IEnumerator LerpCamera()
    {

        // Player input is blocked for the transition until MouseLook's override is cleared at the
        // end.
        Sniper3DGameplayTutorialManager tuto = FindObjectOfType<Sniper3DGameplayTutorialManager>();
        if (tuto)
        {
            tuto.OverrideAllJoysticks();
        }
        FindObjectOfType<MouseLook>().MovementTutorialOverride = true;

        // GetComponentInChildren can return this object's own collider; disabling it stops the
        // trigger from starting the switch again.
        this.gameObject.GetComponentInChildren<Collider>().enabled = false;
        CameraFade cf = HoverModeCamera.GetComponent<CameraFade>();
        if (cf)
        {
            cf.FadeOut(1f);
        }


        yield return new WaitForSeconds(1.0f);
        // The teleport happens after the 1 s wait, while the screen is faded out.
        if (setPosition)
        {
            setTargetPosition();
        }
        HoverModeCamera.transform.parent = ShootModeCamera.transform.parent;
        enableShootCamera();
        yield return new WaitForSeconds(0.3f);
        if (cf)
        {
            cf.FadeIn(1f);
        }
        FindObjectOfType<MouseLook>().MovementTutorialOverride = false;
    }

    IEnumerator LerpCameraPosition()
    {
        while (Vector3.Distance(HoverModeCamera.transform.position, ShootModeCamera.transform.position) > CamPosThreshold)
        {
            HoverModeCamera.transform.position = Vector3.Lerp(HoverModeCamera.transform.position, ShootModeCamera.transform.position, Time.deltaTime * 10);
            yield return new WaitForSeconds(0.01f);
        }
        HoverModeCamera.GetComponent<Camera>().enabled = false;
        ShootModeCamera.GetComponent<Camera>().enabled = true;
    }

    IEnumerator LerpCameraRotation()
    {
        while (Vector3.Distance(HoverModeCamera.transform.rotation.eulerAngles, ShootModeCamera.transform.rotation.eulerAngles) > CamRotThreshold)
        {
            HoverModeCamera.transform.rotation = Quaternion.Lerp(HoverModeCamera.transform.rotation, ShootModeCamera.transform.rotation, Time.deltaTime * 10);
            yield return new WaitForSeconds(0.01f);
        }
    }


    private void enableShootCamera()
    {
        HoverModeCamera.SetActive(false);
        ShootModeCamera.GetComponent<Camera>().enabled = true;
    }

    private void setTargetPosition()
    {
        droneMovement.transform.position = targetPosition.transform.position;
        droneMovement.transform.rotation = targetPosition.transform.rotation;
        // The camera copies the marker's local pose, so it is placed relative to its own parent,
        // not in world space.
        ShootModeCamera.transform.localPosition = targetCameraPos.transform.localPosition;
        ShootModeCamera.transform.localRotation = targetCameraPos.transform.localRotation;
    }
}
