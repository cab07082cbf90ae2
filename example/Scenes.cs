// The scenes of the game, built in code (engine scenes are not written), with their prefabs.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static void Register () {
		Engine.Scenes ["Logo"] = () => Obj ("Logo").AddComponent<startlogo> ();
		Engine.Scenes ["City"] = City;
		foreach (string name in new[] { "Dungeon", "Forest", "DungeonBoss", "ForestBoss" })
			Engine.Scenes [name] = () => QuestScene ();
		Engine.Scenes ["Arena"] = () => { };
	}

	static void City () {
		Settings ();
		Quests (true);
		var shop = Obj ("Shop").AddComponent<UpdateItems> ();
		foreach (var f in typeof (UpdateItems).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			f.SetValue (shop, Add<Text> (f.Name, shop.gameObject));
		Obj ("Network").AddComponent<NetworkButton> ();
	}

	static void QuestScene () {
		Settings ();
		Quests (false);
	}

	// The boss button is only used in the City.
	static void Quests (bool city) {
		var quests = Obj ("Quests").AddComponent<QuestGenerator> ();
		quests.CongCanvas = Add<Canvas> ("CongCanvas", quests.gameObject);
		quests.CongTexts = new[] { Add<Text> ("CongXp", quests.CongCanvas.gameObject), Add<Text> ("CongGold", quests.CongCanvas.gameObject) };
		if (city) {
			GameObject button = Obj ("BossButton", quests.gameObject);
			quests.bossbuton = button.AddComponent<Button> ();
			quests.bossbutonimg = button.AddComponent<Image> ();
			quests.bossbutontext = button.AddComponent<Text> ();
			quests.bossbutontext.text = "Boss";
		}
	}

	static void Settings () {
		GameObject settings = Obj ("Settings");
		settings.AddComponent<playersettings> ();
		settings.AddComponent<NetworkView> ().isMine = true;
	}

	static T Add<T> (string name, GameObject parent) where T : Component, new () => Obj (name, parent).AddComponent<T> ();

	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var g = new GameObject (name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}
}
