/*
 * Starts an endless tween in Start. With no ScalingObject it moves depthMask to targetPosition
 * after a random delay, and each loop either ping-pongs or restarts. Otherwise it ping-pongs
 * ScalingObject's X scale.
 */
using UnityEngine;
using System.Collections;

public class AnimateMask : MonoBehaviour 
{


    public GameObject depthMask;
    public Vector3 targetPosition;
    private float delayTime;
    public float shineAnimTime = 2;
    public bool is_custom_time;
    public GameObject ScalingObject;
    public float scaleX = 9,scaleTime = 3;
    public bool IsPingPong = false;
    // Use this for initialization
    void Start()
    {
        if (ScalingObject == null)
        {
            if (!is_custom_time)
            {
                // The integer Random.Range excludes its top value, so this gives 3 or 4 seconds.
                shineAnimTime = Random.Range(3, 5);
            }
            else
            {
                // The float overload includes both ends, so a setting of 2 s yields 2 to 4 s.
                shineAnimTime = Random.Range(shineAnimTime, shineAnimTime + 2);
            }
            // The integer overload gives 4 to 7 seconds.
            delayTime = Random.Range(4, 8);
            if (IsPingPong)
            {
                LeanTween.moveLocal(depthMask, targetPosition, shineAnimTime).setLoopPingPong().setEase(LeanTweenType.easeInOutExpo).setDelay(delayTime);
            }
            else
            {
                LeanTween.moveLocal(depthMask, targetPosition, shineAnimTime).setLoopClamp().setEase(LeanTweenType.easeInOutExpo).setDelay(delayTime);
            }
        }
        else
        {
            LeanTween.scaleX(ScalingObject, scaleX, scaleTime).setLoopPingPong().setEase(LeanTweenType.easeInOutExpo).setDelay(1);
        }
    }
    void Update()
    {
        StartCoroutine(randomizeValues());
    }
    IEnumerator randomizeValues()
    {
        yield return new WaitForSeconds(3f);
        // These are integer ranges again, so shineAnimTime becomes 3 to 5 and delayTime becomes 4
        // to 7.
        shineAnimTime = Random.Range(3, 6);
        delayTime = Random.Range(4, 8);
    }
}
