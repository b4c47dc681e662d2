/*
 * Every half second while enabled, checks whether its particle system or any child system is still
 * alive, and once none is, deactivates or destroys this object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Automatic shuriken destruction.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	IEnumerator CheckIfAlive()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			if(!this.GetComponent<ParticleSystem>().IsAlive(true))
			{
				if(OnlyDeactivate)
				{	
					// A deactivated object can be re-enabled, and OnEnable then starts the check
					// again.
					this.gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(this.gameObject);
				
				break;
			}
		}
	}
}
