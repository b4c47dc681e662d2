// Stand-in for the engine's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJNI): there is no device,
// so each call is logged as one line and returns its type's default.
using System;

namespace UnityEngine {
	public class AndroidJavaObject : IDisposable {
		protected readonly string className;
		protected AndroidJavaObject(string className) { this.className = className; }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
		public T GetStatic<T>(string fieldName) {
			Debug.Log("Android: " + className + "." + fieldName);
			return default(T);
		}
		public void CallStatic(string methodName, params object[] args) {
			Debug.Log("Android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public static class AndroidJNI {
		public static int AttachCurrentThread() {
			Debug.Log("Android: AttachCurrentThread");
			return 0;
		}
	}
}
