/*
 * Walks a first store visit through upgrading the gun and then the shield. It turns off every
 * store button's collider so that only the current step's button can be pressed. Dialog continue
 * callbacks and the two NewStoreScript upgrade events advance the steps in a fixed order: welcome,
 * gun hint, gun upgrade, gun success, shield hint, shield upgrade, shield success, complete.
 * Completion re-enables all nine buttons and stores the shown flag; after that, enabling the
 * object only deactivates it.
 */
using UnityEngine;

public class StoreTutorial : MonoBehaviour
{
	public GameObject bg;
	public GameObject welcomeDialog;

	public GameObject	upgradeGunDialog;
	public GameObject	upgradeGunDetailsDialog;
	public GameObject	upgradeGunArrow;
	public GameObject	upgradeGunSuccessDialog;

	public GameObject	upgradeShieldDetailDialog;
	public GameObject 	upgradeShieldArrow;
	public GameObject	upgradeShieldSuccessDialog;

	public GameObject	tutorialCompleteDialog;

	public tk2dUIItem		btnBack;
	public tk2dUIItem 		btnGunLeft;
	public tk2dUIItem 		btnGunRight;
	public tk2dUIItem		btnHealthUpgrade;
	public tk2dUIItem 		btnShieldUpgrade;
	public tk2dUIItem		btnUpgradeGun;
	public tk2dUIItem		btnBuyGun;
	public tk2dUIItem 		btnSelectGun;
	public tk2dUIItem		btnPlay;

	void Awake()
	{
	}
		
	void OnEnable()
	{
		// Hides itself once shown before, and then takes no store events.
		if(PreferenceManager.getStoreTutorialShown()){
			// Deactivating inside OnEnable runs OnDisable, which removes handlers that were never
			// added; removing a handler that is absent from an event does nothing.
			gameObject.SetActive(false);
			return;
		}else{
			// All nine buttons lose their colliders first, and each step then turns on only the
			// one it needs.
			disableColliders();
			bg.SetActive(true);
			welcomeDialog.SetActive(true);
		}

		// Added on every enable that shows the tutorial and removed on every disable, so each
		// enable holds at most one subscription.
		NewStoreScript.OnGunUpgraded += OnGunUpgraded;
		NewStoreScript.OnShieldUpgraded += OnShieldUpgraded;
	}

	void OnDisable()
	{
		NewStoreScript.OnGunUpgraded -= OnGunUpgraded;
		NewStoreScript.OnShieldUpgraded -= OnShieldUpgraded; 
	}

	//Tutorial Button Callbacks//

	void OnWelcomeContinuePressed()
	{
		welcomeDialog.SetActive(false);
		// The gun upgrade button becomes the only store button that can be pressed.
		enableCollider(btnUpgradeGun.gameObject, true);
		upgradeGunDialog.SetActive(true);
	}

	void OnUpgradeGunContinuePressed()
	{
		upgradeGunDialog.SetActive(false); 
		// The backdrop stays off while the player must press the real upgrade button; the success
		// dialogs turn it back on.
		bg.SetActive(false);
		upgradeGunDetailsDialog.SetActive(true);
		LeanTween.scale(btnUpgradeGun.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.5f).setLoopPingPong();
		// Swings the arrow 30 units left of its current world x and back, half a second each way.
		LeanTween.moveX( upgradeGunArrow, upgradeGunArrow.transform.position.x - 30f, 0.5f).setLoopPingPong();
	}



	/// <summary>
	/// Runs on NewStoreScript.OnGunUpgraded. It stops the pulse and closes the gun button's
	/// collider again, so no second upgrade can be made until the tutorial ends.
	/// </summary>
	void OnGunUpgraded()
	{
		LeanTween.cancel(btnUpgradeGun.gameObject);
		// Cancelling leaves the scale wherever the ping-pong stopped, so it is set back to one
		// here.
		btnUpgradeGun.transform.localScale = Vector3.one;
		upgradeGunDetailsDialog.SetActive(false);
		enableCollider(btnUpgradeGun.gameObject, false);
		bg.SetActive(true);
		upgradeGunSuccessDialog.SetActive(true);
	}

	void OnGunUpgradeSuccessContinue()
	{
		upgradeGunSuccessDialog.SetActive(false);
		bg.SetActive(true);
		// Opens only the shield upgrade button for the next step.
		enableCollider(btnShieldUpgrade.gameObject, true);
		upgradeShieldDetailDialog.SetActive(true);
	}

	void OnUpgradeShieldContinuePressed()
	{
		upgradeShieldDetailDialog.SetActive(false);
		bg.SetActive(false);
		LeanTween.scale(btnShieldUpgrade.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.5f).setLoopPingPong();
		LeanTween.moveX( upgradeShieldArrow, upgradeShieldArrow.transform.position.x - 30f, 0.5f).setLoopPingPong();
		// The shield arrow is switched on here and off again in OnShieldUpgraded.
		upgradeShieldArrow.SetActive(true);
	}

	/// <summary>
	/// Runs on NewStoreScript.OnShieldUpgraded and mirrors OnGunUpgraded for the shield button,
	/// also hiding its arrow.
	/// </summary>
	void OnShieldUpgraded()
	{
		LeanTween.cancel(btnShieldUpgrade.gameObject);
		btnShieldUpgrade.transform.localScale = Vector3.one;
		upgradeShieldDetailDialog.SetActive(false);
		enableCollider(btnShieldUpgrade.gameObject, false);
		upgradeShieldSuccessDialog.SetActive(true);
		bg.SetActive(true);
		upgradeShieldArrow.SetActive(false);
	}

	void OnShieldUpgradeSuccessContinue()
	{
		upgradeShieldSuccessDialog.SetActive(false);
		tutorialCompleteDialog.SetActive(true);
	}

	void OnCompleteTutorialContinue()
	{
		tutorialCompleteDialog.SetActive(false);
		bg.SetActive(false);
		// Restores all nine colliders before storing the flag; the next OnEnable then hides this
		// object at once.
		enableColliders();
		PreferenceManager.setStoreTutorialShowin();
	}

	void disableColliders(){
		enableCollider(btnBack.gameObject, false);
		enableCollider(btnGunLeft.gameObject, false);
		enableCollider(btnGunRight.gameObject, false);
		enableCollider(btnHealthUpgrade.gameObject, false);
		enableCollider(btnShieldUpgrade.gameObject, false);
		enableCollider(btnUpgradeGun.gameObject, false);
		enableCollider(btnBuyGun.gameObject, false);
		enableCollider(btnSelectGun.gameObject, false);
		enableCollider(btnPlay.gameObject, false);
	}

	public void enableColliders(){
		enableCollider(btnBack.gameObject, true);
		enableCollider(btnGunLeft.gameObject, true);
		enableCollider(btnGunRight.gameObject, true);
		enableCollider(btnHealthUpgrade.gameObject, true);
		enableCollider(btnShieldUpgrade.gameObject, true);
		enableCollider(btnUpgradeGun.gameObject, true);
		enableCollider(btnBuyGun.gameObject, true);
		enableCollider(btnSelectGun.gameObject, true);
		enableCollider(btnPlay.gameObject, true);
	}

	void enableCollider(GameObject btn, bool flag)
	{
		// Each button must carry a Collider, or this line throws.
		btn.GetComponent<Collider>().enabled = flag;
	}
}
