using UnityEngine;
using UnityEngine.UI;

namespace Start {
	/// <summary>
	/// The scenes the game loads by name, one builder each: it creates the objects, adds the game's components and
	/// sets the references a scene file would hold. No scene file is written; art is left blank.
	/// </summary>
	public static class Scenes {
		public static void Register() {
			Engine.Scenes["Menu"] = MenuScene.Build;
			Engine.Scenes["LoadingScene"] = Loading;
			Engine.Scenes["AdDemo"] = AdDemo;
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

		/// <summary>The ad demo screen (TapdaqDemoGUI): a button for each of its handlers, and the reward text.</summary>
		static void AdDemo() {
			TapdaqDemoGUI demo = SceneKit.Add<TapdaqDemoGUI>("AdDemo");
			demo.rewardtxt = SceneKit.Add<Text>("Reward", demo.transform);
			SceneKit.Fill(demo);
			foreach (string method in new[] { "Init", "LoadInterstitial", "ShowInterstitial", "LoadVideo", "ShowVideo", "LoadRewardedVideo",
				"ShowRewardedVideo", "isRewardedAdready", "RequestoverAll", "ShowOverAll", "ClickOverAll", "RequestoverAllLarge", "ShowOverAllLarge",
				"RequestCategory", "ShowCategory", "ClickCategory", "RequestCategoryLarge", "ShowCategoryLarge", "LoadAd", "ShowAd" })
				SceneKit.Button(method, demo.transform, demo.gameObject, method);
		}
	}
}
