/*
 * Sets an integer Anim parameter on the Animator from the state constants. Every soldier starts in
 * the run state, and the last state is remembered so a sitting death after running plays as a
 * standing death.
 */
using UnityEngine;

public class SoldierAnimScript : MonoBehaviour
{

    public const int A_RUN = 0;
    public const int A_IDLE = 1;
    public const int A_FIRE_POSE = 2;
    public const int A_FIRE = 3;
    public const int A_SITIDLE = 4;
    public const int A_DEATHSTANDING = 10;
    public const int A_DEATHSITTING = 11;

    protected Animator animator;

    protected int lastAnimState;

    // Use this for initialization
    private void Start () {
        animator = GetComponent<Animator>();
        // initialization
        animator.SetInteger("Anim", A_RUN);
	}

    public void setAnimState(int state)
    {
        // For example, a soldier in A_RUN that is asked for A_DEATHSITTING gets A_DEATHSTANDING
        // instead.
        if (state == A_DEATHSITTING && lastAnimState == A_RUN)
        {
            state = A_DEATHSTANDING;
        }
        animator.SetInteger("Anim", state);
        lastAnimState = state;
    }

    private void OnEnable()
    {
        // OnEnable runs before Start, so a re-enabled soldier is treated as running, matching the
        // initial Anim value that Start sets.
        lastAnimState = A_RUN;
    }

    // Update is called once per frame
    private void Update () {
		
	}
}
