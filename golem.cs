/*
 * Drives one golem enemy frame by frame: it wanders or closes in on the player, loses HP when a
 * player attack lands while the two touch, plays its attack on a frame count and then raises
 * BattleManager.enemyattak, grants XP when killed and removes itself beyond 40 units.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class golem : MonoBehaviour {
	
	
		public float HP = 100.0001f;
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
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").transform;
		// playersettings.level is an int, so this divides as integers: level 3 gives 150 HP, level
		// 1 gives 50.
		HP = 100*playersettings.level/2; 
		StartHP= HP;
	}
	
	// Update is called once per frame
	void Update () {
		//ENEMIGO
		if(HP <=0){
			playersettings.xp += 5*playersettings.level/2;
			QuestGenerator.defeatednumber +=1;
			Destroy(gameObject);
		}
		HPbar.fillAmount  = HP/StartHP;
				//ataque defensa
			if(collide && BattleManager.playerattak){
				// Clearing the shared flag means one player attack hurts only the first touching
				// golem to update.
				BattleManager.playerattak = false;
				// Integer Range excludes its maximum, so the roll is 1 to 9; roll 5 with
				// swordlevel 3 removes 15/2 = 7 HP.
				HP -= (Random.Range(1,10))*playersettings.swordlevel/2;
				if(Player.skillnumber==1)
					HP -= (Random.Range(5,15))*playersettings.skillslevel*playersettings.swordlevel/2;
					if(Player.skillnumber==2)
				HP -= (Random.Range(10,20))*playersettings.skillslevel*playersettings.swordlevel/2;
					if(Player.skillnumber==3)
				HP -= (Random.Range(15,25))*playersettings.skillslevel*playersettings.swordlevel/2;
			}
			//movimiento
			if(collide == false && Vector3.Distance(player.position, transform.position) < 5){ 
				transform.LookAt(player);
				transform.Translate(0,0,0.05f);
				animations = 2;
			}
			if(Vector3.Distance(player.position, transform.position) > 40){ 
				Destroy(gameObject);
			}
			if(collide == false && Vector3.Distance(player.position, transform.position) > 5){
				timerotate += 1;
				timewalk +=1;
				if(timerotate >= 60){
					Quaternion rotation = transform.rotation;
					rotation.y = transform.rotation.y + Random.Range (-5,5);
					transform.rotation = rotation;
					timerotate = 0;
				}
				// The golem waits 19 frames, then steps 0.05 units per frame until the counter
				// reaches 200 and restarts.
				if(timewalk >= 20){
					transform.Translate(0,0,0.05f);
				if(timewalk >= 200)
					timewalk = 0;
					}
				if(ataque==false)
					animations = 2;
			}
			//ataque
			if(ataque ==true){
				time += 1;
				// 63 frames after the attack clip starts, the golem goes idle and signals its hit.
				if(time >= 63){
					animations =1;
					time = 0;
					ataque = false;
					
					BattleManager.enemyattak = true ;
				}
			}
			//attack animation
			if(collide == true && ataque ==false){
				time1 += 1;
				if(time1 >= 40){
					animations = 3;
					time1 = 0;
				}
			}
			if(animations == 1)
				enemy.GetComponent<Animation>().Play("golemparado");
			
			if(animations == 2)
				enemy.GetComponent<Animation>().Play("golemandando");
			
			if(animations == 3){
				enemy.GetComponent<Animation>().Play("golematak");
				ataque = true;
				
		}
	
	}
	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player"))
		collide = true;
		
	}
	
	void OnTriggerExit(Collider other){
		if(other.CompareTag("Player")){
			animations = 1;
			collide =false;
		}
	}
	
	
}
