using UnityEngine;

/// <summary>
/// The panel shown after a gun is bought from the special offer.
/// </summary>
public class CongratsPanel : MonoBehaviour
{
	public void InAnimation()
	{
		GetComponent<AnimateTweenUsingPositionArray>().InAnimation();
	}
}
