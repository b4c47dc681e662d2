using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Start {
	/// <summary>
	/// One run of the game: loads "Menu" (or the scene named), then takes the typed commands, as a player's touches would come.
	/// Frames run only on commands: one after tap, drag and key; as many as `wait SECONDS` names.
	/// </summary>
	public class Session {
		public bool Quit { get; private set; }

		public Session(string scene = "Menu") {
			Engine.Reset();
			Scenes.Register();
			Engine.LoadNow(scene);
			Frames(1);
		}

		public static void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(); }
		public static void Wait(float seconds) { Frames(Mathf.CeilToInt(seconds / Engine.Step)); }

		/// <summary>Runs one command line; returns what the command itself prints (the game logs on its own).</summary>
		public string Run(string line) {
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return "";
			string arg = string.Join(" ", words.Skip(1));
			switch (words[0]) {
			case "tap":
				if (!Tap(arg)) return "nothing to tap named " + arg;
				Frames(1);
				return "";
			case "drag":
				float dx, dy;
				if (words.Length != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
					|| !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dy)) return "drag takes DX DY";
				foreach (DragRecognizer drag in Active().SelectMany(g => g.GetComponents<DragRecognizer>()).ToArray()) drag.Drag(new Vector2(dx, dy));
				Frames(1);
				return "";
			case "key":
				KeyCode key;
				if (!Enum.TryParse(arg, true, out key)) return "no key " + arg;
				Input.Press(key);
				Frames(1);
				return "";
			case "wait":
				float seconds;
				if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) return "wait takes seconds";
				Wait(seconds);
				return "";
			case "screen":
				return Screen();
			case "pause":
			case "resume":
				Engine.Broadcast("OnApplicationPause", words[0] == "pause");
				Frames(1);
				return "";
			case "quit":
				Quit = true;
				return "";
			default:
				return "commands: tap NAME, drag DX DY, key KEY, wait SECONDS, screen, pause, resume, quit";
			}
		}

		static IEnumerable<GameObject> Active() { return Engine.AllObjects().Where(g => g.activeInHierarchy); }

		/// <summary>Panels slide off the screen to hide: what lies this far from the origin is out of view.</summary>
		public const float OffScreen = 5000f;
		static IEnumerable<GameObject> Visible() {
			return Active().Where(g => Mathf.Abs(g.transform.position.x) < OffScreen && Mathf.Abs(g.transform.position.y) < OffScreen).ToArray();
		}
		/// <summary>A UI button takes a tap while it is on and its own Image, what a tap hits, is not switched off.</summary>
		static bool Hit(Button button) {
			Image image = button == null ? null : button.GetComponent<Image>();
			return button != null && button.enabled && button.interactable && (image == null || image.enabled);
		}
		static bool IsButton(GameObject go) {
			tk2dUIItem item = go.GetComponent<tk2dUIItem>();
			return Hit(go.GetComponent<Button>()) || (item != null && item.enabled);
		}

		/// <summary>Clicks the visible button or 2D Toolkit UI item named name: its onClick or its message runs.</summary>
		public static bool Tap(string name) {
			foreach (GameObject go in Visible().Where(g => g.name == name && IsButton(g))) {
				Button button = go.GetComponent<Button>();
				if (Hit(button)) { button.onClick.Invoke(); return true; }
				if (go.GetComponent<tk2dUIItem>().Click()) return true;
			}
			return false;
		}

		/// <summary>What the player would see: the scene, the visible buttons, every visible text and each image fill below 1.</summary>
		public static string Screen() {
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("scene: " + Engine.LoadedScene);
			sb.AppendLine("buttons: " + string.Join(", ", Visible().Where(IsButton).Select(g => g.name)));
			foreach (GameObject go in Visible()) {
				Text text = go.GetComponent<Text>();
				if (text != null && text.enabled && text.text.Length > 0) sb.AppendLine(go.name + ": " + text.text);
				TextMesh mesh = go.GetComponent<TextMesh>();
				if (mesh != null && mesh.text.Length > 0) sb.AppendLine(go.name + ": " + mesh.text);
				Image image = go.GetComponent<Image>();
				if (image != null && image.enabled && image.fillAmount < 1) sb.AppendLine(go.name + ": " + Mathf.Round(Mathf.Clamp01(image.fillAmount) * 100) + "%");
			}
			return sb.ToString().TrimEnd();
		}
	}
}
