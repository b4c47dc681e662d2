using System;
using System.Reflection;
using UnityEngine;

namespace Start {
	/// <summary>Helpers for the scene builders: objects, components and the references a scene file would hold.</summary>
	public static class SceneKit {
		/// <summary>A new object named name, under parent (if any), at a local position.</summary>
		public static GameObject Object(string name, Transform parent = null, Vector3 position = default(Vector3)) {
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = position;
			return go;
		}

		/// <summary>A new object named name with a component of type T.</summary>
		public static T Add<T>(string name, Transform parent = null, Vector3 position = default(Vector3)) where T : Component {
			return Object(name, parent, position).AddComponent<T>();
		}

		/// <summary>A button: a 2D Toolkit UI item that sends method to target when tapped.</summary>
		public static tk2dUIItem Button(string name, Transform parent, GameObject target, string method) {
			tk2dUIItem item = Add<tk2dUIItem>(name, parent);
			item.sendMessageTarget = target;
			item.SendMessageOnClickMethodName = method;
			return item;
		}

		/// <summary>
		/// Gives every unset public field of an engine-object type (GameObject or a component) a fresh object of
		/// that type, named after the field, under the component's own object.
		/// </summary>
		public static T Fill<T>(T component) where T : Component {
			foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (f.DeclaringType.Namespace == "UnityEngine" || f.IsInitOnly) continue;
				object value = f.GetValue(component);
				if (value is UnityEngine.Object && (UnityEngine.Object)value) continue;
				Type type = f.FieldType;
				if (type == typeof(GameObject)) f.SetValue(component, Object(f.Name, component.transform));
				else if (type == typeof(Transform)) f.SetValue(component, Object(f.Name, component.transform).transform);
				else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) f.SetValue(component, Object(f.Name, component.transform).AddComponent(type));
			}
			return component;
		}

		/// <summary>A panel that slides between its shown place (position 0) and a place off the screen (position 1).</summary>
		public static AnimateTweenUsingPositionArray Panel(AnimateTweenUsingPositionArray panel, bool shown) {
			Vector3 at = panel.transform.localPosition;
			panel.Positions = new[] { at, at + new Vector3(0, Session.OffScreen * 2, 0) };
			panel.transform.localPosition = panel.Positions[shown ? 0 : 1];
			return panel;
		}
	}
}
