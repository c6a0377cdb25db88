// Stand-in for the Unity engine: scenes, frames, messages, coroutines and triggers, driven by the start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>The host's side: the start registers the scenes, loads one and runs frames.</summary>
	public static class Engine {
		public static List<(string name, Action build)> scenes = new List<(string, Action)>();
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static int loaded, pending = -1;
		static List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static float owed;

		public static void Load(int index) {
			objects.Clear();
			routines.Clear();
			touching.Clear();
			owed = 0;
			loaded = index;
			pending = -1;
			scenes[index].build();
			Send("Awake");
		}

		public static void Frame() {
			foreach (MonoBehaviour s in Scripts(objects).Where(s => !s.started)) {
				s.started = true;
				Call(s, "Start");
			}
			float frame = Time.captureFramerate > 0 ? 1f / Time.captureFramerate : Time.fixedDeltaTime;
			// Physics steps run as often as this frame's game time owes them, every 0.02 s at any frame rate.
			for (owed += frame * Time.timeScale; owed > 0; owed -= Time.fixedDeltaTime) {
				Time.deltaTime = Time.fixedDeltaTime;
				Send("FixedUpdate");
				Physics();
			}
			Time.deltaTime = frame * Time.timeScale;
			Send("Update");
			foreach (var r in routines.Where(r => r.at <= Time.time).ToList()) {
				routines.Remove(r);
				Run(r.routine);
			}
			GUI.drawn.Clear();
			Send("OnGUI");
			Time.time += frame * Time.timeScale;
			Input.EndFrame();
			if (pending >= 0)
				Load(pending);
		}

		/// <summary>Runs a coroutine to its next yield and keeps it until its wait is over.</summary>
		internal static void Run(IEnumerator routine) {
			try {
				if (routine.MoveNext())
					routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			} catch (Exception e) {
				Debug.Log(e);
			}
		}

		static List<MonoBehaviour> Scripts(IEnumerable<GameObject> of) => of.SelectMany(o => o.parts.OfType<MonoBehaviour>()).ToList();

		static void Send(string message) {
			foreach (MonoBehaviour s in Scripts(objects))
				Call(s, message);
		}

		static void Call(MonoBehaviour script, string message, params object[] args) {
			MethodInfo m = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke(script, args);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}

		/// <summary>Moves the bodies, then tells both objects of each pair that has just begun to overlap.</summary>
		static void Physics() {
			foreach (GameObject o in objects)
				o.rigidbody?.Step(Time.fixedDeltaTime);
			var now = new HashSet<(Collider, Collider)>();
			List<Collider> on = objects.Select(o => o.collider).Where(c => c != null && c.enabled).ToList();
			for (int i = 0; i < on.Count; i++)
				for (int j = i + 1; j < on.Count; j++) {
					Collider a = on[i], b = on[j];
					if ((a.rigidbody == null && b.rigidbody == null) || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					foreach (MonoBehaviour s in Scripts(new[] { a.gameObject, b.gameObject }))
						Call(s, "OnTriggerEnter", s.gameObject == a.gameObject ? b : a);
				}
			touching = now;
		}
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
		public static int captureFramerate;
	}

	public static class Application {
		public static int loadedLevel => Engine.loaded;
		public static string loadedLevelName => Engine.scenes[Engine.loaded].name;
		public static int levelCount => Engine.scenes.Count;

		public static void LoadLevel(int index) {
			if (index >= 0 && index < levelCount)
				Engine.pending = index;
			else
				Debug.Log("LoadLevel: no scene " + index);
		}

		public static void Quit() => Engine.quit = true;
	}

	public static class Debug {
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Resources {
		/// <summary>No art ships: a material is blank but for its name.</summary>
		public static object Load(string path, Type type) => type == typeof(Material) ? new Material(path) : null;
	}
}
