/*
 * Hides this object in the first frame the linked enemy is no longer alive.
 */
using UnityEngine;

public class Sniper3DTutorialArrowScript : MonoBehaviour
{
    public EnemyScript enemy;

	void Update ()
    {
        if (!enemy.IsAlive)
        {
            gameObject.SetActive(false);
        }
	}
}
