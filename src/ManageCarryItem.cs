/*
 * Hands CarryItem to a living PrisonerBehaviour entering this trigger whose child DummyScript is
 * tagged CarryItemReceiver. The receiver plays BriefCasePick, the Giver is invoked, and this
 * item's mesh hides at once before deactivating after 0.5 s. After 0.1 s the receiver's own
 * CarryItem appears and HandShake plays.
 */
using UnityEngine;
using System.Collections;

public class ManageCarryItem : MonoBehaviour {

	public PrisonerBehaviour Giver;
	public GameObject CarryItem;
	

	// Use this for initialization
	void Start () 
	{

	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Kept so the delayed coroutine acts on the receiver, but it is overwritten by every collider
	/// entering, even ones failing the checks.
	/// </summary>
	PrisonerBehaviour recieverPB;

	void OnTriggerEnter(Collider other)
	{

		recieverPB = other.GetComponent<PrisonerBehaviour>();
		DummyScript itemHolderDummy = other.gameObject.GetComponentInChildren<DummyScript>();

		if(itemHolderDummy!=null)
			if(itemHolderDummy.tag.Equals("CarryItemReceiver"))
				if(recieverPB && recieverPB.gameObject.GetComponent<EnemyScript>().currentHealth>0)
				{
					recieverPB = other.GetComponent<PrisonerBehaviour>();
					recieverPB.animator.SetInteger("State" , (int ) ANIMATIONSTATES.Infantry.BriefCasePick);
					Giver.InvokeGiverBehavior();
					StartCoroutine(enableItemInHand());
					CarryItem.GetComponent<MeshRenderer>().enabled = false;
					Invoke("disableItem",0.5f);
				}
	}

	IEnumerator enableItemInHand()
	{
		yield return new WaitForSeconds(0.1f);
		if(recieverPB && recieverPB.gameObject.GetComponent<EnemyScript>().currentHealth>0)
		{
			recieverPB.CarryItem.SetActive(true);
			// hp is checked again because the receiver may have died during the 0.1 s delay.
			recieverPB.animator.SetInteger("State" , (int)ANIMATIONSTATES.Infantry.HandShake);
			recieverPB.GetComponentInChildren<DummyScript>().gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Reactivates CarryItem 0.5 s later through Invoke by method name.
	/// </summary>
	public void enableItem(){
		Invoke ("enableItemAfterDelay",0.5f);
	}

	public void enableItemAfterDelay(){
		CarryItem.SetActive (true);
	}

	public void disableItem(){
		CarryItem.SetActive (false);
	}
}
