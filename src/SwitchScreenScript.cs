/*
 * Loading screen: Start destroys the GameManager object, frees unused assets and loads the scene
 * named by the static Target asynchronously, while a coroutine cycles the text through one to
 * three dots every second.
 */
using System.Collections;
using UnityEngine;

public class SwitchScreenScript : MonoBehaviour {

	public static string Target = "Menu";
	public TextMesh loading;

	// Use this for initialization
	void Start () {
		Constants.Current_Scene = Constants.Android_Scene.LOADING;
		Destroy(GameManager.Instance.gameObject);
		Resources.UnloadUnusedAssets();
		Application.LoadLevelAsync(Target);
		StartCoroutine(LoadingAnim());
	}


	IEnumerator LoadingAnim(){
		
		while(true){
			loading.text = "Loading.";
			yield return new WaitForSeconds(1f);
			loading.text = "Loading..";
			yield return new WaitForSeconds(1f);
			loading.text = "Loading...";
			yield return new WaitForSeconds(1f);
		}
	}


}
