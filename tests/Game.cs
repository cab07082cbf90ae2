// What every test shares: the example's scene table, a save folder of its own, frames to run.
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Game {
	[ModuleInitializer]
	internal static void Init () {
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
		Scenes.Register ();
	}

	// Saves the live values, which the scene's Start loads again, and runs the scene's first frame.
	public static void Start (string scene) {
		GameData.getInstance ().save ();
		Engine.Load (scene);
		Frames (1);
	}

	public static T Get<T> (Func<T, bool> where = null) => Engine.All<T> ().First (where ?? (t => true));

	// A touch at height y, for one frame.
	public static void Touch (TouchPhase phase, float y) {
		Input.touches = new[] { new UnityEngine.Touch { phase = phase, position = new Vector2 (0, y) } };
		Frames (1);
	}

	public static void Frames (int n) {
		for (; n > 0; n--)
			Engine.Frame ();
	}
}
