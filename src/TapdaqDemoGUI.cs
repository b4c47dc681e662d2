/*
 * Forwards UI button presses to the TapdaqManager singleton to initialise the SDK and to load and
 * show cross-promotion, interstitial, video and rewarded ads. It also writes the rewarded amount
 * into a text field. Every handler that uses mgr relies on Start having run, since mgr is only set
 * there. LoadAd and ShowAd go to NORRELIATapdaqHandler instead, with LoadAd passing a level
 * counter.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Tapdaq;
	
public class TapdaqDemoGUI : MonoBehaviour {

	public Image overallImg;
	public Image categoryImg;
	public Image overallImgLarge;
	public Image categoryImgLarge;
	public Text rewardtxt;
	TapdaqManager mgr;

	int levelNo=1;

	void Start() {
		mgr = SingeltonBase<TapdaqManager>.Instance;
	}

	/// <summary>
	/// Only logs the type and size; the per-type branches are empty.
	/// </summary>
	public void OnAdAvailable (AdTypes type, AdSizes AdSize) {
		Debug.Log ("Demo: Ad Is Available. [Type: " + type + ", Size: " + AdSize);
		if (type == AdTypes.Interstitial) {
		} else if (type == AdTypes.CPCategory) {
		}
	}

	public void onTapdaqInitialized() {
	}

	public void Init() {
		Debug.Log ("Demo: Init");
		// Passes OnAdAvailable and onTapdaqInitialized as the callbacks.
		mgr.InitTapdaq (OnAdAvailable, onTapdaqInitialized);
	}



	/***** Cross Promotion Methods *****/

	public void RequestoverAll() { mgr.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Small); }

	public void RequestoverAllLarge() { mgr.LoadCrossPromotion(AdTypes.CPOverAll, AdSizes.Large); }

	public void RequestCategory() { mgr.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Small); }

	public void RequestCategoryLarge() { mgr.LoadCrossPromotion(AdTypes.CPCategory, AdSizes.Large); }

	/// <summary>
	/// Each Show method pairs an Image with the same type and size used by the matching Request
	/// method.
	/// </summary>
	public void ShowOverAll() { mgr.ShowCrosspromotionAd(overallImg,AdTypes.CPOverAll, AdSizes.Small); }

	public void ShowOverAllLarge() { mgr.ShowCrosspromotionAd(overallImgLarge,AdTypes.CPOverAll, AdSizes.Large); }

	public void ShowCategory() { mgr.ShowCrosspromotionAd(categoryImg,AdTypes.CPCategory, AdSizes.Small); }

	public void ShowCategoryLarge() { mgr.ShowCrosspromotionAd(categoryImgLarge,AdTypes.CPCategory, AdSizes.Large); }

	public void ClickOverAll() { 
		mgr.CrosspromotionAction ("GetItNow",AdTypes.CPOverAll); 
	}

	public void ClickCategory() { 
		mgr.CrosspromotionAction ("GetItNow",AdTypes.CPCategory ); 
	}


	/***** Interstitial Methods *****/

	public void LoadInterstitial() { mgr.LoadAd(AdTypes.Interstitial); }

	public void ShowInterstitial() { mgr.ShowInterstitial(); }



	/***** Video Ad Methods *****/

	public void LoadVideo() { mgr.LoadAd(AdTypes.Video); }

	public void ShowVideo() { mgr.ShowVideo(); }



	/***** Rewarded Video Ad Methods *****/

	public void LoadRewardedVideo() { mgr.LoadAd(AdTypes.Rewarded); }

	/// <summary>
	/// RewardUser is passed as the reward callback and shows the reward amount in rewardtxt.
	/// </summary>
	public void ShowRewardedVideo() { mgr.ShowRewardedVideo(RewardUser); }

	public void RewardUser(Tapdaq.TDVideoReward videoReward) {
		rewardtxt.text = "Reward:=="+videoReward.RewardAmount;
	}

	public void isRewardedAdready() {
		Debug.Log("Demo: isRewardedAdReady" + mgr.IsRewardedAdReady());
	}



	/***** Utility GUI Code *****/

	void OnGUI () {

		
	}

	public void LoadAd()
	{
		if (NORRELIATapdaqHandler.Instance) {
			// levelNo starts at 1 and rises by one only when the handler exists, so the first load
			// passes 1 and the next passes 2.
			NORRELIATapdaqHandler.Instance.LoadAd(levelNo	);
			levelNo++;		}
	}

	public void ShowAd()
	{
		NORRELIATapdaqHandler.Instance.ShowAd();
	}
}
