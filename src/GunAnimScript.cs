/*
 * Plays short recoil tweens along local Z. Each public Gun*Call moves its target to an offset, and
 * the completion callback tweens it back to a rest position. Gun1 and Gun2 move their assigned
 * parents, and Gun4 moves this object.
 */
using UnityEngine;

public class GunAnimScript : MonoBehaviour {
	
	public GameObject Gun1Parent;
	public GameObject Gun2Parent;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Gun1Call()
	{
		LeanTween.moveLocalZ(Gun1Parent, -0.0377f, 0.35f).setOnComplete(Gun1Done);
	}
	
	void Gun1Done()
	{
		LeanTween.moveLocalZ(Gun1Parent, 0, 0.15f);
	}
	
	public void Gun2Call()
	{
		// Gun2 rests at 1.9, kicks back 0.05 to 1.85 in 0.13 s, then returns in 0.15 s.
		LeanTween.moveLocalZ(Gun2Parent, 1.85f, 0.13f).setOnComplete(Gun2Done);
	}
	
	void Gun2Done()
	{
		LeanTween.moveLocalZ(Gun2Parent, 1.9f, 0.15f);
	}
	
	public void Gun4Call()
	{
		LeanTween.moveLocalZ(gameObject, -0.07259f, 0.35f).setOnComplete(Gun4Done);
	}
	
	void Gun4Done()
	{
		LeanTween.moveLocalZ(gameObject, -0.07119f, 0.15f);
	}
}
