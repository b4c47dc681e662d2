/*
 * Recycles the splat recycleTime seconds after playSplat is called, and Invoke finds recycleSplat
 * by its name.
 */
using UnityEngine;

public class BloodSplatScript : MonoBehaviour {

	public float recycleTime;
	public void playSplat() {
		Invoke("recycleSplat",recycleTime);
	}

	void recycleSplat(){
		this.Recycle();
	}

}
