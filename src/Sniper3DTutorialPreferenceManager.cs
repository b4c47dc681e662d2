/*
 * Stores each tutorial's completion as an int flag in PlayerPrefs under its own key: 1 for done, 0
 * for not. Every reading getter treats a missing key as not done and any non-zero value as done.
 * The movement and endless getters return true without reading their keys. Nothing here calls
 * PlayerPrefs.Save, so writes persist when Unity saves preferences, as on a normal quit.
 */
using UnityEngine;

public class Sniper3DTutorialPreferenceManager
{
	/// <summary>
	/// Each constant's text is the PlayerPrefs key itself. Renaming one resets that flag for
	/// existing players, because the old key is no longer read.
	/// </summary>
	const string SNIPER3D_GAMEPLAY_TUTORIAL = "SNIPER3D_GAMEPLAY_TUTORIAL";
	const string SNIPER3D_GAMEPLAY_TUTORIAL2 = "SNIPER3D_GAMEPLAY_TUTORIAL2";
	const string SNIPER3D_GAMEPLAY_TUTORIAL3 = "SNIPER3D_GAMEPLAY_TUTORIAL3";
	const string SNIPER3D_MENU_TUTORIAL = "SNIPER3D_MENU_TUTORIAL";
	const string SNIPER3D_STORE_TUTORIAL = "SNIPER3D_STORE_TUTORIAL";
	const string SNIPER3D_STORE_TUTORIAL_BUY_GUN = "SNIPER3D_STORE_TUTORIAL_BUY_GUN";
	const string SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD = "SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD";
	/// <summary>
	/// The squad change getter and setter use this key, so that flag is stored under the sticky
	/// bomb name.
	/// </summary>
	const string SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL = "SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL";
	const string SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL = "SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL";
	const string SNIPER3D_ENDLESS_TUTORIAL = "SNIPER3D_ENDLESS_TUTORIAL";

	public static bool GetHasBeenThroughGamePlayTutorial()
	{
		int value = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);
		// Example: a missing key gives the default 0, so false; a stored 1, or any other non-zero
		// value, gives true.
		return (value != 0);
	}
	public static void SetHasBeenThroughGamePlayTutorial(bool flag)
	{
		// Writing 0 rather than deleting the key resets the flag, since the getter reads 0 and a
		// missing key alike.
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);
		}
	}

	public static bool GetHasBeenThroughGamePlayTutorial2()
	{
		int value = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);
		return (value != 0);
	}
	public static void SetHasBeenThroughGamePlayTutorial2(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);
		}
	}

	public static bool GetHasBeenThroughGamePlayTutorial3()
	{
		int value = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);
		return (value != 0);
	}
	public static void SetHasBeenThroughGamePlayTutorial3(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);
		}
	}

	/// <summary>
	/// Read by Sniper3DMenuTutorialManager.Start; while this is false, the menu tutorial starts
	/// from the play button step.
	/// </summary>
	public static bool GetHasBeenThroughMenuTutorial()
	{
		int value = PlayerPrefs.GetInt(SNIPER3D_MENU_TUTORIAL, 0);
		return (value != 0);
	}
	public static void SetHasBeenThroughMenuTutorial(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 0);
		}
	}

	public static bool GetHasBeenThroughStoreTutorial()
	{
		int value = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL, 0);
		return (value != 0);
	}
	/// <summary>
	/// Set to true by Sniper3DMenuTutorialManager two seconds after the weapon swipe hint is
	/// requested.
	/// </summary>
	public static void SetHasBeenThroughStoreTutorial(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 0);
		}
	}

	public static bool GetHasBeenThroughStoreTutorialBuyGun()
	{
		int value = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 0);
		return (value != 0);
	}
	public static void SetHasBeenThroughStoreTutorialBuyGun(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 0);
		}
	}

	public static bool GetHasBeenThroughStoreTutorialHireSquad()
	{
		int value = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);
		return (value != 0);
	}
		
	public static void SetHasBeenThroughStoreTutorialHireSquad(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);
		}
	}

	public static bool GetHasBeenThroughSquadChangeTutorial()
	{
		int value = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);
		return (value != 0);
	}
		
	public static void SetHasBeenThroughSquadChangeTutorial(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);
		}
	}

	/// <summary>
	/// Returns true without reading PlayerPrefs, so the movement tutorial counts as done whatever
	/// the setter below stores.
	/// </summary>
	public static bool GetHasBeenThroughGamePlayMovementTutorial()
	{
		//Disabling Movement Tutorial
		return true;
	}

	public static void SetHasBeenThroughGamePlayMovementTutorial(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 0);
		}
	}

	/// <summary>
	/// Same as the movement getter: the endless tutorial always counts as done.
	/// </summary>
	public static bool GetHasBeenThroughEndlessTutorial()
	{
		//Disabling Endless Tutorial
		return true;
	}

	public static void SetHasBeenThroughEndlessTutorial(bool flag)
	{
		if(flag)
		{
			PlayerPrefs.SetInt(SNIPER3D_ENDLESS_TUTORIAL, 1);
		}
		else
		{
			PlayerPrefs.SetInt(SNIPER3D_ENDLESS_TUTORIAL, 0);
		}
	}
}
