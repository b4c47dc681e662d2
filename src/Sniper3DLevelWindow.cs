using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level button of an episode's level panel (Sniper3DLevelManager makes one per level): shows
/// the level number and whether it is locked or selected, and selects the level when clicked.
/// </summary>
public class Sniper3DLevelWindow : MonoBehaviour {

	/// <summary>
	/// Constants.LevelType holds one of these names: a numbered mission, whose scene is the name plus
	/// the level index, or the survival level.
	/// </summary>
	public enum LevelType {
		Level,
		Survival
	}

	public Text LevelNumber;
	public GameObject LockedState, SelectedState;

	/// <summary>
	/// The level's index over all episodes: 0 is the tutorial level, and Constants.Selected_Level
	/// is LevelID + 1.
	/// </summary>
	public int LevelID { get; private set; }
	bool isLocked;

	void Awake() {
		GetComponent<Button>().onClick.AddListener(OnWindowClicked);
	}

	public void SetWindow(Sniper3DLevelInfo episode, int index) {
		Sniper3DLevelData data = episode._LevelData[index];
		LevelID = index + episode.LevelToUnlockEpisode;
		isLocked = data.IsLocked;
		LevelNumber.text = (LevelID + 1).ToString();
		LockedState.SetActive(data.IsLocked);
		SelectedState.SetActive(data.IsSelected);
	}

	/// <summary>
	/// A locked level does nothing.
	/// </summary>
	void OnWindowClicked() {
		if (isLocked) {
			return;
		}
		Constants.Selected_Level = LevelID + 1;
		GetComponentInParent<Sniper3DLevelManager>().OnLevelWindowClicked();
	}
}
