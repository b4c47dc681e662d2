/*
 * Moves the player rig's MouseLook camera to a squad member's stored camera pose and loads its gun
 * and health. It also saves the current pose and health back, so members can be swapped.
 */
using UnityEngine;

public class SquadMemberInitializer : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	
	public void InitializeSquadMember (SquadMemberData squadMember)
	{
		GetComponentInChildren<MouseLook>().transform.position = squadMember.mainCameraTransform.position + new Vector3 (0, 0, 0);
		GetComponentInChildren<MouseLook>().transform.eulerAngles = squadMember.mainCameraTransform.eulerAngles + new Vector3 (0, 0, 0);
		GetComponentInChildren<MouseLook>().updateGunAndSquadMember(squadMember.SquadMemberId, squadMember.currentHealth);
	}
	
	/// <summary>
	/// Writes into the member's own mainCameraTransform, moving that Transform in the scene, and
	/// stores PlayerScript health for InitializeSquadMember to restore later.
	/// </summary>
	public void SaveSquadMemberData (ref SquadMemberData squadMember)
	{
		squadMember.mainCameraTransform.position = GetComponentInChildren<MouseLook>().transform.position + new Vector3 (0, 0, 0);
		squadMember.mainCameraTransform.eulerAngles = GetComponentInChildren<MouseLook>().transform.eulerAngles + new Vector3 (0, 0, 0);
		squadMember.currentHealth = GetComponent<PlayerScript>().playerCurrentHealth;
		
	}
}
