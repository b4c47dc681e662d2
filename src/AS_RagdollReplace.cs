/*
 * Defaults the look-at target to the hierarchy's root object when left unassigned.
 */
using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour {
    public GameObject LootAtObject;
	// Use this for initialization
	void Start () {
        if (LootAtObject == null)
            LootAtObject = transform.root.gameObject;
	}	
}
