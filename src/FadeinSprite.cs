/*
 * Raises the sprite's alpha from zero by the elapsed seconds each frame, so it is opaque after
 * about one second, and then stops.
 */
using UnityEngine;

public class FadeInSprite : MonoBehaviour {
	float alpha;
	tk2dSprite sprite;
	// Use this for initialization
	
	

	void Start(){
		sprite = GetComponent<tk2dSprite>();
		
	}

	void Update () {
		if(alpha > 1)
		{
		   return;
		}
		alpha +=Time.deltaTime;
		Color col = sprite.color;
		col.a = alpha;
		sprite.color = col;
	}
}
