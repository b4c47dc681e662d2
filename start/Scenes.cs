using UnityEngine;

namespace Start {
	/// <summary>
	/// The scenes the game loads by name, one builder each: it creates the objects, adds the game's components and
	/// sets the references a scene file would hold. No scene file is written; art is left blank.
	/// </summary>
	public static class Scenes {
		public static void Register() {
			Engine.Scenes["Menu"] = MenuScene.Build;
			Engine.Scenes["LoadingScene"] = Loading;
			foreach (string name in GameplayScene.Names) {
				string scene = name;
				Engine.Scenes[scene] = () => GameplayScene.Build(scene);
			}
		}

		/// <summary>The loading screen: SwitchScreenScript shows "Loading" and loads SwitchScreenScript.Target.</summary>
		static void Loading() {
			Camera camera = SceneKit.Add<Camera>("Main Camera");
			camera.tag = "MainCamera";
			SceneKit.Add<SwitchScreenScript>("Loading").loading = SceneKit.Add<TextMesh>("LoadingText");
		}
	}
}
