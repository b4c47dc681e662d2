using UnityEngine;
using UnityEngine.UI;
using ComScore;

/// <summary>
/// Cross-promotion and mediation ad hooks; every method is empty, so calls do nothing.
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
	}

	public void ShowLevelEndAd(){
	}

	public void ClickMainMenuAd(){
	}

	public void ClickLevelEndAd(){
	}

	public void CloseMenuAd(){
	}


	public void CloseAd(GameObject adObject){
	}

	public void ShowCrossPromotionOnNoInventory(int currentLevel){
	}

	public void LoadAd(int currentLevel){
	}
	public void ShowAd(){
	}
}
