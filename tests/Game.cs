// What every test shares: the example's scene table, a save folder of its own, frames to run.
using System.IO;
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

	public static void Frames (int n) {
		for (; n > 0; n--)
			Engine.Frame ();
	}
}
