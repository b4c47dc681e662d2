// Replacement for the PoolingSystem object pool: makes objects by prefab name from the prefabs the scene gives it,
// and takes them back for reuse. (The Recycle() extension is in src/PoolingSystemExtensions.cs.)
using System;
using System.Collections.Generic;
using UnityEngine;

public class PoolingSystem : MonoBehaviour {
	public static PoolingSystem Instance;
	/// <summary>What the pool can make, each by its name.</summary>
	public GameObject[] prefabs = new GameObject[0];
	readonly List<GameObject> made = new List<GameObject>();

	void Awake() { Instance = this; }

	/// <summary>A pooled object of the named prefab, placed and active: one back in the pool if there is one,
	/// else a new copy.</summary>
	public GameObject InstantiateAPS(string name, Vector3 position, Quaternion rotation) {
		made.RemoveAll(g => g == null);
		GameObject go = made.Find(g => !g.activeSelf && g.name == name);
		if (go == null) {
			GameObject prefab = Array.Find(prefabs, p => p.name == name);
			if (prefab == null) { Debug.LogError("PoolingSystem has no prefab named " + name); return null; }
			go = Instantiate(prefab);
			go.name = name;
			made.Add(go);
		}
		go.transform.position = position;
		go.transform.rotation = rotation;
		go.SetActive(true);
		return go;
	}

	/// <summary>Puts the object back in the pool: it goes inactive until it is handed out again.</summary>
	public static void DestroyAPS(GameObject obj) { obj.SetActive(false); }

	public static void PlayEffect(GameObject particleEffect, int particlesAmount) { particleEffect.GetComponent<ParticleSystem>().Emit(particlesAmount); }

	public static void PlaySound(GameObject soundSource) { soundSource.GetComponent<AudioSource>().Play(); }
}
