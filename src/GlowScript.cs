/*
 * Each frame sets the tk2dSprite's alpha to Mathf.PingPong(Time.time, 1), fading it between 0 and
 * 1 on one-second ramps.
 */
using UnityEngine;

public class GlowScript : MonoBehaviour
{
	private tk2dSprite _Sprite;

	// Use this for initialization
	void Start ()
	{
		_Sprite = GetComponent<tk2dSprite>();
	
	}
	
	void Update ()
	{
		if(_Sprite)
		{
			_Sprite.color = new Color(_Sprite.color.r,_Sprite.color.g,_Sprite.color.b,Mathf.PingPong(Time.time,1));
			
		}
	}
}
