/*
 * Drives a climbing enemy: after the begin flag and the enemy's start delay, it tweens up a wall,
 * steps onto the roof, then walks straight at its target and deals heavy damage on arrival. Start
 * runs the climb, then keeps waiting while the enemy lives or the DontPause flag is set. When that
 * wait ends, it cancels all tweens and, if the enemy is still mid-climb, slides it back to where
 * it started. ReachedTop chains the roof step, and the end of that step starts the behaviour
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class Sniper3DClimberZombie : MonoBehaviour
{
    public float climbHeight= 10;
    private Vector3 startPos;
    public float climbSpeed= 2;
    private ModelAnimatorScript anim;
    bool isClimbing = false;

    IEnumerator Start ()
    {
        EnemyScript script = GetComponent<EnemyScript>();
        while (!Constants.BeginPressed)
            yield return null;

        yield return new WaitForSeconds(script.behaviourStartDelay);

        anim= GetComponent<ModelAnimatorScript>();

        anim.getAnimator.Play("Climb");


        startPos = transform.position;

            // Duration is height over speed, so the defaults climb 10 units in 5 seconds;
            // ReachedTop runs only if this tween completes.
            LeanTween.moveLocalY(gameObject, transform.localPosition.y + climbHeight, climbHeight / climbSpeed).setEase(LeanTweenType.linear).setOnComplete(ReachedTop);
        isClimbing = true;
        while (script.IsAlive || Constants.DontPause)
            yield return null;
        LeanTween.cancel(gameObject);
        // isClimbing is cleared in ReachedTop, so only an enemy stopped during the wall climb
        // returns to startPos.
        if (isClimbing)
            LeanTween.move(gameObject, startPos, 1.3f);
    }

    void ReachedTop()
    {
        anim.getAnimator.CrossFade("WallToRoof", 1.0f);
        isClimbing = false;
        GetComponent<Collider>().GetComponent<CapsuleCollider>().center = new Vector3(0, 0.53f, -0.01f);
        // A fixed local offset carries the model from the wall edge onto the roof over 2 seconds
        // before walking starts.
        LeanTween.moveLocal(gameObject, new Vector3(transform.localPosition.x - 1.31102f, transform.localPosition.y + 1.51858f, transform.localPosition.z - 2.1819f), 2).setOnComplete(StartMovingToTarget).setEase(LeanTweenType.linear);
    }


    void StartMovingToTarget()
    {
        StartCoroutine("behaviour");
    }


    IEnumerator behaviour()
    {
        EnemyScript script = GetComponent<EnemyScript>();

        Vector3 targetPos = script.target.transform.position;
        transform.LookAt(new Vector3(targetPos.x, transform.position.y,targetPos.z));
        anim.playAnim(ANIMATIONSTATES.Infantry.MALEWALK);
        // Both horizontal tweens share one duration from the current distance and climbSpeed,
        // while height reaches the target's height in a quarter second.
        float time = Vector3.Distance(transform.position, script.target.transform.position) / climbSpeed;

        LeanTween.moveX(gameObject, targetPos.x, time).setEase(LeanTweenType.linear);
        LeanTween.moveZ(gameObject, targetPos.z, time).setEase(LeanTweenType.linear);
        LeanTween.moveY(gameObject, targetPos.y, 0.25f).setEase(LeanTweenType.linear);

        while (script.IsAlive)
        {
            // Each frame checks the live distance; within targetDistanceThreshold the walk stops,
            // a living target EnemyScript takes 1000 damage, and this enemy reports reaching its
            // target once before the loop ends.
            if (Vector3.Distance(transform.position, script.target.transform.position) <= script.targetDistanceThreshold)
            {
                LeanTween.cancel(gameObject);
                anim.playAnim(ANIMATIONSTATES.Infantry.IDLE);
                EnemyScript target = script.target.GetComponent<EnemyScript>();

                if (target!=null && target.IsAlive)
                {
                    target.setDamage(1000, script.target.transform.position ,false);
                }

                GetComponent<EnemyScript>().OnStaticTargetReachedLocal();

                break;
            }
            yield return null;
        }
    }
	void Update ()
    {
    }
}
