using UnityEngine;

/// <summary>
/// The bullet that hit an enemy, kept by EnemyScript (hitBullet); nothing in the game calls it.
/// </summary>
public class Bullet : MonoBehaviour
{
}
