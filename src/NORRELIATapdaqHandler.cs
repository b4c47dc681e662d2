using UnityEngine;
using UnityEngine.UI;
using ComScore;

/// <summary>
/// Cross-promotion and mediation ads through the Tapdaq manager: a level loads its mediation ad and, at the levels
/// listed, a cross-promotion, which the level end shows.
/// </summary>
public class NORRELIATapdaqHandler : SingeltonBase<NORRELIATapdaqHandler> {
	public GameObject		mainMenuCPObject;
	public GameObject		levelEndCPObject;
	public Image			mainMenuImage;
	public Image			levelEndImage;
	private AdTypes			cpAdType = AdTypes.CPCategory;
	private AdTypes			mediationAdType = AdTypes.Video;
	private bool			isMenuAdHidden;
	public static bool		isMainMenuAd;
	private int				CP_Range = 3;
	private int				NoOfCPType = 2;

	private string[] mediationStratergyArray;
	/// <summary>
	/// Comma-separated level numbers, two digits each.
	/// </summary>
	public string overallAtLevel =  "06,12,18,24,30";
	public string categoryAtLevel = "03,09,15,21,27";
	/// <summary>
	/// Comma-separated mediation letters, read in listed order.
	/// </summary>
	public string mediationStratergy = "v,i";

	void Start(){
	}

	void Update(){
	}

	void OnAdAvailable(AdTypes type,AdSizes adsize) {
	}

	void ConfigLoaded() {
	}

	void RequestMainMenuOverall(){
	}

	void RequestCategoryLarge(){
	}

	public void ShowOverAllMainMenu(){
	}

	void ShowOverallLevelEnd(){
	}

	void ShowCategoryLevelEnd(){
	}

	public void RequestLevelEndAd(int currentLevel){
		string level = "," + currentLevel.ToString("00") + ",";
		if(("," + overallAtLevel + ",").Contains(level))
			cpAdType = AdTypes.CPOverAll;
		else if(("," + categoryAtLevel + ",").Contains(level))
			cpAdType = AdTypes.CPCategory;
		else
			return;
		SingeltonBase<TapdaqManager>.Instance.LoadCrossPromotion(cpAdType, AdSizes.Large);
	}

	public void ShowLevelEndAd(){
		if(!PreferenceManager.AdsRemoved && SingeltonBase<TapdaqManager>.Instance.IsAdLoaded(cpAdType))
			SingeltonBase<TapdaqManager>.Instance.ShowCrosspromotionAd(levelEndImage, cpAdType, AdSizes.Large);
	}

	public void ClickMainMenuAd(){
	}

	public void ClickLevelEndAd(){
	}

	public void CloseMenuAd(){
	}


	public void CloseAd(GameObject adObject){
	}

	/// <summary>
	/// With no mediation ad to show, a cross-promotion takes its place: every CP_Range levels the type changes, category
	/// then overall, as in the level lists.
	/// </summary>
	public void ShowCrossPromotionOnNoInventory(int currentLevel){
		if(PreferenceManager.AdsRemoved || SingeltonBase<TapdaqManager>.Instance.IsAdLoaded(mediationAdType))
			return;
		cpAdType = (currentLevel / CP_Range) % NoOfCPType == 1 ? AdTypes.CPCategory : AdTypes.CPOverAll;
		SingeltonBase<TapdaqManager>.Instance.LoadCrossPromotion(cpAdType, AdSizes.Large);
		SingeltonBase<TapdaqManager>.Instance.ShowCrosspromotionAd(levelEndImage, cpAdType, AdSizes.Large);
	}

	/// <summary>
	/// The mediation letters take turns by level (v a video, i an interstitial); a rewarded video is loaded too, for the
	/// level end's reward button.
	/// </summary>
	public void LoadAd(int currentLevel){
		mediationStratergyArray = mediationStratergy.Split(',');
		mediationAdType = mediationStratergyArray[currentLevel % mediationStratergyArray.Length] == "i" ? AdTypes.Interstitial : AdTypes.Video;
		SingeltonBase<TapdaqManager>.Instance.LoadAd(mediationAdType);
		SingeltonBase<TapdaqManager>.Instance.LoadAd(AdTypes.Rewarded);
	}
	public void ShowAd(){
		if(PreferenceManager.AdsRemoved)
			return;
		if(mediationAdType == AdTypes.Interstitial)
			SingeltonBase<TapdaqManager>.Instance.ShowInterstitial();
		else
			SingeltonBase<TapdaqManager>.Instance.ShowVideo();
	}
}
