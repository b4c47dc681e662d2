using UnityEngine;

/// <summary>
/// An enemy's gun, held in EnemyScript.gun; nothing in the game calls it.
/// </summary>
public class Canon : MonoBehaviour
{
}
