// Replacement for the VolumetricLines plugin: VolumetricLineBehavior, a line drawn with a width (ChangeLight.cs
// makes it pulse). Nothing is drawn here: the line keeps its width.
using UnityEngine;

namespace VolumetricLines {
	public class VolumetricLineBehavior : MonoBehaviour {
		public float LineWidth = 1f;
	}
}
