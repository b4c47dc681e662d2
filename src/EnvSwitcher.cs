using UnityEngine;

/// <summary>
/// Day or night for the level: shows the matching environment; SetNightTimeMaterial reads
/// isNightEnv to dress the characters.
/// </summary>
public class EnvSwitcher : MonoBehaviour
{
	public bool isNightEnv;
	public GameObject DayEnvironment;
	public GameObject NightEnvironment;

	void Awake()
	{
		DayEnvironment.SetActive(!isNightEnv);
		NightEnvironment.SetActive(isNightEnv);
	}
}
