/*
 * Flickers FlickerObject forever. Each cycle is one 0.05 s flash, then 1 to 3 extra on/off blinks,
 * then a pause of 2 to 4 whole seconds before it repeats.
 */
using UnityEngine;
using System.Collections;

public class FlickerSprite : MonoBehaviour
{
    public GameObject FlickerObject;
    int extraBlinks;
	// Use this for initialization
	void Start ()
    {
        StartCoroutine(flicker());
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    IEnumerator flicker()
    {
        while(true)
        {
            FlickerObject.SetActive(true);
            yield return new WaitForSeconds(0.05f);
            FlickerObject.SetActive(false);
            // The integer Random.Range excludes 4, so there are 1 to 3 extra blinks.
            extraBlinks = UnityEngine.Random.Range(1, 4);
            for(int i=0;i<extraBlinks;i++)
            {
                FlickerObject.SetActive(true);
                yield return new WaitForSeconds(0.05f);
                FlickerObject.SetActive(false);
                yield return new WaitForSeconds(0.05f);
            }
            // This is also the integer overload, so the pause is 2, 3 or 4 seconds.
            yield return new WaitForSeconds(UnityEngine.Random.Range(2, 5));
        }


    }
}
