/*
 * Runs a boss enemy frame by frame. It scales its health from the player's level, takes damage
 * when the player attacks while inside its trigger, chases or wanders depending on distance, and
 * plays a timed attack. It talks to other code through static flags: it consumes
 * BattleManager.playerattak, raises BattleManager.enemyattak when an attack lands, and sets
 * QuestGenerator.bossdefeated on death. Trigger enter and exit toggle collide, which switches it
 * between moving and attacking.
 */
using UnityEngine;
using UnityEngine.UI;

public class golemboss : MonoBehaviour {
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
		BattleManager.boss = true;
		// Level 1 gives 200 and level 3 gives 600.
		HP = 100*playersettings.level*2; //health regeneration
		StartHP = HP;
	}

	void Update ()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;



		//death condition
		if (HP <= 0) {
			playersettings.xp += 20 * playersettings.level;
			QuestGenerator.bossdefeated = true;
			// Destroy takes effect after this frame, so the rest of Update still runs once.
			Destroy (gameObject);
		}
		//monster HP bar
		HPbar.fillAmount = HP / StartHP;

		//taking damage and calculating leveles (user leveles and items leveles)
		if (collide == true && BattleManager.playerattak == true) {
			// The flag is cleared first so that one player attack is counted only once, by
			// whichever enemy in contact reads it first.
			BattleManager.playerattak = false;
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
			if (timerotate >= 60) {
				Quaternion rotation = transform.rotation;
				rotation.y = transform.rotation.y + Random.Range (-5, 5);
				transform.rotation = rotation;
				timerotate = 0;
			}

			// Steps forward while timewalk is between 20 and 200, then restarts, which gives a
			// pause of 19 frames in each cycle.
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
			// Damage reaches the player 63 frames after the attack animation starts, which itself
			// begins after 40 frames of contact.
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
			if (time1 >= 40) {
				animations = 3;
				time1 = 0;
			}
		}

		//3 animations
		if (animations == 1) {
			enemy.GetComponent<Animation> ().Play ("golemparado");
		}

		if (animations == 2) {
			enemy.GetComponent<Animation> ().Play ("golemandando");
		}

		if (animations == 3) {
			enemy.GetComponent<Animation> ().Play ("golematak");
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
