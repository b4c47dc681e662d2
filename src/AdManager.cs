/// <summary>
/// Shows the game's ads through the ad service: a full-screen ad at a placement, and the banner. Once the player has
/// bought the ad removal, none shows.
/// </summary>
public static class AdManager
{
	public static void ShowPHContent(string placement)
	{
		if (PreferenceManager.AdsRemoved)
			return;
		TapdaqManager ads = SingeltonBase<TapdaqManager>.Instance;
		ads.LoadAd(AdTypes.Interstitial);
		ads.ShowInterstitial();
	}

	public static void showAdmob()
	{
		if (!PreferenceManager.AdsRemoved)
			SingeltonBase<TapdaqManager>.Instance.ShowBanner();
	}

	public static void hideAdmob()
	{
		SingeltonBase<TapdaqManager>.Instance.HideBanner();
	}
}
