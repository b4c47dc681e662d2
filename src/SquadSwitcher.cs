using UnityEngine;

/// <summary>
/// Switches the player to another squad member in gameplay (the HUD's squad buttons, one a member): the member
/// left keeps its view and health, the one chosen brings its own, with its gun (SquadMemberInitializer). The first
/// switch completes the squad change tutorial and brings back the HUD items it hid.
/// </summary>
public class SquadSwitcher : MonoBehaviour
{
	public SquadMemberData[] SquadMembers;
	int current = -1;

	public void SwitchTo(int member)
	{
		if (member == current)
			return;
		SquadMemberInitializer player = FindObjectOfType<SquadMemberInitializer>();
		if (current >= 0)
			player.SaveSquadMemberData(ref SquadMembers[current]);
		player.InitializeSquadMember(SquadMembers[member]);
		current = member;
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
		{
			Sniper3DTutorialPreferenceManager.SetHasBeenThroughSquadChangeTutorial(true);
			// The prompt goes; what the tutorial hid (DisableAll) comes back.
			Sniper3DGameplayTutorialManager tutorial = FindObjectOfType<Sniper3DGameplayTutorialManager>();
			tutorial.SquadButton.gameObject.SetActive(false);
			foreach (Transform hidden in new[] { tutorial.pauseButton, tutorial.BreatherHighlight.parent, tutorial.zoomInOutBar, tutorial.bulletCapacityText, tutorial.currentBulletsText })
				hidden.gameObject.SetActive(true);
		}
	}
}
