using UnityEngine;
using System.Collections;

public class TrailRendererHelper : MonoBehaviour 
{
	protected TrailRenderer mTrail;
	protected float mTime;
	
    //==========================
	// Runs before Start().
	void Awake()
	{
		// With no TrailRenderer, mTrail stays null and OnEnable never starts the reset coroutine.
		mTrail = gameObject.GetComponent<TrailRenderer>();
		if (null == mTrail)
		{
			return;
		}
		
		mTime = mTrail.time;
	}
	
    //==========================
    // Runs when game object becomes enabled
    void OnEnable()
    {
        if (null == mTrail){
            return;
        }
        //NOTE, trails will be connected if you don't wait until end of frame to update them.
        StartCoroutine(ResetTrails());
    }
    /// <summary>
    /// Zeroing the time first drops the old trail points, so the trail does not join where the
    /// object was disabled to where it is now.
    /// </summary>
    IEnumerator ResetTrails()
	{
		mTrail.time = 0;
		yield return new WaitForEndOfFrame();
		mTrail.time = mTime;
	}
}
