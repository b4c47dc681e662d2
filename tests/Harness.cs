using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
	/// <summary>
	/// A fresh run of the program for each test: its own PlayerPrefs file, the game's static state as at launch,
	/// and the start's session (Menu loaded). Log lines are captured so a test can read what the game printed.
	/// </summary>
	public class Harness : IDisposable {
		public readonly Start.Session Session;
		readonly StringWriter log = new StringWriter();
		readonly TextWriter console = Console.Out;
		readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

		public Harness() : this(null) { }
		public Harness(Action<Harness> beforeLaunch, string scene = "Menu") {
			Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
			ResetStatics();
			Console.SetOut(log);
			if (beforeLaunch != null) beforeLaunch(this);
			Session = new Start.Session(scene);
		}

		/// <summary>Everything logged since the launch.</summary>
		public string Log { get { return log.ToString(); } }
		public string Run(params string[] lines) { return string.Join("\n", lines.Select(l => Session.Run(l))); }
		public string Screen() { return Session.Run("screen"); }

		/// <summary>Quits and launches again on the same saved PlayerPrefs: a restart of the program.</summary>
		public Start.Session Restart() {
			ResetStatics();
			return new Start.Session();
		}

		/// <summary>The statics of the game and of the stand-ins as a fresh process has them: zeroed, then their
		/// initialisers run again (through a call of their own, as the runtime runs one only once). The objects of the
		/// run before are dropped first, while the engine still holds them.</summary>
		static void ResetStatics() {
			Engine.Reset();
			foreach (Type t in typeof(SingeltonBase<>).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes())) {
				if (t.IsGenericTypeDefinition) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				if (t.TypeInitializer == null) continue;
				DynamicMethod init = new DynamicMethod("init", null, Type.EmptyTypes, typeof(Harness).Module, true);
				ILGenerator il = init.GetILGenerator();
				il.Emit(OpCodes.Call, t.TypeInitializer);
				il.Emit(OpCodes.Ret);
				init.Invoke(null, null);
			}
			Engine.Reset();
		}

		public void Dispose() {
			Console.SetOut(console);
			Assert.Empty(Engine.Errors);
			File.Delete(prefs);
		}
	}
}
