using UnityEngine;

public class AdjustNavmeshOffset : MonoBehaviour {

	public float StandingOffset=0.05f;
	public float SittingOffset=0.34f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	
	/// <summary>
	/// Sets baseOffset for sitting (0.34 by default) or standing (0.05), which changes the agent's
	/// height above the NavMesh.
	/// </summary>
	public void setSitOffset(UnityEngine.NavMeshAgent agent)
	{
		agent.baseOffset=SittingOffset;
	}
	
	public void setStandOffset(UnityEngine.NavMeshAgent agent)
	{
		agent.baseOffset=StandingOffset;
	}
}
