using UnityEngine;

/// <summary>
/// Held by HudScript for switching squad members in gameplay; nothing in the game calls it yet.
/// </summary>
public class SquadSwitcher : MonoBehaviour
{
}
