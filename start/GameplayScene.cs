using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Start {
	/// <summary>The gameplay scenes that SwitchScreenScript.Target names: one builder for all, by level.</summary>
	public static class GameplayScene {
		/// <summary>Every gameplay scene name the code loads.</summary>
		public static IEnumerable<string> Names {
			get {
				return Enumerable.Range(0, 20).Select(n => "Level" + n)
					.Concat(Enumerable.Range(1, 20).Select(n => "DragonScene" + n))
					.Concat(new[] { "SurvivalLevel", "Dragon_simulator_New_Day" });
			}
		}

		public static void Build(string name) {
			Camera camera = SceneKit.Add<Camera>("Main Camera");
			camera.tag = "MainCamera";
		}
	}
}
