using UnityEngine;

/// <summary>
/// First hire of a squad member, one pointer at a time: the squad button, the member to pick,
/// then Play; reaching Play marks the hire tutorial done.
/// </summary>
public class HireSquadTutorial : MonoBehaviour
{
	public GameObject SquadButtonPointer;
	public GameObject SquadMemberPointer;
	public GameObject PlayPointer;

	public void DisableAll()
	{
		SquadButtonPointer.SetActive(false);
		SquadMemberPointer.SetActive(false);
		PlayPointer.SetActive(false);
	}

	public void enforceSquadClick()
	{
		DisableAll();
		SquadButtonPointer.SetActive(true);
	}

	public void EnforceSquadMemberSelection()
	{
		DisableAll();
		SquadMemberPointer.SetActive(true);
	}

	public void enforcePlay()
	{
		DisableAll();
		PlayPointer.SetActive(true);
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorialHireSquad(true);
	}
}
