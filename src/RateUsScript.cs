using UnityEngine;

/// <summary>
/// The rate-us prompt of the result screen: Rate stops it from coming back, Later only hides it.
/// </summary>
public class RateUsScript : MonoBehaviour
{
	public void OnRate()
	{
		PreferenceManager.HasRatedUs = true;
		gameObject.SetActive(false);
	}

	public void OnLater()
	{
		gameObject.SetActive(false);
	}
}
