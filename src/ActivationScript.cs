using UnityEngine;

/// <summary>
/// Holds an enemy's parts that stay off until a trigger (EnforceEnemyBehavior) activates them.
/// </summary>
public class ActivationScript : MonoBehaviour
{
	public GameObject[] ObjectsToActivate = new GameObject[0];

	public void activateObject()
	{
		foreach (GameObject obj in ObjectsToActivate)
			obj.SetActive(true);
	}
}
