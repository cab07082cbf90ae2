// The scenes of the game, built in code (engine scenes are not written), with their prefabs.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Each builder runs inside Engine.Load after the old scene's objects are gone; new GameObjects
	/// join the scene as they are made, and no script's Start runs before the next frame, so every
	/// field set here is in place by then.
	/// </summary>
	public static void Register () {
		Engine.Scenes ["Logo"] = () => Obj ("Logo").AddComponent<startlogo> ();
		Engine.Scenes ["City"] = City;
		// The foreach variable is fresh on each pass, so each lambda builds the scene of its own
		// name.
		foreach (string name in new[] { "Dungeon", "Forest", "DungeonBoss", "ForestBoss" })
			Engine.Scenes [name] = () => QuestScene (name);
		Engine.Scenes ["Arena"] = Arena;
	}

	static void City () {
		Settings ();
		Quests (true);
		var shop = Obj ("Shop").AddComponent<UpdateItems> ();
		// Gives each public instance field declared on UpdateItems itself a new Text child named
		// after the field; a field of another type would make SetValue throw.
		foreach (var f in typeof (UpdateItems).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			f.SetValue (shop, Add<Text> (f.Name, shop.gameObject));
		Obj ("Network").AddComponent<NetworkButton> ();
		Canvas ();
		GameObject ball = Obj ("Ball", null, 0, 0.5f);
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<Collider> ();
		ball.AddComponent<RollABall> ().speed = 300;
		GameObject camera = Obj ("Camera", null, 0, 2, -10);
		camera.AddComponent<Camera> ();
		camera.AddComponent<SmoothFollow2D> ().target = ball.transform;
		camera.AddComponent<CameraControler> ().alvo = ball.transform;
		var shadow = Obj ("Shadow").AddComponent<FollowTransform> ();
		shadow.targetTransform = ball.transform;
		shadow.faceForward = true;
		GameObject water = Obj ("Water");
		// The reflection camera sits 5 up and 5 back, turned 45 degrees about x, with the empty
		// Water object as ObliqueNear's plane.
		GameObject reflection = Obj ("Reflection", null, 0, 5, -5);
		reflection.transform.rotation = Quaternion.Euler (45, 0, 0);
		reflection.AddComponent<Camera> ();
		reflection.AddComponent<ObliqueNear> ().plane = water.transform;
	}

	static void QuestScene (string scene) {
		Settings ();
		Obj ("BattleManager").AddComponent<BattleManager> ();
		Obj ("NetworkBattleManager").AddComponent<NetworkBattleManager> ();
		Quests (false);
		var pause = Obj ("Pause").AddComponent<PauseMenu> ();
		string[] labels = { "Resume", "Quest", "GoToCity" };
		pause.Buttons = new Button [3];
		pause.Images = new Image [3];
		pause.Texts = new Text [3];
		// Index i ties a button, its image and its text, all on one object, to labels[i].
		for (int i = 0; i < 3; i++) {
			GameObject button = Obj (labels [i], pause.gameObject);
			pause.Buttons [i] = button.AddComponent<Button> ();
			pause.Images [i] = button.AddComponent<Image> ();
			pause.Texts [i] = button.AddComponent<Text> ();
			pause.Texts [i].text = labels [i];
		}
		pause.QuestText = Add<Text> ("QuestText", pause.gameObject);
		Canvas ();
		var players = Obj ("PlayerSpawner").AddComponent<playerspawner> ();
		// PlayerPrefab and Monster take their objects out of the scene, so those objects get no
		// frames and GameObject.Find misses them until Instantiate copies them in.
		players.player = PlayerPrefab ();
		// Three spawn points under the spawner, at local x 0, 2 and -2.
		players.spawner = new[] { Obj ("Spawn0", players.gameObject).transform, Obj ("Spawn1", players.gameObject, 2).transform, Obj ("Spawn2", players.gameObject, -2).transform };
		var enemies = Obj ("EnemySpawner", null, 0, 0, 8).AddComponent<enemyspawner> ();
		// Any other scene name gets the slime boss, which here means ForestBoss.
		enemies.enemy = new[] { scene == "Dungeon" ? Monster<golem> ("Golem") : scene == "Forest" ? Monster<Slime> ("Slime")
			: scene == "DungeonBoss" ? Monster<golemboss> ("GolemBoss") : Monster<Slimeboss> ("SlimeBoss") };
	}

	static void Arena () {
		Settings ();
		Obj ("Network").AddComponent<networktruefalse> ();
		// Both colliders have radius 1 and the players stand 1.5 apart on z, within 1 + 1, so as
		// placed they overlap and the first frame's physics sends both OnTriggerEnter.
		NetworkPlayer ("Player1", true, 0);
		NetworkPlayer ("Player2", false, 1.5f);
	}

	// Player2 is the other peer's player: the calls it sends reach it here.
	static void NetworkPlayer (string name, bool mine, float z) {
		GameObject g = Obj (name, null, 0, 0, z);
		g.tag = "Player";
		var player = g.AddComponent<playernetwork> ();
		g.AddComponent<NetworkView> ().isMine = mine;
		g.AddComponent<Collider> ().radius = 1;
		(player.thiscamera, player.mycanvas) = Fighter (player, g);
		player.dietext = Add<Text> ("DieText", g);
	}

	static void Canvas () {
		GameObject canvas = Obj ("Canvas");
		canvas.AddComponent<buttonscamera> ().canvas = canvas.AddComponent<Canvas> ();
	}

	static Transform PlayerPrefab () {
		GameObject g = Obj ("Player");
		g.tag = "Player";
		g.AddComponent<Collider> ().radius = 1;
		Fighter (g.AddComponent<Player> (), g);
		return Engine.Prefab (g).transform;
	}

	// The parts that Player and playernetwork alike use, under the same field names; gives back
	// the player's camera and HUD canvas.
	static (Camera, Canvas) Fighter (dynamic p, GameObject g) {
		// p is dynamic, so these fields are bound at run time: a script lacking one, or holding
		// one of another type, throws when the scene is built.
		p.player = Add<Animation> ("Model", g).gameObject;
		GameObject sword = Obj ("Sword", g, 0.5f, 1);
		sword.AddComponent<ParticleSystem> ();
		sword.AddComponent<swordcontrol> ();
		p.sword = sword;
		Canvas hud = Add<Canvas> ("HUD", g);
		p.HPbar = Add<Image> ("HPbar", hud.gameObject);
		// HPbarNet hangs on the fighter itself, 2.5 up, not under the HUD canvas like the other
		// bars.
		p.HPbarNet = Add<Image> ("HPbarNet", g, 0, 2.5f);
		p.MPbar = Add<Image> ("MPbar", hud.gameObject);
		p.XPbar = Add<Image> ("XPbar", hud.gameObject);
		p.potionimage = Add<Image> ("potionimage", hud.gameObject);
		p.XPvalue = Add<Text> ("XPvalue", hud.gameObject);
		p.leveltext = Add<Text> ("leveltext", hud.gameObject);
		return (Add<Camera> ("Camera", g, 0, 3, -6), hud);
	}

	static Transform Monster<T> (string name) where T : MonoBehaviour, new () {
		GameObject g = Obj (name);
		g.tag = "Enemy";
		dynamic monster = g.AddComponent<T> ();
		g.AddComponent<Collider> ().radius = 1;
		monster.enemy = Add<Animation> ("Model", g).gameObject;
		// hpbar points at its own object; Instantiate redirects fields that point inside the
		// prefab, so each copy gets its own bar.
		var look = Add<HPLook> ("HPBar", g, 0, 2.5f);
		look.hpbar = look.transform;
		monster.HPbar = look.gameObject.AddComponent<Image> ();
		return Engine.Prefab (g).transform;
	}

	// The boss button is only used in the City.
	static void Quests (bool city) {
		var quests = Obj ("Quests").AddComponent<QuestGenerator> ();
		quests.CongCanvas = Add<Canvas> ("CongCanvas", quests.gameObject);
		quests.CongTexts = new[] { Add<Text> ("CongXp", quests.CongCanvas.gameObject), Add<Text> ("CongGold", quests.CongCanvas.gameObject) };
		// In quest scenes the boss button fields stay null.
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

	static T Add<T> (string name, GameObject parent, float x = 0, float y = 0, float z = 0) where T : Component, new () =>
		Obj (name, parent, x, y, z).AddComponent<T> ();

	/// <summary>
	/// Coordinates are local to the parent, e.g. Obj("Sword", g, 0.5f, 1) sits at g's position plus
	/// g's rotation applied to (0.5, 1, 0); with no parent they are world coordinates.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var g = new GameObject (name);
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}
}
