/*
 * Starts the attached AudioSource through Methods.playMusic when the object starts.
 */
using UnityEngine;

public class Sniper3DGameplayMusic : MonoBehaviour {


    void Start ()
    {
          Methods.playMusic(GetComponent<AudioSource>());
    }
	

	void Update () {
	
	}
}
