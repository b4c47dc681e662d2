// Stand-in for the engine's UI (UnityEngine.UI, UnityEngine.Events) and TextMesh: data holders; a Button's onClick
// is what the start's `tap NAME` clicks, and `screen` shows the visible texts.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine {
	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Rect rect { get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); } }
	}
}

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color = Color.white;
	}

	public class Text : Graphic {
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic {
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Button : MonoBehaviour {
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		public bool interactable = true;
		/// <summary>Listeners added by scripts are not copied to a copy of the button.</summary>
		internal override void OnCloned() { base.OnCloned(); onClick = new ButtonClickedEvent(); }
	}
}

namespace UnityEngine {
	public class Sprite : Object { }
}
