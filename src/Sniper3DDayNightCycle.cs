/*
 * Applies the inspector colours at start: skyColor as the skybox material's _Tint and lightColor
 * as the scene's ambient light.
 */
using UnityEngine;

public class Sniper3DDayNightCycle : MonoBehaviour {
    
    public bool editorTestMode = false;
	public Color skyColor = Color.white;
	public Color lightColor = Color.white;
    
   
	
	void Start () {
		// Set skybox and ambient color
        RenderSettings.skybox.SetColor("_Tint", skyColor);
		RenderSettings.ambientLight = lightColor;
	
	}
}
