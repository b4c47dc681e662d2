using UnityEngine;
using System.Collections;

public class SquadMemberData : MonoBehaviour
{
	public Transform mainCameraTransform;
	public SquadMembersStats.SquadMember SquadMemberId;
	public float currentHealth;
	
	// Use this for initialization
	IEnumerator Start ()
	{
		// Waits 0.2 s because getInstance returns null until SquadMembersStats.Start has run.
		yield return new WaitForSeconds (0.2f);
		currentHealth = SquadMembersStats.getInstance ().getSquadMembersHealth (SquadMemberId);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
