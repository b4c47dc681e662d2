using UnityEngine;

/// <summary>
/// One instance of T per scene: Instance finds it in the scene, or creates it on a new GameObject when
/// there is none (the loading screen destroys the game manager it finds this way).
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour {

	static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null) {
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
