// Stand-in for the engine's runtime: the scene of live objects, the frame loop with the script life cycle,
// coroutines and invokes, scenes loaded by name through a registry of builders, and Time / Application / Debug / Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The engine's part that the start program drives: frames, scenes and the life cycle of scripts.</summary>
	public static class Engine {
		internal class Timer { public string method; public float due; }

		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static List<Component> deferred;
		static readonly List<KeyValuePair<string, AsyncOperation>> toLoad = new List<KeyValuePair<string, AsyncOperation>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>One builder per scene name: it creates the scene's objects.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>The fixed frame step in seconds.</summary>
		public const float Step = 1f / 30f;
		/// <summary>Exceptions thrown by scripts: logged as the engine does, and kept for whoever checks.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		internal static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }
		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		internal static void KeepOnLoad(GameObject go) { go.keepOnLoad = true; }

		/// <summary>Every live object, depth first from the roots.</summary>
		public static IEnumerable<GameObject> AllObjects() {
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject r in roots.ToArray()) Walk(r.transform, all);
			return all;
		}
		static void Walk(Transform t, List<GameObject> all) {
			if (t.gameObject.destroyed) return;
			all.Add(t.gameObject);
			foreach (Transform c in t.children.ToArray()) Walk(c, all);
		}
		internal static IEnumerable<Object> FindObjects(Type type) {
			if (type == typeof(GameObject)) return AllObjects().Where(g => g.activeInHierarchy).Cast<Object>();
			return AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.Live).Where(c => type.IsInstanceOfType(c)
				&& (!(c is Behaviour) || ((Behaviour)c).enabled)).Cast<Object>();
		}
		static IEnumerable<MonoBehaviour> Scripts() {
			return AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.Live.OfType<MonoBehaviour>()).ToArray();
		}

		// ---- messages ----
		static MethodInfo Method(Type type, string name, bool withArg) {
			string key = type.FullName + ":" + name + ":" + withArg;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && !x.IsGenericMethod && x.GetParameters().Length == (withArg ? 1 : 0)).FirstOrDefault();
			return methods[key] = m;
		}
		/// <summary>Calls a script's method by name, as the engine's messages do; exceptions are logged.</summary>
		public static object Call(MonoBehaviour target, string name, object arg = null) {
			MethodInfo m = (arg != null ? Method(target.GetType(), name, true) : null) ?? Method(target.GetType(), name, false)
				?? Method(target.GetType(), name, true);
			if (m == null) return null;
			return Invoke(target, m, arg);
		}
		static object Invoke(MonoBehaviour target, MethodInfo m, object arg) {
			try {
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? null : new object[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
				return m.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
				return null;
			}
		}
		internal static bool Send(MonoBehaviour target, string name, object arg, bool any) {
			MethodInfo m = (arg != null ? Method(target.GetType(), name, true) : null) ?? Method(target.GetType(), name, false)
				?? Method(target.GetType(), name, true);
			if (m == null) return false;
			object r = Invoke(target, m, arg);
			if (r is IEnumerator) StartCoroutine(target, (IEnumerator)r, name);
			return true;
		}
		internal static void Report(Exception e) {
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}
		static void Message(MonoBehaviour m, string name, object arg = null) {
			MethodInfo mi = Method(m.GetType(), name, arg != null) ?? (arg == null ? null : Method(m.GetType(), name, false));
			if (mi == null) return;
			object r = Invoke(m, mi, arg);
			if (r is IEnumerator) StartCoroutine(m, (IEnumerator)r, name);
		}

		// ---- life cycle ----
		internal static void ComponentAdded(Component c) {
			if (deferred != null) { deferred.Add(c); return; }
			Wake(c);
		}
		static void Wake(Component c) {
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null || c.destroyed || !c.gameObject.activeInHierarchy) return;
			if (!m.awoken) { m.awoken = true; Message(m, "Awake"); }
			if (m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Message(m, "OnEnable");
		}
		internal static void ActiveChanged(GameObject go, bool now) {
			if (deferred != null) return;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			CollectScripts(go.transform, scripts);
			foreach (MonoBehaviour m in scripts) {
				if (now) Wake(m);
				else {
					m.coroutines.Clear();
					if (m.enabled) Message(m, "OnDisable");
				}
			}
		}
		static void CollectScripts(Transform t, List<MonoBehaviour> scripts) {
			if (!t.gameObject.activeSelf) return;
			scripts.AddRange(t.gameObject.Live.OfType<MonoBehaviour>());
			foreach (Transform c in t.children.ToArray()) CollectScripts(c, scripts);
		}
		internal static void EnabledChanged(Behaviour b, bool now) {
			MonoBehaviour m = b as MonoBehaviour;
			if (m == null) return;
			if (now) Wake(m); else Message(m, "OnDisable");
		}

		// ---- destroy ----
		internal static void ScheduleDestroy(Object obj, float t) { toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		internal static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null) {
				List<MonoBehaviour> scripts = new List<MonoBehaviour>();
				CollectAll(go.transform, scripts);
				foreach (MonoBehaviour m in scripts) if (m.enabled && m.gameObject.activeInHierarchy) Message(m, "OnDisable");
				foreach (MonoBehaviour m in scripts) if (m.awoken) Message(m, "OnDestroy");
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform); else roots.Remove(go);
				MarkDestroyed(go.transform);
				return;
			}
			Component c = (Component)obj;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.enabled && mb.gameObject.activeInHierarchy) Message(mb, "OnDisable");
			if (mb != null && mb.awoken) Message(mb, "OnDestroy");
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}
		static void CollectAll(Transform t, List<MonoBehaviour> scripts) {
			scripts.AddRange(t.gameObject.Live.OfType<MonoBehaviour>());
			foreach (Transform c in t.children.ToArray()) CollectAll(c, scripts);
		}
		static void MarkDestroyed(Transform t) {
			t.gameObject.destroyed = true;
			foreach (Component c in t.gameObject.components) c.destroyed = true;
			foreach (Transform c in t.children) MarkDestroyed(c);
		}

		// ---- instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent) {
			Component comp = original as Component;
			GameObject source = comp != null ? comp.gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source.transform, map).gameObject;
			copy.name = source.name + "(Clone)";
			copy.keepOnLoad = false;
			foreach (object o in map.Values) Remap(o, map);
			if (parent != null) copy.transform.SetParent(parent, false); else AddRoot(copy);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (object o in map.Values) if (o is Component) ComponentAdded((Component)o);
			return comp != null ? (Object)map[comp] : copy;
		}
		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static Transform CopyTree(Transform t, Dictionary<object, object> map) {
			GameObject go = (GameObject)memberwiseClone.Invoke(t.gameObject, null);
			map[t.gameObject] = go;
			go.components = new List<Component>();
			foreach (Component c in t.gameObject.Live) {
				Component cc = (Component)memberwiseClone.Invoke(c, null);
				cc.gameObjectValue = go;
				cc.OnCloned();
				map[c] = cc;
				go.components.Add(cc);
			}
			Transform copy = go.transform;
			copy.children = new List<Transform>();
			copy.parentValue = null;
			foreach (Transform child in t.children) {
				Transform cc = CopyTree(child, map);
				cc.parentValue = copy;
				copy.children.Add(cc);
			}
			return copy;
		}
		static void Remap(object o, Dictionary<object, object> map) {
			if (o is GameObject) return;
			for (Type t = o.GetType(); t != typeof(Component) && t != null; t = t.BaseType) {
				if (t == typeof(Transform)) break;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (t.Namespace == "UnityEngine" && (t == typeof(MonoBehaviour) || t == typeof(Behaviour))) continue;
					object v = f.GetValue(o);
					if (v == null) continue;
					object r;
					if (map.TryGetValue(v, out r)) f.SetValue(o, r);
					else if (v is Array && !f.FieldType.GetElementType().IsPrimitive) {
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) { object e = a.GetValue(i); if (e != null && map.TryGetValue(e, out r)) a.SetValue(r, i); }
						f.SetValue(o, a);
					} else if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>)) {
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v) l.Add(e != null && map.TryGetValue(e, out r) ? r : e);
						f.SetValue(o, l);
					} else if ((v.GetType().Attributes & TypeAttributes.Serializable) != 0 && v.GetType().IsClass && !(v is Delegate) && v.GetType().Assembly != typeof(object).Assembly)
						f.SetValue(o, memberwiseClone.Invoke(v, null)); // a serialized plain object (EnemyDO): each copy has its own
				}
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name) {
			Coroutine c = new Coroutine { owner = owner, methodName = name };
			c.stack.Push(routine);
			owner.coroutines.Add(c);
			Advance(c);
			return c;
		}
		static void Advance(Coroutine c) {
			while (!c.done) {
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); } catch (Exception e) { Report(e); c.done = true; break; }
				if (!more) {
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null) y = new WaitForSeconds(w.seconds) { due = Time.time + w.seconds };
				c.waitingOn = y;
				break;
			}
			if (c.done) c.owner.coroutines.Remove(c);
		}
		static bool Ready(object y, string phase) {
			if (y is WaitForEndOfFrame) return phase == "end";
			if (y is WaitForFixedUpdate) return phase == "fixed";
			if (phase != "update") return false;
			if (y is WaitForSeconds) return Time.time >= ((WaitForSeconds)y).due;
			if (y is Coroutine) return ((Coroutine)y).done;
			if (y is AsyncOperation) return ((AsyncOperation)y).isDone;
			return true;
		}
		static void RunCoroutines(string phase) {
			foreach (MonoBehaviour m in Scripts())
				foreach (Coroutine c in m.coroutines.ToArray())
					if (c.done) m.coroutines.Remove(c);
					else if (m.gameObject.activeInHierarchy && Ready(c.waitingOn, phase)) Advance(c);
		}

		// ---- the frame ----
		/// <summary>Runs one frame of the fixed step: pending loads, Start, FixedUpdate, physics, Update, coroutines, invokes, LateUpdate, OnGUI, end of frame.</summary>
		public static void Frame() {
			Time.Advance(Step);
			// A load asked for between frames (a tap's) is done before the frame, as a load asked for in one.
			LoadPending();
			foreach (MonoBehaviour m in Scripts())
				if (!m.started && m.enabled && !m.destroyed) { m.started = true; Message(m, "Start"); }
			// FixedUpdate, physics and the fixed-phase coroutines run once in each frame while
			// time runs, not once per fixedDeltaTime of elapsed time. Unity runs them zero, one or
			// several times a frame to keep pace with fixedDeltaTime.
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				Physics.Simulate();
				RunCoroutines("fixed");
			}
			Each("Update");
			RunCoroutines("update");
			RunInvokes();
			Each("LateUpdate");
			Each("OnGUI");
			RunCoroutines("end");
			Input.EndFrame();
			foreach (KeyValuePair<Object, float> d in toDestroy.ToArray())
				if (d.Value <= Time.time) { toDestroy.Remove(d); DestroyNow(d.Key); }
			LoadPending();
		}
		static void Each(string message) {
			foreach (MonoBehaviour m in Scripts())
				if (m.started && m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Message(m, message);
		}
		static void RunInvokes() {
			foreach (MonoBehaviour m in Scripts())
				foreach (Timer t in m.invokes.ToArray())
					if (t.due <= Time.time && m.invokes.Remove(t)) Call(m, t.method);
		}
		/// <summary>Sends a message with one argument to every live script, as the engine does for OnApplicationPause.</summary>
		public static void Broadcast(string message, object arg) { foreach (MonoBehaviour m in Scripts()) Message(m, message, arg); }

		// ---- scenes ----
		public static string LoadedScene { get; private set; }
		/// <summary>An asynchronous load takes this long in real time, so its loading screen is seen.</summary>
		public const float AsyncLoadSeconds = 1f;
		/// <summary>A scene load happens at the end of the frame (after the delay for an asynchronous one); a later
		/// load replaces one still pending.</summary>
		internal static AsyncOperation RequestLoad(string name, bool additive, float delay = 0f) {
			AsyncOperation op = new AsyncOperation { additive = additive, readyAt = Time.unscaledTime + delay };
			if (!additive) toLoad.RemoveAll(l => !l.Value.additive);
			toLoad.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}
		static void LoadPending() {
			foreach (KeyValuePair<string, AsyncOperation> next in toLoad.ToArray())
				if (next.Value.readyAt <= Time.unscaledTime && toLoad.Remove(next)) {
					LoadNow(next.Key, next.Value.additive);
					next.Value.isDone = true;
				}
		}
		/// <summary>Loads a scene at once: drops what is not kept (unless additive), then builds and wakes the new objects.</summary>
		public static void LoadNow(string name, bool additive = false) {
			Action builder;
			if (!Scenes.TryGetValue(name, out builder)) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build.");
				return;
			}
			if (!additive) {
				foreach (GameObject r in roots.ToArray()) if (!r.keepOnLoad) DestroyNow(r);
				toDestroy.RemoveAll(d => d.Key.destroyed);
				LoadedScene = name;
			}
			deferred = new List<Component>();
			try { builder(); } finally {
				List<Component> wake = deferred;
				deferred = null;
				foreach (Component c in wake) Wake(c);
			}
		}

		/// <summary>Drops every object and pending work and sets time back to zero: a fresh run.</summary>
		public static void Reset() {
			foreach (GameObject r in roots.ToArray()) MarkDestroyed(r.transform);
			roots.Clear(); toDestroy.Clear(); toLoad.Clear(); Errors.Clear();
			deferred = null; LoadedScene = null;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Load();
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds, due;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction {
		internal bool additive;
		internal float readyAt;
		public bool isDone { get; internal set; }
		/// <summary>
		/// progress stays 0 until the load is done and then jumps to 1, whereas Unity's progress
		/// grows while the scene loads.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
	}

	public static class Time {
		static float scale = 1f;
		public static float time { get; private set; }
		/// <summary>
		/// deltaTime keeps the frame's value even inside FixedUpdate, whereas Unity returns
		/// fixedDeltaTime there.
		/// </summary>
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// fixedTime is the same as time in this stub, whereas in Unity it is the time of the
		/// latest fixed step and can lag behind time.
		/// </summary>
		public static float fixedTime { get { return time; } }
		public static float fixedDeltaTime { get; set; }
		public static float timeScale { get { return scale; } set { scale = Mathf.Max(0f, value); } }
		internal static void Advance(float step) {
			unscaledDeltaTime = step; unscaledTime += step;
			deltaTime = step * scale; time += deltaTime;
			// fixedDeltaTime is set back to 0.02 every frame, so a value a script sets lasts only
			// until the next frame and never changes how often FixedUpdate runs. In Unity a value
			// that is set stays and becomes the fixed step.
			fixedDeltaTime = 0.02f;
		}
		internal static void Reset() { scale = 1f; time = deltaTime = unscaledTime = unscaledDeltaTime = 0; }
	}

	public static class Application {
		public static string loadedLevelName { get { return Engine.LoadedScene; } }
		public static void LoadLevel(string name) { Engine.RequestLoad(name, false); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name, false, Engine.AsyncLoadSeconds); }
		public static void LoadLevelAdditive(string name) { Engine.RequestLoad(name, true); }
		/// <summary>
		/// This only logs the link, whereas Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		/// <summary>
		/// This only logs and the run goes on, whereas a Unity player shuts down (the Unity editor
		/// ignores the call).
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// The context object is dropped, whereas Unity uses it to point at the object in the
		/// editor.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		/// <summary>
		/// Errors go to standard output like any other log, with no error level, whereas Unity logs
		/// them as errors. Exceptions thrown by scripts go through Report instead, which writes to
		/// standard error.
		/// </summary>
		public static void LogError(object message) { Log(message); }
		/// <summary>Draws in the editor's scene view only: nothing here.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Resources {
		/// <summary>Nothing is loaded from disk, so nothing is unloaded: done at once.</summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	/// <summary>
	/// min and max are dropped here. In Unity they only shape the inspector's slider and do not
	/// clamp values set from code.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { internal Type type; public RequireComponent(Type type) { this.type = type; } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

// Imported by src/ for scene loading; the game loads scenes through Application (above).
// Imported by PrisonerBehaviour.cs, which uses nothing from it; a namespace reaches the game only through a type.
namespace UnityEngine.SceneManagement { internal static class SceneNamespace { } }
