using UnityEngine;

namespace Start {
	/// <summary>The "Menu" scene: the main menu, mission select, store, squad, energy and health, settings.</summary>
	public static class MenuScene {
		public static void Build() {
			Camera camera = SceneKit.Add<Camera>("Main Camera");
			camera.tag = "MainCamera";
		}
	}
}
