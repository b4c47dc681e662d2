using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests {
	/// <summary>The gameplay tutorials of the first missions and the squad switch, as a player taps through them.</summary>
	public class HudTests {
		static string Tutorial(Harness h) { return MissionTests.Shown(h, "Tutorial"); }

		/// <summary>Runs each step (and a second of frames): what the tutorial asks after each.</summary>
		static string[] Steps(Harness h, params string[] steps) {
			return steps.Select(s => { h.Run(s, "wait 1"); return Tutorial(h); }).ToArray();
		}

		static void WaitForTheWin(Harness h) {
			for (int i = 0; i < 200 && MissionTests.Shown(h, "WinTitle") == null; i++) h.Run("wait 1");
			Assert.Equal("Mission Complete", MissionTests.Shown(h, "WinTitle"));
		}

		[Fact]
		public void TheFirstMissionTeachesDragZoomAndFireAndKeepsItDone() {
			using (Harness h = new Harness()) {
				h.Run("wait 20", "tap Play", "wait 3");
				Assert.Equal("Tap Begin", Tutorial(h));
				// The zombie stands 10 m right of the view, 30 m ahead: once the drag finds it, the view turns to its
				// head and holds there. The HUD shows what has been taught.
				Assert.Equal(new[] { "Drag to the zombie", "Drag to the zombie", "Tap Zoom" }, Steps(h, "tap Begin", "drag 100 0", "drag 84 0"));
				Assert.Equal("Fire, Zoom", MissionTests.Shown(h, "buttons"));
				Transform view = MissionTests.Game.fpsController.FPSmain.transform;
				Quaternion aim = view.rotation;
				Assert.Equal(new[] { "Tap Zoom", "Tap Fire" }, Steps(h, "drag -100 0", "tap Zoom"));
				Assert.Equal(aim, view.rotation);
				h.Run("tap Fire");
				WaitForTheWin(h);
				h.Restart();
				Assert.True(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial());
			}
		}

		[Fact]
		public void TheSlowMotionMissionTeachesTheScopeAndSlowMotionAndKeepsItDone() {
			using (Harness h = MissionTests.Mission(3, x => Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial3(false))) {
				Assert.Equal(new[] { "Tap Zoom", "Tap ZoomIn or ZoomOut", "Tap Fire" }, Steps(h, "tap Begin", "tap Zoom", "tap ZoomIn"));
				// The first zombie falls; the view follows the second. Out of the scope, slow motion is taught; it
				// holds until the mission ends.
				Assert.Equal(new[] { "Tap Zoom", "Tap SlowMotion", "Tap SlowMotion before it gets away", "Tap Zoom", "Take it down" },
					Steps(h, "tap Fire", "tap Zoom", "wait 2", "tap SlowMotion", "tap Zoom"));
				Assert.Equal(0.1f, Time.timeScale);
				// The tutorial holds the aim on the head: the shot lands, however long the player waits.
				h.Run("wait 10", "tap Fire");
				WaitForTheWin(h);
				h.Restart();
				Assert.True(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3());
			}
		}

		[Fact]
		public void ASquadMemberTakesOverWithTheirGunHealthAndViewAndTheSquadTutorialIsKeptDone() {
			using (Harness h = MissionTests.Mission(4, x => {
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughSquadChangeTutorial(false);
				PreferenceManager.setSquad(1, true);
			})) {
				PlayerScript player = MissionTests.Game.hudScript.player;
				h.Run("tap Begin", "wait 1");
				Assert.Equal("Fire, Zoom, ZoomIn, ZoomOut, Pause, SlowMotion", MissionTests.Shown(h, "buttons"));
				// The third zombie, making for the exit, crosses the tripwire: the squad is shown, the second member hired.
				for (int i = 0; i < 30 && Tutorial(h) == null; i++) h.Run("wait 1");
				Assert.Equal("Tap a squad member", Tutorial(h));
				Assert.Equal("Fire, Zoom, Squad2", MissionTests.Shown(h, "buttons"));
				h.Run("tap Squad2", "tap Fire");
				// What the tutorial hid comes back.
				Assert.Equal("Fire, Zoom, ZoomIn, ZoomOut, Pause, SlowMotion, Squad2", MissionTests.Shown(h, "buttons"));
				Assert.Equal("Marksman", MissionTests.Gun.name);
				Assert.Equal(0, MissionTests.Gun.AmmoIn);
				Assert.Equal(new[] { 120f, 120f }, new[] { player.playerCurrentHealth, player.MaxHealth });
				Assert.InRange(Vector3.Distance(new Vector3(19, 5.65f, 36), MissionTests.Game.fpsController.FPSmain.transform.position), 0f, 0.01f);
				Assert.Null(Tutorial(h));
				// A gun saved for the member is still the one chosen after a restart.
				PreferenceManager.setGunForSquad(1, 3);
				h.Restart();
				Assert.True(Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial());
				Assert.Equal(3, SquadMembersStats.getInstance().getSelectedGun(SquadMembersStats.SquadMember.SHARPSHOOTER2));
			}
		}
	}
}
