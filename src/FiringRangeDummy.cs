using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FiringRangeDummy : MonoBehaviour
{

    public static Action OnDummyHit;
    public float Left;
    public float Right;
    public float Speed = 10;
    public bool IsHeadOnly;
    public bool IsMoving;

    bool IsDead = false;
	// Use this for initialization
	void Start ()
	{
	    if (IsMoving)
	    {
	        StartCoroutine("MovementRoutine");
	    }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator MovementRoutine()
    {
        float dist;
        // Each move's duration is distance divided by Speed, so a dummy 20 units from Left with
        // Speed 10 takes 2 seconds.
        do{
            dist = Vector3.Distance(transform.localPosition, new Vector3(Left, transform.localPosition.y, transform.localPosition.z));
            MoveLeft(dist/Speed);
            // Int Random.Range(1, 2) always gives 1, so the dummy pauses for exactly one second
            // after each move.
            yield return new WaitForSeconds((dist / Speed) + UnityEngine.Random.Range(1, 2));
            dist = Vector3.Distance(transform.localPosition, new Vector3(Right, transform.localPosition.y, transform.localPosition.z));
            MoveRight(dist/Speed);
            yield return new WaitForSeconds((dist / Speed) + UnityEngine.Random.Range(1, 2));
        }while (!IsDead);
    }

    void Rise()
    {
        LeanTween.rotateLocal(gameObject, Vector3.zero, 0.2f);
    }

    void Fall()
    {
        LeanTween.rotateLocal(gameObject, Vector3.right*90, 0.2f);
    }

    void Die()
    {
        LeanTween.rotateLocal(gameObject, Vector3.right * 90, 0.2f);
        // Every call to Die changes the counters; OnHit lets no hit through once the dummy is
        // dead. The enemy handler counts the target down (OnDummyHit).
        Constants.kill_count_soldier ++;
        IsDead = true;
        Constants.LogGAEvent(Constants.LevelType + ":" + 
            "Mission" + ((Constants.LevelType.Equals(Sniper3DLevelWindow.LevelType.Survival.ToString()))? string.Empty : (Constants.Selected_Level-1).ToString())+ ":" + 
            "EnemyKilled" + Constants.kill_count_soldier);
    }

    void MoveLeft(float duration)
    {
        LeanTween.moveLocalX(gameObject, Left, duration);
    }
    void MoveRight(float duration)
    {
        LeanTween.moveLocalX(gameObject, Right, duration);
    }

    public void OnHit(string tag)
    {
        // A dead dummy, and a head-only dummy hit anywhere but DummyHead, ignore the hit.
        if (IsDead || (IsHeadOnly && !tag.Equals(TagManager.DUMMY_TARGET_HEAD)))
        {
            return;
        }
        Die();
        // Throws if no handler is subscribed to OnDummyHit.
        OnDummyHit();
    }
}
