using UnityEngine;

/// <summary>
/// The rate-us prompt of the result screen, shown by LevelCompleteFailScript while the player has not rated the game.
/// </summary>
public class RateUsScript : MonoBehaviour
{
}
