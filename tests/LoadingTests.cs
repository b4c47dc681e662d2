/*
 * Points the loading screen at Level1, then checks it shows its loading text after two frames and
 * has loaded the target a simulated second later.
 */
using UnityEngine;
using Xunit;

namespace Tests {
	public class LoadingTests {
		[Fact]
		public void LoadingScreenShowsLoadingThenLoadsTheTarget() {
			using (Harness h = new Harness()) {
				SwitchScreenScript.Target = "Level1";
				Application.LoadLevel("LoadingScene");
				Start.Session.Frames(2);
				Assert.Equal("LoadingScene", Engine.LoadedScene);
				Assert.Contains("LoadingText: Loading.", h.Screen());
				h.Run("wait 1");
				Assert.Equal("Level1", Engine.LoadedScene);
			}
		}
	}
}
