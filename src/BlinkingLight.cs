/*
 * Toggles the Light on this GameObject every blinkTime seconds in an endless coroutine started
 * from Start, playing LightSound on each turn-on.
 */
using UnityEngine;
using System.Collections;

public class BlinkingLight : MonoBehaviour
{
    Light _light;
    public AudioClip LightSound;
    public float blinkTime = 0.1f;

    void Start()
    {
        _light = this.gameObject.GetComponent<Light>();
        StartCoroutine(LightOnOff());
    }

    void Update()
    {

    }

    IEnumerator LightOnOff()
    {
        while (true)
        {
            yield return new WaitForSeconds(blinkTime);
            if (_light.enabled)
            {
                _light.enabled = false;
            }
            else
            {
                _light.enabled = true;
                if (LightSound)
                {
                    // Plays at the world origin, not at the light, and once per full on-off cycle.
                    AudioSource.PlayClipAtPoint(LightSound, Vector3.zero);
                }
            }
        }

    }

}  
