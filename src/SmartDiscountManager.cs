using System;
using UnityEngine;

/// <summary>
/// The special offer: one locked gun at a discount for OfferDays, with the counters of failed and
/// completed missions that decide when the offer and the try-gun screen come up. Everything is kept
/// in PlayerPrefs, so each scene's instance carries on where the last one stopped.
/// </summary>
public class SmartDiscountManager : SingeltonBase<SmartDiscountManager> {

	public class DiscountedGunData {
		/// <summary>
		/// Index in LoadGunData.GunDataList; the store and the server number the gun GunId + 1.
		/// </summary>
		public int GunId;
		/// <summary>
		/// Index of the gun's model in the offer screens' model arrays, one model per gun.
		/// </summary>
		public int gunModelIndex;
		public string GunName;
		public int OriginalPrice;
		public int DiscountPercentage;
		public int DiscountedPrice;
		/// <summary>
		/// The gold pack offered to a player short of gold: the smallest that pays for the gun.
		/// </summary>
		public string inappString;
	}

	/// <summary>
	/// The first offer takes MAX_DISCOUNT percent off, each offer claimed DISCOUNT_STEP less, down to
	/// MIN_DISCOUNT.
	/// </summary>
	const int MAX_DISCOUNT = 50, DISCOUNT_STEP = 10, MIN_DISCOUNT = 20;

	public int OfferDays = 2;

	DiscountedGunData runningOffer;

	public int BossFailedTimes { get { return PlayerPrefs.GetInt("offer_boss_failed", 0); } set { PlayerPrefs.SetInt("offer_boss_failed", value); } }
	public int LevelFailedTimes { get { return PlayerPrefs.GetInt("offer_level_failed", 0); } set { PlayerPrefs.SetInt("offer_level_failed", value); } }
	public int NormalMissionCompleteTimes { get { return PlayerPrefs.GetInt("offer_missions_completed", 0); } set { PlayerPrefs.SetInt("offer_missions_completed", value); } }
	public int EndlessMissionCompleteTimes { get { return PlayerPrefs.GetInt("offer_endless_completed", 0); } set { PlayerPrefs.SetInt("offer_endless_completed", value); } }
	/// <summary>
	/// 0 until the first boss level, 1 while the try-gun screen may show, 2 after a win.
	/// </summary>
	public int ShouldShowTryGunScreen { get { return PlayerPrefs.GetInt("offer_show_try_gun", 0); } set { PlayerPrefs.SetInt("offer_show_try_gun", value); } }
	/// <summary>
	/// 1 while the player replays a mission to try the offered gun, 2 once that mission is won.
	/// </summary>
	public int TryGunOfferActive { get { return PlayerPrefs.GetInt("offer_try_gun_active", 0); } set { PlayerPrefs.SetInt("offer_try_gun_active", value); } }
	/// <summary>
	/// The gun the try-gun offer showed, -1 before; the next offers pass it over while another gun
	/// is locked.
	/// </summary>
	public int GunShownInTryOffer { get { return PlayerPrefs.GetInt("offer_tried_gun", -1); } set { PlayerPrefs.SetInt("offer_tried_gun", value); } }
	/// <summary>
	/// How many offers the player has bought.
	/// </summary>
	public int LastIAPClaimed { get { return PlayerPrefs.GetInt("offer_claimed", 0); } set { PlayerPrefs.SetInt("offer_claimed", value); } }
	/// <summary>
	/// 1 when the offer holds a locked gun, 0 when every gun is unlocked.
	/// </summary>
	public int GunFound { get { return PlayerPrefs.GetInt("offer_gun_found", 0); } set { PlayerPrefs.SetInt("offer_gun_found", value); } }

	/// <summary>
	/// The first offer ends OfferDays after it is first looked at.
	/// </summary>
	public DateTime OfferEndTime {
		get {
			if (!PlayerPrefs.HasKey("offer_end_time")) {
				OfferEndTime = DateTime.Now.AddDays(OfferDays);
			}
			return new DateTime(long.Parse(PlayerPrefs.GetString("offer_end_time")));
		}
		set { PlayerPrefs.SetString("offer_end_time", value.Ticks.ToString()); }
	}

	/// <summary>
	/// Negative once the offer has ended; the level screen then starts the next one.
	/// </summary>
	public TimeSpan RemainingOfferTime() {
		return OfferEndTime - DateTime.Now;
	}

	public DiscountedGunData RunningOfferObject {
		get {
			if (runningOffer == null) {
				if (PlayerPrefs.HasKey("offer_gun")) {
					runningOffer = MakeOffer(PlayerPrefs.GetInt("offer_gun"), PlayerPrefs.GetInt("offer_discount"));
				} else {
					CalculateDiscountForCurrentGun();
				}
			}
			return runningOffer;
		}
	}

	/// <summary>
	/// Offers the first locked gun after the player's selected gun. With no gun locked, GunFound
	/// is 0 and the offer stays on the gun it held (the last gun at first).
	/// </summary>
	public void CalculateDiscountForCurrentGun() {
		int count = SingeltonBase<LoadGunData>.Instance.GunDataList.Length;
		int current = PreferenceManager.getSelectedGun();
		int found = -1;
		for (int i = 1; i < count; i++) {
			int id = (current + i) % count;
			if (!Constants.getIsGunUnLocked(id + 1) && (found < 0 || found == GunShownInTryOffer)) {
				found = id;
			}
		}
		GunFound = found < 0 ? 0 : 1;
		if (found < 0) {
			found = PlayerPrefs.GetInt("offer_gun", count - 1);
		}
		int discount = Mathf.Max(MIN_DISCOUNT, MAX_DISCOUNT - DISCOUNT_STEP * LastIAPClaimed);
		PlayerPrefs.SetInt("offer_gun", found);
		PlayerPrefs.SetInt("offer_discount", discount);
		runningOffer = MakeOffer(found, discount);
	}

	DiscountedGunData MakeOffer(int gunId, int discount) {
		LoadGunData.GunData gun = SingeltonBase<LoadGunData>.Instance.GunDataList[gunId];
		DiscountedGunData offer = new DiscountedGunData();
		offer.GunId = gunId;
		offer.gunModelIndex = gunId;
		offer.GunName = gun.GunName;
		offer.OriginalPrice = gun.GunPrice;
		offer.DiscountPercentage = discount;
		offer.DiscountedPrice = gun.GunPrice * (100 - discount) / 100;
		int pack = 0;
		while (pack < InAppHandler.GoldQuantities.Length - 1 && InAppHandler.GoldQuantities[pack] < offer.DiscountedPrice) {
			pack++;
		}
		offer.inappString = InAppHandler.InAppIDsGold[pack];
		return offer;
	}
}
