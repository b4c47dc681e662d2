/*
 * Turns on linear fog once in Awake and sets its end distance, a fog color picked at random from
 * colorsFog, the skybox, and the three ambient colors.
 */
using UnityEngine;

public class FogSettings : MonoBehaviour {

	public Color[] colorsFog;
	public Color[] colorsLight;
	public Material Skybox ; 

	public float endDistance;

	void Awake () {
		RenderSettings.fog = true;
		RenderSettings.fogMode = FogMode.Linear;
		RenderSettings.fogEndDistance = endDistance;

		// Random.Range with int bounds excludes the upper bound, so every index from 0 to Length-1
		// can be picked.
		RenderSettings.fogColor = colorsFog[Random.Range(0,colorsFog.Length)];
		RenderSettings.skybox = Skybox ; 

		//Fixing missions color
		RenderSettings.ambientSkyColor = colorsLight[0];
		// colorsLight needs at least three entries, read in order as sky, equator and ground.
		RenderSettings.ambientEquatorColor =  colorsLight[1];
		RenderSettings.ambientGroundColor = colorsLight[2];
	


	}
	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}
}
