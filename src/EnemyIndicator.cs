/*
 * Draws an indicator texture pointing from the screen centre toward this enemy, within radius
 * Radial/2, while the enemy lives and is in front of the camera. Start waits one second, then
 * finds the pointer child and EnemyScript and sets is_Initialized. OnGUI needs that flag as well
 * as the game-state flags.
 */
using UnityEngine;
using System.Collections;

public class EnemyIndicator : MonoBehaviour 
{

	private const string PointerTargetTag = "PointerTargetTag";
	private Transform _PointerTarget;
	
	public Texture Indicator;
	public Vector2 IndicatorDimension;
	public Vector3 Offset;
	private bool is_Initialized;
	private EnemyScript _enemy;
	private MouseLook _Cam;
	private float Radial;
	IEnumerator Start()
	{
		// Radial scales with screen width: 375 at 800 pixels, 750 at 1600.
		Radial = 375f * Screen.width / 800f;
		yield return new WaitForSeconds(1);
		_Cam = FindObjectOfType(typeof(MouseLook)) as MouseLook;
		_PointerTarget = transform.FindChild(PointerTargetTag);
		is_Initialized = true;
		_enemy = 	GetComponent<EnemyScript>();
	}
	
	void Update ()
	{
	}
	
	void OnGUI()
	{
		if(Constants.BeginPressed)
			if(is_Initialized)
				if(Camera.main!=null)
					if(_enemy.currentHealth > 0)
						if(Indicator)
							if(!Constants.isGameOver && !Methods.isPausedVar && !Constants.LevelFail && !Constants.MenuFromPause && LMC.g_enemyUnitsRemaining>0)
							{
								
								Vector3 EnemyScreenPos = Camera.main.WorldToScreenPoint( _PointerTarget.position);
								
								// GUI y runs downward, so screen y is flipped before both axes are
								// clamped to a square of side Radial about the centre.
								Vector3 clampedScreenPos = new Vector3(Mathf.Clamp(EnemyScreenPos.x,Screen.width/2f - Radial/2 , Screen.width/2f + Radial/2),
								                               Mathf.Clamp(Screen.height - EnemyScreenPos.y,Screen.height/2f - Radial/2 , Screen.height/2f + Radial/2),
								                               EnemyScreenPos.z);	
								
								Vector2 DrawVector = new Vector2((Screen.width/2f - clampedScreenPos.x) , (Screen.height/2f - clampedScreenPos.y));
								
								// This rounds the square's corners: on an 800-wide screen an
								// offset of (187.5, 187.5), about 265 long, shrinks to length
								// 187.5.
								DrawVector = Vector2.ClampMagnitude(DrawVector, Radial/2 );
								
								Rect MyRect;
								// Size scales by dpi/150, so 300 dpi doubles it; a dpi of 0 means
								// unknown, and then the raw size is used.
								if(Screen.dpi != 0)
								{
									MyRect = new Rect((Screen.width/2f -DrawVector.x) - (IndicatorDimension.x*Screen.dpi/150f)/2,
									                  (Screen.height/2f -DrawVector.y)  - (IndicatorDimension.y*Screen.dpi/150f)/2,
									                  (IndicatorDimension.x * Screen.dpi/150f)  , (IndicatorDimension.y * Screen.dpi/150f));
								}
								else
								{
									MyRect = new Rect((Screen.width/2f -DrawVector.x) - (IndicatorDimension.x)/2,
									                  (Screen.height/2f -DrawVector.y) - (IndicatorDimension.y)/2 ,
									                  (IndicatorDimension.x) , (IndicatorDimension.y));
								}
								
								float MyDot = Vector3.Dot((_PointerTarget.position -Camera.main.gameObject.transform.position).normalized, Camera.main.gameObject.transform.forward);

								// A negative dot means the target is behind the camera, so its
								// projected point is not a valid on-screen direction.
								if(MyDot >= 0)
								{

									GUI.DrawTexture(MyRect,Indicator);
								}
								
							}
		
		
	}
}
