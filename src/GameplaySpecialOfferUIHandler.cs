/*
 * Shows and drives the in-gameplay special-offer panel for a discounted gun and the separate
 * try-gun screen. It reads the current offer from the SmartDiscountManager singleton and logs an
 * analytics design event at each step, with the event path built from the selected level type.
 * UpdateSpecialOfferUI opens the panel and caches the offer in discountedGunData. onBuyPressed
 * then either buys the gun with coins through OnBuyGun and rolls the manager on to a new offer, or
 * starts an in-app gold purchase, while onNoThanxPressed just closes the panel. ShowTryGunOffer
 * and onTryPressed flag a trial of the offered gun and restart the mission, and Update refreshes
 * the countdown text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplaySpecialOfferUIHandler : MonoBehaviour 
{
    public AnimateTweenUsingPositionArray panel, TryGunScreen;
    public LevelWinFail winFailScript;

    private SmartDiscountManager discountManager;
    /// <summary>
    /// Snapshot of the running offer taken in UpdateSpecialOfferUI. onBuyPressed checks coins
    /// against it, and the purchase callback in OnBuyGun unlocks and charges from it rather than
    /// from the manager's current offer.
    /// </summary>
    private SmartDiscountManager.DiscountedGunData discountedGunData;

    public Text GunName, DiscountPercentage, OriginalPrice, discountedPrice, descriptionText, Timer;

    public  GameObject GunParent;
    public GameObject[] GunsModels, tryGunModels;

	public Text TryGunName;

    private System.TimeSpan ts;

    /// <summary>
    /// Line width handed to Constants.ResolveTextSize for every description string set in
    /// UpdateSpecialOfferUI.
    /// </summary>
    private int CharacterPerLine = 50; // Character Per Line on Text.

    // Use this for initialization
	private void Start () 
    {
        discountManager = FindObjectOfType<SmartDiscountManager>();

        // On the first boss level the try-gun flag is raised from 0 to 1; any other stored value
        // is left as it is.
        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss && SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel == 1 && SingeltonBase<SmartDiscountManager>.Instance.ShouldShowTryGunScreen == 0)
        {
            SingeltonBase<SmartDiscountManager>.Instance.ShouldShowTryGunScreen = 1;
        }
    }
	
	// Update is called once per frame
	private void Update () 
    {
        ts = SingeltonBase<SmartDiscountManager>.Instance.RemainingOfferTime();
        // Each part is padded to at least two digits, so 1 day, 2 hours, 3 minutes and 4 seconds
        // shows as 01:02:03:04. The text is rebuilt every frame from the manager's remaining offer
        // time.
        Timer.text = string.Format("{0:00}:{1:00}:{2:00}:{3:00}", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
	}

    /// <summary>
    /// Must run before onBuyPressed, because it fills discountedGunData, which the buy check reads.
    /// </summary>
    public void UpdateSpecialOfferUI()
    {
        // Each level type logs its own event path. A boss level 2 offer for gun model 5 logs
        // Boss:Mission2:SpecialOffer:Gun5:Show, while endless and mission levels insert PopUp and
        // use the endless play count or the sniper level instead. Any other level type logs
        // nothing.
        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "Show");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":PopUp:" + "Show");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":PopUp:" + "Show");
		}

        panel.gameObject.SetActive(true);
        // In this class position 0 opens the panel and position 1 closes it.
        panel.MoveToPostion(0, false, 0);

        // Getting discount information.
        discountedGunData = SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject;

        // Setting panel parameters.
        GunName.text = discountedGunData.GunName;
        // Only the offered gun's model is switched on here; both closing paths switch every model
        // off again.
        GunsModels[discountedGunData.gunModelIndex].gameObject.SetActive(true);
        DiscountPercentage.text = discountedGunData.DiscountPercentage.ToString() + "%";
        OriginalPrice.text = discountedGunData.OriginalPrice.ToString();
        discountedPrice.text = discountedGunData.DiscountedPrice.ToString();

        // Setting Description as per situation.
        if(SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss)
        {
            // Boss levels show a recommendation naming the gun while the game is not over, and a
            // fixed message once it is. Other level types show the gun name with its discount
            // percentage.
            if(!Constants.isGameOver)
            {
                descriptionText.text = Constants.ResolveTextSize("我建议 " + discountedGunData.GunName + " 你的使命。用你现在的枪干掉老板会更难", CharacterPerLine);
                
            }
            else
            {
				descriptionText.text = Constants.ResolveTextSize("我早些时候警告过你，这会很难。试试这把枪，它会造成更大的伤害", CharacterPerLine);
				
            }
        }
        else
        {
            descriptionText.text = Constants.ResolveTextSize("你获得 " + discountedGunData.GunName + "  " + discountedGunData.DiscountPercentage + "% 金币折扣", CharacterPerLine);
			
        }
    }

    /// <summary>
    /// Closes the panel without buying. The boss event here includes PopUp, e.g.
    /// Boss:Mission2:SpecialOffer:Gun5:PopUp:Closed, unlike the boss Show event.
    /// </summary>
    public void onNoThanxPressed()
    {
        panel.MoveToPostion(1, false, 0);
        if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent( "Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "PopUp:" + "Closed" );
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent( "Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":PopUp:" + "Closed" );
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions)
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent( "Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":PopUp:" + "Closed" );
		}
        // Hides every gun model, not only the offered one, so no model stays visible whichever one
        // was shown.
        for (int i = 0; i < GunsModels.Length; i++)
        {
            GunsModels[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// With enough coins for the cached discounted price, the gun is bought and a new offer is
    /// started; otherwise an in-app gold purchase is launched. Either way the models are hidden and
    /// the panel closes at once, without waiting for the server or the store.
    /// </summary>
    public void onBuyPressed()
    {
        // Checking if player can buy gun.
        if (Constants.getPlayerCoins() >= discountedGunData.DiscountedPrice)
        {
            // Purchasing gun.
            SingeltonBase<SmartDiscountManager>.Instance.LastIAPClaimed += 1;
            // OnBuyGun and the MouseLook call both read RunningOfferObject, so they must run
            // before CalculateDiscountForCurrentGun replaces it.
            OnBuyGun();
            MouseLook mouse = FindObjectOfType<MouseLook>();
            if (mouse)
            {
                // The equipped gun is set only when a MouseLook exists in the scene.
                mouse.setSpecificGun(SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId);
            }
            // Calculating new discount.
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "Ended");
            // The Ended event is logged just before this call so it carries the bought gun's
            // index. The Started event is logged just after so it carries the new offer's index.
            SingeltonBase<SmartDiscountManager>.Instance.CalculateDiscountForCurrentGun();
            SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = System.DateTime.Now;
            // DateTime is immutable, so the AddDays result is assigned back. With OfferDays at 3,
            // the new offer ends three days from now.
            SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime = SingeltonBase<SmartDiscountManager>.Instance.OfferEndTime.AddDays(SingeltonBase<SmartDiscountManager>.Instance.OfferDays);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "Started");

			// These purchase events are built after the recalculation, so their gun index is read
			// from the new running offer.
			if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "BuyButton:" + "GunPurchased");
			} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "BuyButton:" + "GunPurchased");
			} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "BuyButton:" + "GunPurchased");
			}
        }
        else
        {
            if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "BuyButton:" + "IAPCalled");
			} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "BuyButton:" + "IAPCalled");
			} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions) {
				SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "BuyButton:" + "IAPCalled");
			}
            // Uses the in-app product string of the cached offer.
            InAppHandler.Purchase_Gold(discountedGunData.inappString);
        }

        for (int i = 0; i < GunsModels.Length; i++)
        {
            GunsModels[i].gameObject.SetActive(false);
        }

        panel.MoveToPostion(1, false, 0);
    }

    /// <summary>
    /// Buy Gun
    /// </summary>
    public void OnBuyGun()
    {
        // The event-flow strings are extended before any check, so the Buy step is recorded even
        // when no purchase follows.
        Constants.EventFlowString += ":Buy";
        Constants.ReportEventFlowString();

        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Buy" , ":Play");

        // Gold guns are those whose price type in gunPurchasePriceType is 2. For any other type,
        // HasSufficientGoldForPurchase stays false.
        bool GunIsGoldPurchase = STATCONSTANTS.gunPurchasePriceType[SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId] == 2;

        bool HasSufficientGoldForPurchase = false;

        if (GunIsGoldPurchase)
        {
            HasSufficientGoldForPurchase = Constants.getPlayerCoins() >= SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.DiscountedPrice;
        }


        // When the gun is not a gold gun or coins are short, no server call is made and nothing is
        // unlocked or charged.
        if (HasSufficientGoldForPurchase)
        {
            // Gun ids are sent and unlocked one higher than RunningOfferObject.GunId, e.g. GunId 4
            // becomes item 5. The callback runs later, after onBuyPressed has returned.
            ServerCallHandler.BuyWeaponFromGameplay(this, SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunId + 1,
               (code, msg, itemID) =>
               {
                   // Any other response code leaves the gun locked and the coins unchanged, and is
                   // reported as a failed purchase.
                   switch (code)
                   {
                       case ServerConstants.ResponceStatusCodes.Success:
                           // The offer bought: onBuyPressed has moved the running offer on by now.
                           SmartDiscountManager.DiscountedGunData discountedGun = discountedGunData;

                           // Unlocking and coin deduction happen only on the Success code, so
                           // local state follows the server's answer.
                           Constants.setIsGunUnLocked(discountedGun.GunId + 1, true);
                           // Checking if gun was bought with gold or not form the gun purchase as shop might change
                           if (GunIsGoldPurchase)
                           {
                               // Coins are removed only after the server confirms.
                               Constants.decrementPlayerCoins(discountedGun.DiscountedPrice);
                           }

                           Constants.EventFlowString += ":Success";
                           Constants.ReportEventFlowString();

                           Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Success", ":Play");
                           break;
                       default:
                           ServerCallHandler.PrintMessageInLog("Gun purchase failed: " + msg);
                           break;
                   }
               
               });

        }
    }
    /// <summary>
    /// Shows the offered gun's name and try model and slides the try-gun screen in, passing 2 as
    /// the last MoveToPostion argument where the offer panel passes 0.
    /// </summary>
    public void ShowTryGunOffer()
    {
        // Updating Gun Name.
        TryGunName.text = SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.GunName;

        // Activating Gun.
        tryGunModels[SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex].SetActive(true);

        // Opening Ul.
        TryGunScreen.MoveToPostion(0, false, 2);

		// GA report.
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
			// Uses the same per-level-type event paths as the offer panel, with a TryItNow step.
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "TryItNow:" + "Show");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "TryItNow:" + "Show");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "TryItNow:" + "Show");
		}
        
    }

    /// <summary>
    /// The try flag is set before RestartMission so it is already stored when the mission restarts.
    /// The events are logged after the restart call.
    /// </summary>
    public void onTryPressed()
    {
        // Restart Mission.
        SingeltonBase<SmartDiscountManager>.Instance.TryGunOfferActive = 1;
        winFailScript.RestartMission();
        // GA report.
		if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Boss) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Boss:Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedBossLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "TryItNow:" + "Pressed");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Endless) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Endless:Mission" + SingeltonBase<LevelInfoManager>.Instance.TimesPlayedEndlessLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "TryItNow:" + "Pressed");
		} else if (SingeltonBase<LevelInfoManager>.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + SingeltonBase<LevelInfoManager>.Instance.SelectedSniperLevel + ":" + "SpecialOffer:Gun" + SingeltonBase<SmartDiscountManager>.Instance.RunningOfferObject.gunModelIndex + ":" + "TryItNow:" + "Pressed");
		}
    }
}
