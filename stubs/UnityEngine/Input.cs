// Stand-in for the engine's Input: keys pressed by the start's `key` command, held for one frame.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { None, Space }

	public static class Input {
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		/// <summary>A key press: down in the next frame, up in the frame after.</summary>
		public static void Press(KeyCode key) { down.Add(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		internal static void EndFrame() { up.Clear(); up.UnionWith(down); down.Clear(); }
		internal static void Reset() { down.Clear(); up.Clear(); }
	}
}
