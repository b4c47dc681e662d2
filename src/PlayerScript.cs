/*
 * Tracks the player's health and hit feedback and ends the game when health runs out. DamageHealth
 * lowers the local health value and flashes the HUD hit sprite, while setDamage deducts through
 * HealthManager. Both end in gameoverFunctionality, which marks the player dead, sets
 * LMC.gameplayOver and raises OnGameOver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour {
	public MouseLook controlScript;

	/// <summary>
	/// This event is triggered when the game is over
	/// </summary>
	public static event System.Action OnGameOver;

	bool isDead;

	const float DEATH_TWEEN_TIME = 1f;
	const float MAX_HEALTH = 100;

	bool isHitSpriteAnimating;
	float hitTweenTime = 0.1f;
	public float playerCurrentHealth;
	public float MaxHealth = MAX_HEALTH;

	int randomizeFactor;
	Color color;

	void Start() {
		// MaxHealth is public, so a value set in the inspector replaces the default of 100 here.
		playerCurrentHealth = MaxHealth;
	}

	IEnumerator ShakeCoroutine() {
		yield return new WaitForSeconds(0.1f);
	}

	void updateStartingHealth () {
	}

	public void onMovementComplete() {
		
	}

	void Update() {
	}

	public void CalculateEnemyDirection(Transform target) {

	}

	float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up) {
		return 0;
	}

	void gameoverFunctionality() {
		GameManager.Instance.hudScript.hitSprite.gameObject.SetActive(false);
		// isDead is only set here, and setDamage returns early once it is true.
		isDead=true;
		LMC.gameplayOver = true;
		// The event is null when nothing has subscribed.
		if(OnGameOver!=null) {
			OnGameOver();
		}
	}

	void loadLoadingScene() {

	}

	void OnTriggerEnter(Collider collider) {
	}

	public void DamageHealth(float damage) {
		// Range with int arguments excludes 3, so damage lands on roughly one call in three.
		randomizeFactor = Random.Range(0,3);
		if(randomizeFactor==1) {
			playerCurrentHealth -= damage;
			GameManager.Instance.hudScript.updateHealthBar();
			animateHitEffect();
		}
		// This check runs even when the call dealt no damage.
		if(playerCurrentHealth<=0) {
			gameoverFunctionality();
		}
	}

	/// <summary>
	/// Deducts the damage from the player's health
	/// </summary>
	public void setDamage(float pDamage) {
		if(isDead) {
			return;
		}
		HealthManager.DeductHealth(pDamage);
		if(HealthManager.HealthValue<=0) {
			gameoverFunctionality();
		}
	}

	public bool isPlayerDead() {
		return isDead;
	}

	public void moveplayer(Transform moveTransForm, EnemySpawnManager spawn) {
	}

	public void directStart(Vector3 pos) {
	}

	void moveToNewPosition() {
	}
	
	public string GetLast(string source, int tail_length){
		return source;
	}
	
	public string GetFirst(string source, int head_length){
		return source;
	}

	public void updatePlayerDetails() {
	}

	public void hideGuns() {
	}

	void dFire()
	{
	}

	public void showGuns() {
	}

	public void onShowGunComplete() {
	}

	public void enableShield() {
	}

	IEnumerator spinShield() {
		yield return new WaitForSeconds(0);
	}

	IEnumerator disableShield() {
		yield return new WaitForSeconds(0);
	}

	public void setHealth(float pValue) {

	}

	public float getHealth() {
		return playerCurrentHealth;
	}

	void animateHitEffect() {
		// A hit during a running flash cancels the flash and hides the sprite rather than
		// restarting it. The next hit starts a new flash.
		if(!isHitSpriteAnimating) {
			onHitStart();
		}
		else {
			// Stopping the coroutine by name works only because onHitStart starts it with the same
			// string name.
			StopCoroutine("hitEffectRoutine");
			GameManager.Instance.hudScript.hitSprite.gameObject.SetActive(false);
			isHitSpriteAnimating = false;
		}
	}

	void onHitStart() {
		isHitSpriteAnimating = true;
		GameManager.Instance.hudScript.hitSprite.gameObject.SetActive(true);
		StartCoroutine("hitEffectRoutine");
	}

	IEnumerator hitEffectRoutine() {
		yield return new WaitForSeconds(0);
		isHitSpriteAnimating = true;
		color = GameManager.Instance.hudScript.hitSprite.color;
		color.a = 1;
		GameManager.Instance.hudScript.hitSprite.color=color;
		GameManager.Instance.hudScript.hitSprite.gameObject.SetActive(true);
		// Alpha drops by 0.05 per frame, so the fade takes about 20 frames before the 0.1 second
		// hold.
		while(GameManager.Instance.hudScript.hitSprite.color.a>0) {
			color = GameManager.Instance.hudScript.hitSprite.color;
			color.a -=0.05f;
			GameManager.Instance.hudScript.hitSprite.color=color;
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(hitTweenTime);
		GameManager.Instance.hudScript.hitSprite.gameObject.SetActive(false);
		isHitSpriteAnimating = false; 
	}

	public void seeAtEnemy() {
	}

	void onSeeAtEnemyEnd() {
	}

	public void OnZoom(bool isZoomIn, GameObject onCompleteTarget, string onCompleteAction) {
	}

	IEnumerator DisableMesh(bool isZoomIn) {
		yield return new WaitForSeconds(0f);
	}
}
