// The scenes of the game, built in code (engine scenes are not written), with their prefabs.
using UnityEngine;

public static class Scenes {
	public static void Register () {
		Engine.Scenes ["Logo"] = () => Obj ("Logo").AddComponent<startlogo> ();
		Engine.Scenes ["City"] = City;
		foreach (string name in new[] { "Dungeon", "Forest", "DungeonBoss", "ForestBoss" })
			Engine.Scenes [name] = () => { };
		Engine.Scenes ["Arena"] = () => { };
	}

	static void City () {
		Settings ();
	}

	static void Settings () {
		GameObject settings = Obj ("Settings");
		settings.AddComponent<playersettings> ();
		settings.AddComponent<NetworkView> ().isMine = true;
	}

	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var g = new GameObject (name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}
}
