// The start: the game's scenes on the Unity stand-in, from Logo on, driven by commands on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

// Scenes must be registered before the first Load, which looks the name up in Engine.Scenes; an
// unknown name only logs an error and leaves the scene empty.
Scenes.Register ();
Engine.Load ("Logo");
// Each input line is one command; time moves on only through the frames command, so input set by
// other commands waits for it.
for (string line; (line = Console.ReadLine ()) != null;)
	Commands.Run (line);

public static class Commands {
	public static void Run (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			// The when guards check the argument count, so a known command with wrong arguments
			// reaches default and is reported like an unknown one.
			switch (w.Length == 0 ? "" : w [0]) {
			case "":
				break;
			case "frames" when w.Length == 2:
				// A count that is not an integer throws and is reported below; zero or a negative
				// count runs no frame.
				for (int n = int.Parse (w [1]); n > 0; n--)
					Engine.Frame ();
				break;
			case "axis" when w.Length == 3 && (w [1] == "Horizontal" || w [1] == "Vertical"):
				CrossPlatformInputManager.SetAxis (w [1], Number (w [2]));
				break;
			case "touch" when w.Length == 4 && Enum.GetNames<TouchPhase> ().Contains (w [1]):
				// Replaces any earlier touch with this one; Engine.Frame empties Input.touches
				// after each frame, so only the next frame sees it, e.g. touch Began 100 200.
				Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase> (w [1]), position = new Vector2 (Number (w [2]), Number (w [3])) } };
				break;
			case "tilt" when w.Length == 4:
				Input.acceleration = new Vector3 (Number (w [1]), Number (w [2]), Number (w [3]));
				break;
			case "click" when w.Length == 2 && w [1].Split ('.').Length == 2:
				string[] target = w [1].Split ('.');
				var script = Engine.All<MonoBehaviour> ().FirstOrDefault (b => b.GetType ().Name == target [0])
					?? throw new ArgumentException ("no " + target [0] + " in the scene");
				// Send logs what the method itself throws instead of passing it on, so only a
				// missing method becomes an error here.
				if (!Engine.Send (script, target [1]))
					throw new ArgumentException (target [0] + " has no method " + target [1]);
				break;
			case "rpc" when w.Length >= 3:
				(Find (w [1]).GetComponent<NetworkView> () ?? throw new ArgumentException (w [1] + " has no NetworkView")).Receive (w [2], w [3..]);
				break;
			case "show" when w.Length == 1:
				Console.WriteLine ("Scene " + Application.loadedLevelName);
				// A text counts only if it is enabled and no canvas on its own object or above it
				// is disabled.
				foreach (var t in Engine.All<Text> ().Where (t => t.enabled && Shown (t.transform)))
					Console.WriteLine ("  " + t.gameObject.name + ": " + t.text);
				break;
			case "show" when w.Length == 2:
				GameObject g = Find (w [1]);
				foreach (var c in g.GetComponents<Component> ()) {
					Console.WriteLine (c.GetType ().Name);
					// Members declared on Component and Object are left out; those from Behaviour
					// down, such as enabled, are still listed.
					foreach (var m in c.GetType ().GetMembers (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
						.Where (m => m.DeclaringType != typeof (Component) && m.DeclaringType != typeof (UnityEngine.Object)))
						if (m is FieldInfo f)
							Console.WriteLine ("  " + f.Name + " = " + Format (f.GetValue (c)));
						else if (m is PropertyInfo p && p.GetIndexParameters ().Length == 0)
							Console.WriteLine ("  " + p.Name + " = " + Format (p.GetValue (c)));
				}
				foreach (var a in Engine.Tree (g).Skip (1).SelectMany (o => o.GetComponents<Animation> ()))
					Console.WriteLine ("Animation of " + a.gameObject.name + " plays " + a.playing);
				break;
			default:
				throw new ArgumentException ("unknown command or wrong arguments: " + line);
			}
		} catch (Exception e) {
			// Reflection wraps what a getter or invoked method throws, so the inner message is the
			// useful one.
			Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
		}
	}

	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	static GameObject Find (string name) => GameObject.Find (name) ?? throw new ArgumentException ("no object " + name + " in the scene");

	// A text under a disabled canvas is not drawn.
	static bool Shown (Transform t) => t == null || (!(t.GetComponent<Canvas> () is Canvas c) || c.enabled) && Shown (t.parent);

	/// <summary>
	/// Destroyed Unity objects print as null through their bool conversion; arrays recurse, e.g.
	/// two Texts print as [CongXp, CongGold].
	/// </summary>
	static string Format (object v) => v switch {
		null => "null",
		UnityEngine.Object o => o ? o.name : "null",
		Array a => "[" + string.Join (", ", a.Cast<object> ().Select (Format)) + "]",
		_ => Convert.ToString (v, CultureInfo.InvariantCulture),
	};
}
