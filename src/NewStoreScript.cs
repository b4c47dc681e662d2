using System;
using UnityEngine;

/// <summary>
/// The gun shop: gunMoveCounter is the gun shown (its GunDataList index; unlock ids are one
/// higher). A gun is bought with coins when its purchase price type is 2 and with cash otherwise;
/// a discounted price, as the special offer sets it, is paid in coins.
/// </summary>
public class NewStoreScript : MonoBehaviour
{
	public static event Action OnGunUpgraded;
	public static event Action OnShieldUpgraded;

	/// <summary>
	/// List price of each gun, by GunDataList index.
	/// </summary>
	public int[] GunPrices;

	public int gunMoveCounter;

	/// <summary>
	/// When above 0, the next OnBuyGun pays this instead of the list price; the purchase clears it.
	/// </summary>
	public int DiscountedPrice;

	/// <summary>
	/// The shown gun's name, and its price (or that the player owns it).
	/// </summary>
	public TextMesh GunName, GunPrice;

	void Start()
	{
		ShowGun();
	}

	public void OnNextGun()
	{
		gunMoveCounter = (gunMoveCounter + 1) % GunPrices.Length;
		ShowGun();
	}

	public void OnPreviousGun()
	{
		gunMoveCounter = (gunMoveCounter + GunPrices.Length - 1) % GunPrices.Length;
		ShowGun();
	}

	void ShowGun()
	{
		GunName.text = SingeltonBase<LoadGunData>.Instance.GunDataList[gunMoveCounter].GunName;
		if (!Constants.getIsGunUnLocked(gunMoveCounter + 1))
			GunPrice.text = GunPrices[gunMoveCounter] + (STATCONSTANTS.gunPurchasePriceType[gunMoveCounter] == 2 ? " coins" : " cash");
		else
			GunPrice.text = PreferenceManager.getSelectedGun() == gunMoveCounter ? "Selected" : "Owned";
	}

	/// <summary>
	/// The upgrade buttons tell the store tutorial that the player has tapped them.
	/// </summary>
	public void OnUpgradeGun()
	{
		if (OnGunUpgraded != null)
			OnGunUpgraded();
	}

	public void OnUpgradeShield()
	{
		if (OnShieldUpgraded != null)
			OnShieldUpgraded();
	}

	/// <summary>
	/// Unlocks and selects the shown gun when the balance covers its price; otherwise nothing
	/// changes.
	/// </summary>
	public void OnBuyGun()
	{
		bool withCoins = DiscountedPrice > 0 || STATCONSTANTS.gunPurchasePriceType[gunMoveCounter] == 2;
		int price = DiscountedPrice > 0 ? DiscountedPrice : GunPrices[gunMoveCounter];
		DiscountedPrice = 0;
		if (Constants.getIsGunUnLocked(gunMoveCounter + 1))
			return;
		if (withCoins)
		{
			if (Constants.getPlayerCoins() < price)
				return;
			Constants.decrementPlayerCoins(price);
		}
		else
		{
			if (Constants.getPlayerCash() < price)
				return;
			Constants.setPlayerCash(Constants.getPlayerCash() - price);
		}
		Constants.setIsGunUnLocked(gunMoveCounter + 1, true);
		OnSelectGun();
		MainMenu menu = FindObjectOfType<MainMenu>();
		if (menu)
			menu.reloadCash();
	}

	/// <summary>
	/// Makes the shown gun the one played with, if the player owns it.
	/// </summary>
	public void OnSelectGun()
	{
		if (Constants.getIsGunUnLocked(gunMoveCounter + 1))
			PreferenceManager.setSelectedGun(gunMoveCounter);
		ShowGun();
	}

	public void ToGunShop()
	{
		FindObjectOfType<MainMenu>().OnStoreButtonPressed();
	}

	/// <summary>
	/// Opens the in-app screen at its coins panel (true) or its cash panel (false).
	/// </summary>
	public void ShowInAppPanel(bool coins)
	{
		IAPScreenManager iap = FindObjectOfType<IAPScreenManager>();
		if (coins)
			iap.onDirectCoins();
		else
			iap.onDirectCash();
	}
}
