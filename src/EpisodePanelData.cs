using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One episode's panel in the game modes list: locked (its button off) until UnlockEpisode.
/// </summary>
public class EpisodePanelData : MonoBehaviour
{
	public Text EpisodeName;
	public GameObject LockIcon;

	public void initialize(int episode)
	{
		EpisodeName.text = "Episode " + episode;
		LockIcon.SetActive(true);
		GetComponentInChildren<Button>().interactable = false;
	}

	public void UnlockEpisode()
	{
		LockIcon.SetActive(false);
		GetComponentInChildren<Button>().interactable = true;
	}
}
