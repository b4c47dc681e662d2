using UnityEngine;

// Attach this script to a camera
public class CameraFade : MonoBehaviour
{
    // Texture to be used for fading
    private Texture2D m_FadeTexture;

    // Empty style used for texture fading
    private GUIStyle m_BackgroundStyle = new GUIStyle();

    // Contains information on the current screen overlay color
    public Color m_CurrentScreenOverlayColor = new Color(0, 0, 0, 0);

    // Contains information on the state we are attempting to reach
    public Color m_TargetScreenOverlayColor = new Color(0, 0, 0, 0);

    // Contains the amount to change the screen overlay per second
    private Color m_DeltaColor = new Color(0, 0, 0, 0);

    // Holds the GUI's depth level to be used when drawing
    private int m_FadeGUIDepth;

    public float Speed;

    private void Awake()
    {
        // Create a 1x1 texture that is stretched over the screen.
        this.m_FadeTexture = new Texture2D(1, 1);
        // The 1x1 texture is the style background, so the label stretches one overlay color across
        // the screen.
        this.m_BackgroundStyle.normal.background = this.m_FadeTexture;
        SetScreenOverlayColor(m_CurrentScreenOverlayColor);
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Fades from the current color toward the inspector target color, taking Speed as the duration
    /// in seconds.
    /// </summary>
    public void Fade()
    {
        this.StartFade(m_TargetScreenOverlayColor, Speed);
    }
    public void Fade(float speed)
    {
        this.StartFade(m_TargetScreenOverlayColor, speed);
    }

    public void FadeOut()
    {
        // The fade starts from the last target color, not from whatever color is showing now.
        this.m_CurrentScreenOverlayColor = this.m_TargetScreenOverlayColor;
        this.m_TargetScreenOverlayColor = new Color(0, 0, 0, 1);
        this.SetScreenOverlayColor(m_CurrentScreenOverlayColor);
        this.StartFade(m_TargetScreenOverlayColor, Speed);

    }
    public void FadeOut(float speed)
    {
        this.m_CurrentScreenOverlayColor = this.m_TargetScreenOverlayColor;
        this.m_TargetScreenOverlayColor = new Color(0, 0, 0, 1);
        this.SetScreenOverlayColor(m_CurrentScreenOverlayColor);
        this.StartFade(m_TargetScreenOverlayColor, speed);

    }

    public void FadeIn(float speed)
    {
        this.m_CurrentScreenOverlayColor = this.m_TargetScreenOverlayColor;
        this.m_TargetScreenOverlayColor = new Color(0, 0, 0, 0);
        this.SetScreenOverlayColor(m_CurrentScreenOverlayColor);
        this.StartFade(m_TargetScreenOverlayColor, speed);

    }
    private void OnGUI()
    {
        // If the current color of the screen is not equal to the desired color: keep fading!
        if (this.m_CurrentScreenOverlayColor != this.m_TargetScreenOverlayColor)
        {
            // If the difference between the current alpha and the desired alpha is smaller than delta-alpha * deltaTime, then we're pretty much done fading:
            if (Mathf.Abs(this.m_CurrentScreenOverlayColor.a - this.m_TargetScreenOverlayColor.a) < Mathf.Abs(this.m_DeltaColor.a) * Time.deltaTime)
            {
                this.m_CurrentScreenOverlayColor = this.m_TargetScreenOverlayColor;
                this.SetScreenOverlayColor(this.m_CurrentScreenOverlayColor);
                // Only alpha is checked, so the target should differ from the current color in
                // alpha alone, or the first branch keeps running each frame.
                this.m_DeltaColor = new Color(0, 0, 0, 0);
            }
            else
            {
                // Fade!
                this.SetScreenOverlayColor(this.m_CurrentScreenOverlayColor + this.m_DeltaColor * Time.deltaTime);
            }
        }

        // Only draw the texture when the alpha value is greater than 0:
        if (this.m_CurrentScreenOverlayColor.a > 0)
        {
            GUI.depth = this.m_FadeGUIDepth;
            // The rect runs past the screen edges so no border shows around the overlay.
            GUI.Label(new Rect(-10, -10, Screen.width + 10, Screen.height + 10), this.m_FadeTexture, this.m_BackgroundStyle);
        }
    }

    // Sets the color of the screen overlay (which is automatically faded out
    // over time)
    public void SetScreenOverlayColor(Color newScreenOverlayColor)
    {
        // Before Awake has made the texture, this call does nothing, and the current color is left
        // unchanged.
        if (this.m_FadeTexture != null)
        {
            this.m_CurrentScreenOverlayColor = newScreenOverlayColor;
            this.m_FadeTexture.SetPixel(0, 0, this.m_CurrentScreenOverlayColor);
            this.m_FadeTexture.Apply();
        }
    }

    // Starts the screen overlay fade
    public void StartFade(Color newScreenOverlayColor, float fadeDuration)
    {
        // A zero or negative duration sets the color at once and leaves the target as it was.
        if (fadeDuration <= 0)
        {
            this.SetScreenOverlayColor(newScreenOverlayColor);
        }
        else
        {
            this.m_TargetScreenOverlayColor = newScreenOverlayColor;
            // Delta is change per second; for example, a fade from alpha 0 to 1 over 2 seconds
            // gives 0.5 per second.
            this.m_DeltaColor = ((this.m_TargetScreenOverlayColor - this.m_CurrentScreenOverlayColor) / fadeDuration);
        }
    }
}
