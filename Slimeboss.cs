using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slime variant of the boss; reuses the slime clips and sets the boss quest flag on death.
/// </summary>
public class Slimeboss : MonoBehaviour {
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
		// Boss HP, as the golem boss has: level 1 gives 200.
		HP = 100*playersettings.level*2; //health regeneration
		StartHP = HP;
	}

	void Update ()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;



		//death condition
		if (HP <= 0) {
			// Same reward as the golem: 20 xp per player level, set once before destroy.
			playersettings.xp += 20 * playersettings.level;
			QuestGenerator.bossdefeated = true;
			Destroy (gameObject);
		}
		//monster HP bar
		HPbar.fillAmount = HP / StartHP;

		//taking damage and calculating leveles (user leveles and items leveles)
		if (collide == true && BattleManager.playerattak == true) {
			BattleManager.playerattak = false;
			// Damage is divided by 3, and integer math rounds low sword levels down to 0.
			HP -= Random.Range (1, 10) * playersettings.swordlevel/3;
			if (Player.skillnumber == 1)
				HP -= Random.Range (5, 15) * playersettings.skillslevel * playersettings.swordlevel/3;
			if (Player.skillnumber == 2)
				HP -= Random.Range (10, 20) * playersettings.skillslevel * playersettings.swordlevel/3;
			if (Player.skillnumber == 3)
				HP -= Random.Range (15, 25) * playersettings.skillslevel * playersettings.swordlevel/3;
		}
		//follow and walk if in range
		if (collide == false && Vector3.Distance (player.position, transform.position) < 7) {
			transform.LookAt (player);
			transform.Translate (0, 0, 0.05f);
			animations = 2;
		}
		if (collide == false && Vector3.Distance (player.position, transform.position) > 7) {
			timerotate++;
			timewalk++;
			// Random tilt of the raw quaternion y every 60 frames while idle.
			if (timerotate >= 60) {
				Quaternion rotation = transform.rotation;
				rotation.y = transform.rotation.y + Random.Range (-5, 5);
				transform.rotation = rotation;
				timerotate = 0;
			}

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
			// enemyattak is raised 63 frames into the attack, matching the swing.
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
			// Attacks every 40 frames while the player stays in the trigger.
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
