using UnityEngine;

/// <summary>
/// The gameplay environments: the first for levels up to 15, the second after
/// (Sniper3DLevelManager), with the props groups under them.
/// </summary>
public class EnvironmentManager : MonoBehaviour
{
	public GameObject Environment1;
	public GameObject Environment2;

	public void TurnOnEnvironment1()
	{
		Environment1.SetActive(true);
		Environment2.SetActive(false);
	}

	public void TurnOnEnvironment2()
	{
		Environment1.SetActive(false);
		Environment2.SetActive(true);
	}

	/// <summary>
	/// Shows again the props that HudScript hides on some levels.
	/// </summary>
	public void EnableProps()
	{
		foreach (EnvironmentPropsHandler props in GetComponentsInChildren<EnvironmentPropsHandler>(true))
			props.enableProps();
	}
}
