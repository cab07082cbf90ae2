// Stand-in for Unity: the frame loop and scene switching, with Application, Debug and Time. Not Unity.
// The host (the example) registers a builder for each scene, loads the first one and runs frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		// Scene name to the code that builds it; names match case-insensitively.
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		// The objects of the loaded scene, children included; prefabs are kept out.
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroying = new List<Object> ();
		internal static string loading;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static void Load (string name) {
			string key = Scenes.Keys.FirstOrDefault (k => k.Equals (name, StringComparison.OrdinalIgnoreCase));
			if (key == null) {
				Debug.LogError ("Level '" + name + "' couldn't be loaded: it is not in the scene table");
				return;
			}
			foreach (var o in objects.ToList ())
				Kill (o);
			destroying.Clear ();
			touching.Clear ();
			Application.loadedLevelName = key;
			Scenes [key] ();
		}

		// Takes an object and its children out of the scene, to serve as a prefab for Instantiate.
		public static GameObject Prefab (GameObject g) {
			foreach (var o in Tree (g))
				objects.Remove (o);
			return g;
		}

		public static IEnumerable<GameObject> Tree (GameObject g) => g.transform.children.SelectMany (c => Tree (c.gameObject)).Prepend (g);

		public static List<T> All<T> () => objects.ToList ().SelectMany (o => o.components.OfType<T> ()).ToList ();

		// A load asked for between frames is carried out before the next one, and one asked for
		// during a frame at its end.
		public static void Frame () {
			LoadPending ();
			for (bool again = true; again;) {
				again = false;
				foreach (var b in All<MonoBehaviour> ())
					if (b.enabled && !b.started) {
						b.started = again = true;
						Send (b, "Start");
					}
			}
			Physics ();
			foreach (var message in new[] { "Update", "LateUpdate" })
				foreach (var b in All<MonoBehaviour> ())
					if (b.enabled && b.started)
						Send (b, message);
			foreach (var c in All<Camera> ())
				if (c.enabled)
					foreach (var b in c.gameObject.components.OfType<MonoBehaviour> ())
						Send (b, "OnPreCull");
			foreach (var o in destroying.ToList ())
				Kill (o as GameObject ?? ((Component)o).gameObject);
			destroying.Clear ();
			Input.touches = new Touch [0];
			LoadPending ();
		}

		static void LoadPending () {
			string name = loading;
			loading = null;
			if (name != null)
				Load (name);
		}

		static void Kill (GameObject g) {
			foreach (var o in Tree (g)) {
				o.destroyed = true;
				objects.Remove (o);
				foreach (var c in o.components)
					c.destroyed = true;
			}
		}

		static void Physics () {
			foreach (var r in All<Rigidbody> ()) {
				r.velocity = r.velocity + r.force * (Time.deltaTime / r.mass);
				r.force = Vector3.zero;
				r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
			}
			var colliders = All<Collider> ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (Vector3.Distance (a.transform.position, b.transform.position) <= a.radius + b.radius
						&& now.Add ((a, b)) && !touching.Contains ((a, b)))
						Trigger (a, b, "OnTriggerEnter");
				}
			foreach (var (a, b) in touching)
				if (!now.Contains ((a, b)) && a && b)
					Trigger (a, b, "OnTriggerExit");
			touching = now;
		}

		static void Trigger (Collider a, Collider b, string message) {
			foreach (var m in a.gameObject.components.OfType<MonoBehaviour> ())
				Send (m, message, b);
			foreach (var m in b.gameObject.components.OfType<MonoBehaviour> ())
				Send (m, message, a);
		}

		// Calls the named method at any access level, if the script has one; what it throws is
		// logged, as Unity does, and the frame goes on. Returns whether there was such a method.
		public static bool Send (MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException.GetType ().Name + " in " + b.GetType ().Name + "." + message + ": " + e.InnerException.Message);
			}
			return m != null;
		}
	}

	public static class Application {
		// The host may set it before the game first saves.
		public static string persistentDataPath = Directory.GetCurrentDirectory ();
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel (string name) => Engine.loading = name;
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}

	public static class Time {
		public static float deltaTime => 1 / 60f;
	}

	public sealed class RequireComponent : Attribute {
		public RequireComponent (Type type) { }
	}
}
