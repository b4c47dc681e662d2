using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CivilianBehavior : MonoBehaviour {
	public Transform Path;
	private AnimationType[] _BehaviorPath;
	private EnemyScript _EnemyScript;
	// Use this for initialization
	void Start () {
		
		// Collects the AnimationType points under Path; nothing in this class reads them.
		_BehaviorPath = Path.GetComponentsInChildren<AnimationType> ();
		_EnemyScript = GetComponent<EnemyScript> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Yields once and ends; nothing in this class starts it.
	/// </summary>
	IEnumerator StartBehavior()
	{
		
		yield return null;
	}
}
