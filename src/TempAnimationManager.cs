/*
 * Repeatedly triggers Shoot and/or Reload on the Animator according to the two inspector flags,
 * once every 1.1 seconds.
 */
using System.Collections;
using UnityEngine;

public class TempAnimationManager : MonoBehaviour
{
    public bool  shoot;
    public bool  reload;
    private Animator anim;
    private bool canClick = true;

    private void  Start () {
	    anim = GetComponent<Animator>();
	}

    private void  Update () {
	    if (canClick)
	    {
	        // canClick gates the loop so only one coroutine runs at a time; the coroutine sets it
	        // back.
	        canClick = false;
	        if (shoot)
	            anim.SetBool("Shoot", true);
	        if (reload)
	            anim.SetBool("Reload", true);
	        StartCoroutine(setCanClick());
	    }
	}

    private IEnumerator setCanClick()
    {
        yield return new WaitForSeconds(0.1f);
        // Shoot is cleared after 0.1 s, giving a short pulse; Reload is not reset here.
        anim.SetBool("Shoot",false);        
        yield return new WaitForSeconds(1f);
        canClick = true;
    }
}
