// Replacement for the iTween tweening plugin: ScaleTo, as MainMenu.cs calls it, run by the LeanTween replacement.
using UnityEngine;

public static class iTween {
	/// <summary>Scales the object's transform to the given local scale over time seconds.</summary>
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { LeanTween.scale(target, scale, time); }
}
