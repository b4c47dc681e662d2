/*
 * Shows the store screen's coin and cash totals and starts purchases or restores through
 * InAppHandler. On enable it shows the cash or coins panel, depending on Constants.CashSelected,
 * tweens in and subscribes to the purchase and ad-status events, and it unsubscribes on disable. A
 * completed purchase rereads both totals, and a true ad status records the removal and hides the
 * banner ad.
 */
using UnityEngine;

public class InAppScreenHandler : MonoBehaviour
{

    public TextMesh coinCurrency;
    public TextMesh cashCurrency;
    public GameObject CoinsPanel;
    public GameObject CashPanel;

    // Use this for initialization

    void Start()
    {
        // InAppHandler's static guard makes this a no-op if billing was already initialised.
        InAppHandler.initialize();
        reloadCash();
    }

    void OnEnable()
    {
        Debug.Log(Constants.CashSelected);
        if (Constants.CashSelected)
        {
            CashPanel.SetActive(true);
            CoinsPanel.SetActive(false);
        } else
        {
            CoinsPanel.SetActive(true);
            CashPanel.SetActive(false);
        }
        LeanTween.moveLocalY(this.gameObject, 20, 1f).setEase(LeanTweenType.easeInBack);
        InAppHandler.AdStatusRecieved += AdStatus;
        // Subscribed on enable and removed on disable, so updates reach only a visible screen.
        InAppHandler.CashPurchased += updateCash;
    }

    void OnDisable()
    {
        InAppHandler.AdStatusRecieved -= AdStatus;
        InAppHandler.CashPurchased -= updateCash;
    }

    void updateCash(int c)
    {
        print("Coins bought" + c.ToString());
        // The bought amount is only logged; the labels are refreshed from the stored player
        // totals.
        reloadCash();
    }

    void reloadCash()
    {
        this.coinCurrency.text = string.Empty + Constants.getPlayerCoins();
        this.cashCurrency.text = string.Empty + Constants.getPlayerCash();
    }

    void AdStatus(bool status)
    {
        print("Ad Status = " + status.ToString());
        if (status)
        {
            PreferenceManager.AdsRemoved = true;
            AdManager.hideAdmob();
        }
    }

    void removeAdsSelected()
    {

        InAppHandler.Purchase_AdRemoval();

    }

    void restoreSelected()
    {
        InAppHandler.RestorePurchases();
    }

    void RemoveAds()
    {}

    public void OnClosePressed()
    {
        LeanTween.moveLocalY(this.gameObject, 500, 1f).setEase(LeanTweenType.easeSpring);
        this.gameObject.SetActive(false);
        AdManager.showAdmob();
    }
}
