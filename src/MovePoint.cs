/*
 * Editor gizmo: when Next is set, draws a green line to it and a green wire sphere of radius
 * sizeOfGizmo here.
 */
using UnityEngine;

public class MovePoint : MonoBehaviour 
{
	public Transform Next;
	public float sizeOfGizmo = 1f; // Actual Size is sizeOfGizmo * 2

	void Start ()
	{
	}
	
	void Update () 
	{
	}

	void OnDrawGizmos()
	{
		if(Next)
		{
			Gizmos.color = Color.green;
			Gizmos.DrawLine(transform.position, Next.transform.position);
			Gizmos.DrawWireSphere(transform.position,sizeOfGizmo);
		}
	}

}
