// Replacement for the 2D Toolkit (tk2d) sprites and UI that src/ uses: tk2dSprite, tk2dUIItem,
// tk2dUIScrollableArea and tk2dCamera. The art is not here: a sprite keeps its colour and which sprite it shows.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A sprite from a sprite collection: its tint and the id of the sprite it shows.</summary>
public class tk2dSprite : MonoBehaviour {
	public Color color = Color.white;
	public int spriteId;
	/// <summary>The sprite collection's names, in id order; a name it lacks is added as a blank sprite.</summary>
	public List<string> spriteNames = new List<string>();

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
	public void SetSprite(string spriteName) {
		int id = spriteNames.IndexOf(spriteName);
		if (id < 0) { id = spriteNames.Count; spriteNames.Add(spriteName); }
		spriteId = id;
	}
}

/// <summary>A clickable UI item: a click sends its message to its target.</summary>
public class tk2dUIItem : MonoBehaviour {
	public GameObject sendMessageTarget;
	public string SendMessageOnClickMethodName = "";

	/// <summary>A touch on the item, as the start's `tap NAME` gives: false when the item takes no input
	/// (inactive, disabled, or its collider turned off).</summary>
	public bool Click() {
		Collider collider = GetComponent<Collider>();
		if (!isActiveAndEnabled || (collider != null && !collider.enabled)) return false;
		if (sendMessageTarget != null && SendMessageOnClickMethodName != "")
			sendMessageTarget.SendMessage(SendMessageOnClickMethodName, SendMessageOptions.DontRequireReceiver);
		return true;
	}
}

/// <summary>A horizontally scrolled area: Value (0 to 1) slides its content across the part of its length
/// that does not fit in view.</summary>
public class tk2dUIScrollableArea : MonoBehaviour {
	public GameObject contentContainer;
	public float ContentLength;
	public float VisibleAreaLength;
	float value;

	public float Value {
		get { return value; }
		set {
			this.value = Mathf.Clamp01(value);
			Vector3 p = contentContainer.transform.localPosition;
			contentContainer.transform.localPosition = new Vector3(-this.value * Mathf.Max(0f, ContentLength - VisibleAreaLength), p.y, p.z);
		}
	}
}

/// <summary>The 2D camera setup beside a Camera; src/ only holds a reference to one.</summary>
public class tk2dCamera : MonoBehaviour { }
