using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Common monster; each kill counts toward the kill quest.
/// </summary>
public class Slime : MonoBehaviour {
	public float HP = 0.0001f + 100;
	public float StartHP = 0.0001f;
	public GameObject enemy;
	public Transform player;
	public Image HPbar;

	public int animations;

	public int time;
	public int time1;
	public int timerotate;
	public int timewalk;

	public bool ataque;
	public bool collide;

	void Start ()
	{
		// Player is looked up once here, unlike the bosses, so a replaced player object is not
		// followed.
		player = GameObject.FindGameObjectWithTag ("Player").transform;
		// Level 1 gives 100*1/2 = 50 HP; integer division, so odd levels round down.
		HP = 100*playersettings.level/2; //health regeneration value obtained from the level
		StartHP = HP;
	}

	void Update ()
	{
		//death condition
		if (HP <= 0) {
			// Level 1 gives 5*1/2 = 2 xp after integer division.
			playersettings.xp += 5*playersettings.level/2;
			// Counted even when no kill quest is active; the quest check also requires missiontype
			// 1.
			QuestGenerator.defeatednumber++;
			Destroy (gameObject);//death
		}
		//monster HP bar
		HPbar.fillAmount = HP / StartHP;

		//taking damage and calculating leveles (user leveles and items leveles)
		if (collide == true && BattleManager.playerattak == true) {
			BattleManager.playerattak = false;
			// Integer math: swordlevel 1 with roll 1 gives 1/2 = 0 damage.
			HP -= Random.Range (1, 10) * playersettings.swordlevel/2;
			if (Player.skillnumber == 1)
				HP -= Random.Range (5, 15) * playersettings.skillslevel * playersettings.swordlevel/2;
			if (Player.skillnumber == 2)
				HP -= Random.Range (10, 20) * playersettings.skillslevel * playersettings.swordlevel/2;
			if (Player.skillnumber == 3)
				HP -= Random.Range (15, 25) * playersettings.skillslevel * playersettings.swordlevel/2;
		}
		//follow and walk if in range
		if (collide == false && Vector3.Distance (player.position, transform.position) < 5) {
			transform.LookAt (player);
			transform.Translate (0, 0, 0.05f);
			animations = 2;
		}
		//de dedespawnat daca nu vede
		if (Vector3.Distance (player.position, transform.position) > 40)
			Destroy (gameObject);
		if (collide == false && Vector3.Distance (player.position, transform.position) > 5) {
			timerotate++;
			timewalk++;
			// Every 60 frames the quaternion's raw y component is nudged, not a yaw angle.
			if (timerotate >= 60) {
				Quaternion rotation = transform.rotation;
				rotation.y = transform.rotation.y + Random.Range (-5, 5);
				transform.rotation = rotation;
				timerotate = 0;
			}

			// Moves only from frame 20 to 199 of each 200-frame cycle.
			if (timewalk >= 20) {
				transform.Translate (0, 0, 0.05f);
				if (timewalk >= 200)
					timewalk = 0;
			}
			if (ataque == false) {
				animations = 2;
			}
		}

		//delayed attack animation
		if (ataque == true) {
			time++;
			// The player is hit 63 frames after the attack clip starts.
			if (time >= 63) {
				animations = 1;
				time = 0;
				ataque = false;
				BattleManager.enemyattak = true;
			}
		}

		//attack time counter
		if (collide == true && ataque == false) {
			time1++;
			// While touching the player, a new attack begins every 40 frames.
			if (time1 >= 40) {
				animations = 3;
				time1 = 0;
			}
		}

		//3 animations
		if (animations == 1) {
			enemy.GetComponent<Animation> ().Play ("slimeparado");
		}

		if (animations == 2) {
			enemy.GetComponent<Animation> ().Play ("slimeandando");
		}

		if (animations == 3) {
			enemy.GetComponent<Animation> ().Play ("slimeataque");
			ataque = true;
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("Player")) {
			collide = true; //if not collide, start moving automatically, if collide stop moving
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.CompareTag ("Player")) {
			animations = 1;
			collide = false; //if not collide, start moving automatically, if collide stop moving
		}
	}
}
