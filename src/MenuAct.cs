using System;

/// <summary>
/// One step of the menu's back navigation: MainMenu pushes one when it opens a panel, with MenuPop
/// closing that panel, and pops the last one on back.
/// </summary>
public class MenuAct {
	public event Action MenuPop;

	public void PopMenu() {
		if (MenuPop != null) {
			MenuPop();
		}
	}
}
