using UnityEngine;

/// <summary>
/// A foot soldier enemy: an EnemyScript whose head collider EnemyScript also keeps in HeadArea.
/// </summary>
public class EnemySoldierScript : EnemyScript
{
	public GameObject HeadArea;
}
