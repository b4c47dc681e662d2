using UnityEngine;

/// <summary>
/// What the squad screen shows for one member: the model, name, speciality and biography, and
/// whether the member costs gold (else cash).
/// </summary>
[System.Serializable]
public class SquadMemberMenuData
{
	public GameObject SquadMember;
	public string Name;
	public string Speciality;
	public string BIO;
	public bool isCostGold;
}
