/*
 * Plays a scripted intro on the first run of a session when no game has been played yet. A timed
 * coroutine switches cameras, plays sounds and animations, splashes blood on the zombie, then
 * hides the environment and shows the loading scene objects. Every other run shows the loading
 * scene at once.
 */
using UnityEngine;
using System.Collections;

public class IntroCinematics : MonoBehaviour
{

    public GameObject zombieCam, CivilianCam, PlayerCam;
    public Animator zombieAnimator, playerAnimator;
    public GameObject[] loadingscene;
    public GameObject env;
    public AudioSource CivilianScream, ZombieSound, SniperShot, Reload, MusicSource;
    public AudioClip BGMusic,ZombieScream;
    public AudioSource SoldierSound;
    /// <summary>
    /// The field is static, so once the intro has run it stays false for later scene loads in the
    /// same session.
    /// </summary>
    public static bool isFirstTime = true;

    void Start()
    {
        if (PreferenceManager.NumberOfTimesGameIsPlayed == 0 && isFirstTime)
        {
            zombieCam.SetActive(true);
            StartCoroutine("RunningCinematic");
            isFirstTime = false;
        }
        else
        {
            env.SetActive(false);
            foreach (GameObject item in loadingscene)
            {
                item.SetActive(true);

            }
        }
    }

    /// <summary>
    /// The waits add up to 11 seconds before the loading scene appears.
    /// </summary>
    IEnumerator RunningCinematic()
    {
        Methods.playSound(ZombieSound);
        yield return new WaitForSeconds(2f);
        zombieCam.SetActive(false);
        CivilianCam.SetActive(true);
        Methods.playSound(CivilianScream);
        yield return new WaitForSeconds(3f);
        Methods.playSound(SniperShot);
        zombieAnimator.SetInteger("State",1);
        MusicSource.PlayOneShot(ZombieScream);
        yield return new WaitForSeconds(0.5f);

        CivilianScream.enabled = false;//stop the scream

        // The splat sits 2 units above the zombie and is parented to it, so it moves with the
        // zombie.
        BloodSplatScript splat = PoolHandler.Instance.CreateSplat(new Vector3(zombieAnimator.transform.position.x, zombieAnimator.transform.position.y + 2, zombieAnimator.transform.position.z));
        splat.transform.parent = zombieAnimator.transform;
        splat.gameObject.SetActive(true);//if inactive
        splat.playSplat();

        // CivilianCam moves under the zombie camera's parent. Two seconds later it moves under the
        // player camera's parent, and then its Animator is enabled.
        CivilianCam.transform.parent = zombieCam.transform.parent;
        MusicSource.PlayOneShot(BGMusic);
        yield return new WaitForSeconds(2f);
        CivilianCam.transform.parent = PlayerCam.transform.parent;
        CivilianCam.GetComponent<Animator> ().enabled = true;
        yield return new WaitForSeconds(1f);
        Methods.playSound(SoldierSound);
        yield return new WaitForSeconds(0.5f);
        playerAnimator.SetBool("Reload",true);
        Methods.playSound(Reload);
        yield return new WaitForSeconds(2f);
        env.SetActive(false);
        foreach(GameObject item in loadingscene)
        {
            item.SetActive(true);

        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
