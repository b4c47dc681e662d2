/*
 * Holds stat tables indexed by the SquadMember value, 0 to 3, and keeps gun choices saved through
 * PreferenceManager. The scene's object registers itself as the instance in Start and survives
 * scene loads.
 */
using UnityEngine;

public class SquadMembersStats : MonoBehaviour
{
	
	
	public enum SquadMember
	{
		SHARPSHOOTER1,
		SHARPSHOOTER2,
		SHARPSHOOTER3,
		SHARPSHOOTER4,
	}

	/// <summary>
	/// Assigned only in Start, so getInstance returns null before that runs.
	/// </summary>
	static SquadMembersStats instance = null;
	public Material[] SquadMemberMaterial;
	
	/// <summary>
	/// Every table follows SquadMember order, e.g. SHARPSHOOTER3 is index 2: health 150, accuracy
	/// 90, max FOV 50.
	/// </summary>
	static int[] PriceCash = {
		10,
		20,
		30,
		40
	};
	
	static int[] PriceGold = {
		1,
		2,
		3,
		4
	};
	
	/// <summary>
	/// Static and mutable: setSelectedGun and Start change it for all holders of the class.
	/// </summary>
	static int[] SquadMembersGun = {
		1,
		2,
		3,
		4};
	
	static float[] SquadMembersAccuracy = {
		60.0f,
		75.0f,
		90.0f,
		100.0f};

	static float[] SquadMembersHealth = {
		100.0f,
		120.0f,
		150.0f,
		200.0f};

	static float[] SquadMembersMaxFOV = {
		65.0f,
		60.0f,
		50.0f,
		40.0f
	};
	
	public static SquadMembersStats getInstance ()
	{
		if (instance != null)
			return instance;
		return null;
	}
	
	/// <summary>
	/// Takes a raw int rather than the enum, so an ID outside 0 to 3 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public float getSquadMembersPriceCash (int ID)
	{
		return PriceCash [ID];
	}
	
	public float getSquadMembersPriceGold (int ID)
	{
		return PriceGold [ID];
	}
	
	public float getSquadMembersMaxFOV (SquadMember squadMemberID)
	{
		return SquadMembersMaxFOV [(int)squadMemberID];
	}
	
	public float getSquadMembersAccuracy (SquadMember squadMemberID)
	{
		
		return SquadMembersAccuracy [(int)squadMemberID];
		
	}


	public float getSquadMembersHealth (SquadMember squadMemberID)
	{
		
		return SquadMembersHealth [(int)squadMemberID];
		
	}

	
	public int getSelectedGun (SquadMember squadMemberID)
	{
		
		return SquadMembersGun [(int)squadMemberID];
		
	}
	
	public void setSelectedGun (SquadMember squadMemberID, int selectedGun)
	{
		SquadMembersGun [(int)squadMemberID] = selectedGun;
	}

	public Material getMaterial (SquadMember squadMemberID)
	{
		return SquadMemberMaterial [(int)squadMemberID];
	}
	
	void Start ()
	{
		// Defaults for all four members are written while none is saved, then read back into
		// SquadMembersGun.
		if (PreferenceManager.getGunForSquad (0) == 0) {
			PreferenceManager.setGunForSquad (0, 1);
			PreferenceManager.setGunForSquad (1, 2);
			PreferenceManager.setGunForSquad (2, 3);
			PreferenceManager.setGunForSquad (3, 4);
		}
		if (PreferenceManager.getGunForSquad (0) != 0) {
			SquadMembersGun [0] = PreferenceManager.getGunForSquad (0);
			SquadMembersGun [1] = PreferenceManager.getGunForSquad (1);
			SquadMembersGun [2] = PreferenceManager.getGunForSquad (2);
			SquadMembersGun [3] = PreferenceManager.getGunForSquad (3);
		}
		instance = this;
		DontDestroyOnLoad (this.gameObject);
	}
}
