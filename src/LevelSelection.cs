/*
 * Shows a twelve-slot level map. When the object is enabled, it slides to a local Y chosen by
 * Constants.LevelSwitchFromMenu. It then styles each slot from the saved level number, so only the
 * current slot is clickable and pulsing. The slot button either loads the loading scene or,
 * outside the menu flow, hands control back to LevelScript.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	public GameObject[] levels;
	public float tweenTime;
	int currentLevel;
	public LevelCompleteFailScript LevelScript;
	void Start () {
	}
	
	void Update () {
	
	}
	void OnEnable() {
		if(Constants.LevelSwitchFromMenu) {
			LeanTween.moveLocalY(gameObject, 0, tweenTime).setEase(LeanTweenType.easeOutBack);
		} else {
			LeanTween.moveLocalY(gameObject, -270, tweenTime).setEase(LeanTweenType.easeOutBack);
		}
		// The slot index is currentLevel % 12 - 1. For level 14 that gives 1: slot 0 takes sprite
		// 2, slot 1 becomes current, and slots 2 to 11 take sprite 5. The levels array needs at
		// least twelve entries.
		currentLevel = PreferenceManager.getLevelNumber();
		for(int i = 0; i<12; i++) {
			if(i < (currentLevel%12 - 1)) {
				levels[i].GetComponent<Collider>().enabled = false;
				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(2);
   				levels[i].gameObject.GetComponentInChildren<TextMesh>().text = string.Empty;
				// Cancelling stops any endless ping-pong scale the slot still carries from an
				// earlier enable.
				LeanTween.cancel(levels[i]);
			} else if(i == (currentLevel%12 - 1)) {
				levels[i].GetComponent<Collider>().enabled = true;
				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(0);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text = currentLevel.ToString();
				LeanTween.scale(levels[i].gameObject, new Vector3(1.2f, 1.2f, 1), 0.3f).setLoopPingPong();
			} else if(i > (currentLevel%12 - 1)) {
				levels[i].GetComponent<Collider>().enabled = false;
				levels[i].gameObject.GetComponent<tk2dSprite>().SetSprite(5);
				levels[i].gameObject.GetComponentInChildren<TextMesh>().text = string.Empty;
				LeanTween.cancel(levels[i]);
			}
		}
		// A multiple of 12 gives index -1, so the loop treats every slot as later. Level 12
		// therefore locks all twelve slots, and this block then makes the last slot current.
		if(currentLevel%12 == 0) {
			levels[11].GetComponent<Collider>().enabled = true;
			levels[11].gameObject.GetComponent<tk2dSprite>().SetSprite(0);
			Debug.Log("CurrentLevel" + currentLevel);
			levels[11].gameObject.GetComponentInChildren<TextMesh>().text = currentLevel.ToString();
			LeanTween.scale(levels[11].gameObject, new Vector3(1.2f, 1.2f, 1), 0.3f).setLoopPingPong();
		}

	}

	public void onBack() {
		gameObject.SetActive(false);
		if(Constants.LevelSwitchFromMenu) {
			LeanTween.moveLocalY(gameObject, 538.4f, tweenTime).setEase(LeanTweenType.easeOutBack);
		} else {
			LeanTween.moveLocalY(gameObject, 270.4f, tweenTime).setEase(LeanTweenType.easeOutBack);
		}
	}
	public void onLevelButton() {
		if(Constants.LevelSwitchFromMenu) {
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			Application.LoadLevel("LoadingScene");
		}else{
			LeanTween.moveLocalY(gameObject, 270.4f, tweenTime).setEase(LeanTweenType.easeOutBack);
			LevelScript.OnNext();
			LevelScript.OtherRoot.SetActive(true);
			gameObject.SetActive(false);
		}
	}

}
