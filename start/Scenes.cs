using UnityEngine;

namespace Start {
	/// <summary>
	/// The scenes the game loads by name, one builder each: it creates the objects, adds the game's components and
	/// sets the references a scene file would hold. No scene file is written; art is left blank.
	/// </summary>
	public static class Scenes {
		public static void Register() {
			Engine.Scenes["Menu"] = Menu;
		}

		static void Menu() {
			new GameObject("Main Camera") { tag = "MainCamera" };
		}
	}
}
