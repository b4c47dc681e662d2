/*
 * Moves a pointer hand in one of four modes, picked by its flags in the order custom, vertical,
 * horizontal, across. The straight modes start in Start and loop forever by chaining LeanTween
 * tweens: each completion callback starts the next leg and then calls the same method again. The
 * custom mode runs in Update instead, sliding the Hand texture's pixel inset from the screen
 * centre toward the target's screen point over about one second, then starting again from the
 * centre. Enabling and disabling this component also shows and hides the Hand object.
 */
using System.Collections;
using UnityEngine;

public class Sniper3DHandAnimation : MonoBehaviour
{
    public bool IsVertical;
    public bool clipBackMovement;
    public float VerticalUnits;

    public bool IsHorizontal;
    public float HorizontalUnits;

    public bool IsAcross;
    public float AcrossUnits;

    public bool IsCustom;
    public Transform DirectedTo;
    public Camera cam;
    public GUITexture Hand;

    public Vector3 offset;
    /// <summary>
    /// Lerp fraction for the custom mode; it grows by frame time until it reaches 1 and Update then
    /// resets it to 0.
    /// </summary>
    private float t;

    public float AnimationTime = 5f;

    /// <summary>
    /// Shifts a point left by 400 and down by 240 so a screen point lands in a centred
    /// 2D Toolkit frame, keeping this object's z.
    /// </summary>
    Vector3 ConvertTotk2dReference(Vector3 target)
    {
        // Example: the point (400, 240) maps to (0, 0) at this object's local z.
        return new Vector3(target.x - 400, target.y - 240, transform.localPosition.z);
    }
    // Use this for initialization
    void Start()
    {
        // Only the first set flag runs. Custom starts no tween here because Update drives it, and
        // with no flag set the hand stays still.
        if(IsCustom)
        {

        }
        else if (IsVertical)
        {
            MoveVerticalUnits(VerticalUnits);
        }
        else if (IsHorizontal)
        {
            MoveHorizontalUnits(HorizontalUnits);
        }
        else if (IsAcross)
        {
            MoveAcross(AcrossUnits);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(IsCustom)
        {
            // Recomputed every frame, so the hand follows the target as the camera or the target
            // moves.
            Vector3 screenPos = cam.WorldToScreenPoint(DirectedTo.transform.position);

            if (t < 1)
            {
                // Example: on a 1280 by 720 screen with the target at (900, 500) and t at 0.5, the
                // point is halfway from (640, 360), giving (770, 430).
                screenPos = Vector3.Lerp(new Vector3(Screen.width / 2f, Screen.height / 2f, screenPos.z), screenPos, t);
                t += Time.deltaTime;
            }
            else
            {
                // On the frame t reaches 1, the unlerped target point is used, and the reset makes
                // the next frame start the sweep from the centre again.
                t = 0;
            }

            // A fixed 50 by 50 pixel inset at the computed point, so the hand's size does not
            // follow the screen size.
            Rect r = new Rect();
            r.x = screenPos.x;
            r.y = screenPos.y;
            r.width = 50;
            r.height = 50;
            Hand.pixelInset = r;
        }
    }

    /// <summary>
    /// Puts the object at the offset from its local origin, then tweens it over one second to the
    /// target's screen point plus the same offset, keeping the local z.
    /// </summary>
    IEnumerator CustomMovement()
    {
        Vector3 initialPosition = cam.WorldToScreenPoint(DirectedTo.transform.position);
        initialPosition = new Vector3(initialPosition.x, initialPosition.y, transform.localPosition.z);
        Vector3 secondposition = new Vector3(0, 0, transform.localPosition.z);
        initialPosition += offset;
        secondposition += offset;
        transform.localPosition = secondposition;
        LeanTween.moveLocal(gameObject, initialPosition, 1f);
        yield return new WaitForSeconds(1f);
    }

    #region MovementFunctions
    /// <summary>
    /// Tweens up by units over AnimationTime. On completion it either tweens back down and repeats,
    /// or, with clipBackMovement, jumps straight to the start and repeats, so only the upward leg
    /// animates.
    /// </summary>
    void MoveVerticalUnits(float units)
    {
        // Saved in world space although the tween moves local y; the clip-back branch writes it
        // back to transform.position.
        Vector3 initialPosition = transform.position;
        LeanTween.moveLocalY(gameObject, transform.localPosition.y + units, AnimationTime).setOnComplete(() => // On complete, start next tween.
        {
            if (!clipBackMovement)
            {
                // Reads the local y at completion, so the down leg undoes the exact distance:
                // starting at y 10 with units 5, it goes to 15 and back to 10.
                LeanTween.moveLocalY(gameObject, transform.localPosition.y - units, AnimationTime).setOnComplete(() =>
                {
                    // Repeats with the field rather than the argument, so a changed VerticalUnits
                    // takes effect from the next cycle.
                    MoveVerticalUnits(VerticalUnits);
                });
            }
            else
            {
                transform.position = initialPosition;
                MoveVerticalUnits(VerticalUnits);
            }
        });
    }

    /// <summary>
    /// Same two-leg loop as MoveVerticalUnits, on the local x axis.
    /// </summary>
    void MoveHorizontalUnits(float units)
    {
        Vector3 initialPosition = transform.position;

        LeanTween.moveLocalX(gameObject, transform.localPosition.x + units, AnimationTime).setOnComplete(() => // On complete, start next tween.
        {
            if (!clipBackMovement)
            {
                LeanTween.moveLocalX(gameObject, transform.localPosition.x - units, AnimationTime).setOnComplete(() =>
                {
                    MoveHorizontalUnits(HorizontalUnits);
                });
            }
            else
            {
                transform.position = initialPosition;
                MoveHorizontalUnits(HorizontalUnits);
            }
        });
    }

    /// <summary>
    /// Moves by units on both local x and y, then back by the same amount, and repeats. Unlike the
    /// other two modes, it ignores clipBackMovement.
    /// </summary>
    void MoveAcross(float units)
    {
        Vector3 initialPosition = transform.localPosition;

        LeanTween.moveLocal(gameObject, transform.localPosition + new Vector3(units, units, 0), AnimationTime).setOnComplete(() => // On complete, start next tween.
        {
            LeanTween.moveLocal(gameObject, transform.localPosition - new Vector3(units, units, 0), AnimationTime).setOnComplete(() =>
            {
                MoveAcross(AcrossUnits);
            });
        });
    }
    #endregion

    /// <summary>
    /// Keeps the Hand object's active state in step with this component. The null check is there
    /// because only the custom mode uses Hand.
    /// </summary>
    private void OnEnable()
    {
        if(Hand != null)
        {
            Hand.gameObject.SetActive(true);
        }
    }

    private void OnDisable()
    {
        if (Hand != null)
        {
            Hand.gameObject.SetActive(false);
        }
    }
}
