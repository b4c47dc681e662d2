// Stand-in for the Tapdaq ad SDK: an ad loads at once and "shows" as a log line; a rewarded video pays RewardAmount.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Tapdaq;

public enum AdTypes { Interstitial, Video, Rewarded, CPOverAll, CPCategory }
public enum AdSizes { Small, Large }

namespace Tapdaq {
	public class TDVideoReward {
		public int RewardAmount;
	}
}

/// <summary>The ad manager, reached as SingeltonBase&lt;TapdaqManager&gt;.Instance; loaded ads are kept across scenes.</summary>
public class TapdaqManager : MonoBehaviour {
	/// <summary>The amount a finished rewarded video pays.</summary>
	public static int RewardAmount = 10;

	static readonly HashSet<AdTypes> loaded = new HashSet<AdTypes>();
	Action<AdTypes, AdSizes> adAvailable;

	public static bool IsRewardedAdLoaded { get { return loaded.Contains(AdTypes.Rewarded); } }
	public bool IsRewardedAdReady() { return IsRewardedAdLoaded; }
	public bool IsAdLoaded(AdTypes type) { return loaded.Contains(type); }

	/// <summary>Keeps the callback told of each ad that loads, and reports itself ready.</summary>
	public void InitTapdaq(Action<AdTypes, AdSizes> onAdAvailable, Action onInitialized) {
		adAvailable = onAdAvailable;
		onInitialized();
	}

	public void LoadAd(AdTypes type) { Load(type, AdSizes.Large); }
	public void LoadCrossPromotion(AdTypes type, AdSizes size) { Load(type, size); }

	void Load(AdTypes type, AdSizes size) {
		loaded.Add(type);
		if (adAvailable != null) adAvailable(type, size);
	}

	public void ShowInterstitial() { Show(AdTypes.Interstitial); }
	public void ShowVideo() { Show(AdTypes.Video); }
	public void ShowCrosspromotionAd(Image image, AdTypes type, AdSizes size) { Show(type); }

	/// <summary>Plays the rewarded video, if one is loaded, to its end: the callback gets the reward.</summary>
	public void ShowRewardedVideo(Action<TDVideoReward> onReward) {
		if (Show(AdTypes.Rewarded)) onReward(new TDVideoReward { RewardAmount = RewardAmount });
	}

	public void CrosspromotionAction(string action, AdTypes type) { Debug.Log("Tapdaq: " + action + " on the " + type + " ad"); }

	public void ShowBanner() { Debug.Log("Tapdaq: banner shown"); }
	public void HideBanner() { Debug.Log("Tapdaq: banner hidden"); }

	/// <summary>A loaded ad shows once (a log line) and is used up.</summary>
	bool Show(AdTypes type) {
		bool ready = loaded.Remove(type);
		Debug.Log(ready ? "Tapdaq: showing the " + type + " ad" : "Tapdaq: no " + type + " ad loaded");
		return ready;
	}
}
