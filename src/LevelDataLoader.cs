/*
 * Singleton that persists across scenes and holds two episode lists of level assets. getLevelData
 * indexes ep2 for episode 2 and ep1 for any other episode.
 */
using UnityEngine;

public class LevelDataLoader : MonoBehaviour {
	public static LevelDataLoader Instance { get; private set; }

	public LevelData[] ep1;
	public LevelData[] ep2;
	
	void Awake() {
		Instance = this;
		DontDestroyOnLoad(this);
	}

	public LevelData getLevelData(int ep, int lvl) {
		switch(ep) {
		case 1: return ep1[lvl];
		case 2: return ep2[lvl];
		}

		return ep1[lvl];
	}

}
