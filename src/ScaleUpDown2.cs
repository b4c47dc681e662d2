/*
 * Pulses the object's scale up to scaleUpValue and back, one second each way, without end. When an
 * AnimateTweenUsingPositionArray is present, its in-animation runs first and pulsing waits 1.5
 * seconds.
 */
using UnityEngine;

public class ScaleUpDown2 : MonoBehaviour
{
		AnimateTweenUsingPositionArray _tweener;
		public float scaleUpValue = 1.3f;

		// Use this for initialization
		void Start ()
		{
				_tweener = GetComponent<AnimateTweenUsingPositionArray> ();
				if (_tweener) {
						_tweener.InAnimation ();
						Invoke ("StartScale", 1.5f);
				} else {
						LeanTween.scale (gameObject, new Vector3 (scaleUpValue, scaleUpValue, scaleUpValue), 1f).setLoopPingPong ();
				}
		}

		void StartScale ()
		{
				LeanTween.scale (gameObject, new Vector3 (scaleUpValue, scaleUpValue, scaleUpValue), 1f).setLoopPingPong ();
		}

		// Update is called once per frame
		void Update ()
		{
		
		}
}
