using UnityEngine;

/// <summary>
/// Until the buy-gun store tutorial is done, the first episode's start button pulses; pressing
/// play cancels the pulse (Sniper3DLevelManager).
/// </summary>
public class GunBuyStoreTutorial : MonoBehaviour
{
	public Transform StartButtonEp1;

	void Start()
	{
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun())
			LeanTween.scale(StartButtonEp1.gameObject, Vector3.one * 1.3f, .5f).setLoopPingPong();
	}
}
