using UnityEngine;

/// <summary>
/// The in-app screen: two buttons that open its coins panel and its cash panel (MainMenu drives
/// them).
/// </summary>
public class IAPScreenManager : MonoBehaviour
{
	public AnimateTweenUsingPositionArray CoinsPanel, CashPanel;
	public AnimateTweenUsingPositionArray CoinsButton, CashButton;

	/// <summary>
	/// Opens the screen straight at the cash panel; Back closes the panel, then the screen.
	/// </summary>
	public void onDirectCash()
	{
		MainMenu menu = FindObjectOfType<MainMenu>();
		menu.OnAdCoinsPressed();
		menu.OnIAPGetCash();
	}

	public void onDirectCoins()
	{
		MainMenu menu = FindObjectOfType<MainMenu>();
		menu.OnAdCoinsPressed();
		menu.OnIAPGetCoins();
	}
}
