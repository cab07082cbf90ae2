/*
 * Runs a single-player character each frame. Joystick axes turn and move it, and a swipe with the
 * first touch picks an attack animation. Update also regenerates HP and MP, takes enemy hits
 * signalled through BattleManager's static flags, and times out skills and potions. Start copies
 * stats from the playersettings statics, and Update redraws the UI bars from those same statics.
 * The animations code set in Update and animationsfunc picks the clip to play; attack codes count
 * time up to 20 frames, and then Update clears the attack and sets BattleManager.playerattak.
 * skill1 to skill3 and hppotion start effects that Update later ends.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class Player : MonoBehaviour
{
	public float HP = 100f;
	public float startHp = 100f;
	public Image HPbar;
	public Image HPbarNet;
	public float MP = 100f;
	public Image MPbar;
	public float XP = 0.0001f;
	public float startXp = 0.0001f;
	public Image XPbar;
	public Text XPvalue;
	public Text leveltext;
	public float minSwipeDistY = 0.1f;
	public float minSwipeDistX = 0.1f;
	public Vector2 startPos;
	public UnityStandardAssets.CrossPlatformInput.Joystick joystick;
	public int animations = 0;
	/// <summary>
	/// Counts frames spent in an attack animation; Update clears the attack once it reaches 20.
	/// </summary>
	public int time = DateTime.Now.Second;
	public bool attak = false;
	public bool battlemode = false;
	public bool collide = false;
	public GameObject player;
	public int timeskill = 0;
	public ParticleSystem skillefect;
	public GameObject sword;
	public bool skill = false;
	/// <summary>
	/// Static, so every Player shares it; 0 means no skill, and 1 to 3 choose the MP cost charged
	/// when the skill ends.
	/// </summary>
	[NonSerialized] public static int skillnumber = 0;
	public bool potionused = false;
	public float potiontime = 0.00001f;
	public Image potionimage;
	public int AnimationsNew = 0;
	public int HPOld = 0;
	public int level;
	public int skillslevel;
	public int potionlevel;
	public int swordlevel;
	public bool attaked = false;
	public playersettings playervars;
	[NonSerialized] public static int playernumber = 0;
	public Button test;
	public bool walk = false;


	// Use this for initialization
	public virtual void Start ()
	{
		attaked = false;
		// GameData is loaded before the playersettings statics are copied into this instance.
		GameData.getInstance();
		GameData.load ();      
		skillefect = (ParticleSystem)sword.GetComponent ("ParticleSystem");
		// Emission starts at zero; skill1 to skill3 raise it to 5 and Update sets it back to zero
		// when the skill ends.
		skillefect.emissionRate = 0;
		potionimage.fillAmount = 0;
		potionused = false;
		HP = playersettings.HP;
		startHp = playersettings.HP;
		MP = playersettings.MP;
		level = playersettings.level;
		skillslevel = playersettings.skillslevel;
		potionlevel = playersettings.potionlevel;
		swordlevel = playersettings.swordlevel;

	}

	// Update is called once per frame
	public virtual void Update ()
	{
		// Destroy takes effect at the end of the frame, so the rest of this Update still runs
		// before the city scene loads.
		if (HP <= 0) {
			Destroy (gameObject);
			Application.LoadLevel ("city");
			
		}
		// With both axes at 1, the character turns 60 degrees and moves 4 units forward per
		// second.
		transform.Rotate (0, CrossPlatformInputManager.GetAxis ("Horizontal") * 60 * Time.deltaTime, 0);
		transform.position = transform.position + transform.forward * CrossPlatformInputManager.GetAxis ("Vertical") * 4 * Time.deltaTime;
		// A negative vertical axis sets neither branch, so walk keeps its previous value.
		if (CrossPlatformInputManager.GetAxis ("Vertical") > 0)
			walk = true;
		if (CrossPlatformInputManager.GetAxis ("Vertical") == 0)
			walk = false;
		
		
		// Bars are refreshed every frame from the statics; for example, HP 50 against a maximum of
		// 100 gives a fill of 0.5.
		XP = playersettings.xp;
		startXp = playersettings.startxp;
		HPbar.fillAmount = HP / playersettings.HP;
		MPbar.fillAmount = MP / playersettings.MP;
		XPbar.fillAmount = XP / playersettings.startxp;
		leveltext.text = string.Empty + playersettings.level;
		XPvalue.text = playersettings.xp + " / " + playersettings.startxp;
	
		// Regeneration is per frame and scales with level, e.g. MP +0.1 each frame at level 2; the
		// <= test lets one step overshoot the maximum.
		if (MP <= playersettings.MP)
			MP = MP + (0.05f * level);
		if (HP <= playersettings.HP)
			HP = HP + (0.005f * level);
		animationsfunc ();
	
		// The minSwipeDist fields hold the current offset from the touch start, not a minimum;
		// Ended zeroes them so no new attack is chosen.
		if (Input.touchCount > 0) {
			Touch touch = Input.touches [0];
	
			switch (touch.phase) {
			
			case TouchPhase.Began:
				{
					startPos = touch.position;
					break;
				}
			
			
			case TouchPhase.Moved:
				{
					minSwipeDistX = touch.position.x - startPos.x;
					minSwipeDistY = touch.position.y - startPos.y;
					break;
				}
			
			
			case TouchPhase.Ended:
				{
					minSwipeDistX = 0;
					minSwipeDistY = 0;
					break;
				}
			
			default:
				{
					break;
				}
			}
		
		}
	
	
		// Walking only shows the walk clip when no attack is running; an attack keeps its code
		// until the 20-frame reset.
		if (walk) {
			if (!attak)
				animations = 1;
		
		} else if (!walk && !attak)
			animations = 0;
	
	
	
		
		// The flag is cleared first, so each enemy attack deals damage once. Random.Range with
		// ints excludes the maximum; at level 1 a roll of 11 gives 11*1/2 = 5 with integer
		// division.
		if (collide && BattleManager.enemyattak) {
		
			BattleManager.enemyattak = false;
			if (!BattleManager.boss) {
				HP -= UnityEngine.Random.Range (10, 15) * level / 2;
				Debug.Log ("HpDamage");
			}
		
			if (BattleManager.boss)
				HP -= UnityEngine.Random.Range (10, 25) * level;
		
		}
	
		// After 20 attack frames the swipe offsets are zeroed, so the same swipe does not start
		// another attack straight away.
		if (time >= 20) {
			attaked = false;
			animations = 0;
			BattleManager.playerattak = true;
			attak = false;
			minSwipeDistX = 0;
			minSwipeDistY = 0;
			time = 0;
		
		}
	
		if (skill) {
		
			timeskill = timeskill + 1;
			// A skill lasts 150 frames per skill level; MP is charged only at its end, e.g. skill
			// 2 at skillslevel 3 costs 40*3/2 = 60.
			if (timeskill >= 150 * skillslevel) {
			
			
			
			
				if (skillnumber == 1)
					MP -= 20 * skillslevel / 2;
			
			
			
				if (skillnumber == 2)
					MP -= 40 * skillslevel / 2;
			
				if (skillnumber == 3)
					MP -= 60 * skillslevel / 2;
				timeskill = 0;
				skill = false;
				skillnumber = 0;
				skillefect.emissionRate = 0;
			
			}
		
		
		}
		if (potionused) {
			// At 1.111 per frame the cooldown reaches 500 after about 450 frames, and the image
			// fills as it runs.
			potiontime = potiontime + 1.111f;
			potionimage.fillAmount = potiontime / 500;
			if (potiontime >= 500) {
				potiontime = 0;
				potionused = false;
				potionimage.fillAmount = 0;
			
			}
		
		
		}
	}

	/// <summary>
	/// collide marks contact with an Enemy-tagged collider; OnTriggerExit clears it when an Enemy
	/// or Player-tagged collider leaves.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other)
	{
		if( other.CompareTag("Enemy"))  
			{
				collide = true;
				
			}
	}
	
	public virtual void OnTriggerExit ( Collider other )
	{
		if( other.CompareTag("Enemy") || other.CompareTag("Player"))  
			{
				collide = false;
				
			}
	}
	
	/// <summary>
	/// The diagonal tests come last so they override single-axis codes; a swipe of (250, 300) sets
	/// 2, then 4, then 6. Swipes are ignored while walking.
	/// </summary>
	public virtual void animationsfunc ()
	{
		
	
		if (!walk) {
		
			if (minSwipeDistY >= 200)
				animations = 2;
		
		
		
			if (minSwipeDistY <= -200)
				animations = 3;
		
		
			if (minSwipeDistX >= 200)
				animations = 4;
		
		
			if (minSwipeDistX <= -200)
				animations = 5;
		
		
			if (minSwipeDistX >= 200 && minSwipeDistY >= 200)
				animations = 6;
		
			if (minSwipeDistX >= 200 && minSwipeDistY <= -200)
				animations = 7;
		
			if (minSwipeDistX <= -200 && minSwipeDistY >= 200)
				animations = 8;
		
			if (minSwipeDistX <= -200 && minSwipeDistY <= -200)
				animations = 9;
		
		}
	
	
	
		// Play is called every frame, and each attack frame adds one to time, so an attack clip
		// plays for 20 frames.
		if (animations == 0)
			player.GetComponent<Animation>().Play ("Parado");
	
	
	
		if (animations == 1)
			player.GetComponent<Animation>().Play ("Andar");
	
	
		if (animations == 2) {
			player.GetComponent<Animation>().Play ("AtaqueDown");
			attak = true;
			time++;
		
		}
	
	
		if (animations == 3) {
			player.GetComponent<Animation>().Play ("AtaqueUp");
			attak = true;
			time++;
		
		}
	
		if (animations == 4) {
			player.GetComponent<Animation>().Play ("AtaqueLeft");
			attak = true;
			time++;
		
		}
	
		if (animations == 5) {
			player.GetComponent<Animation>().Play ("AtaqueRight");
			attak = true;
			time++;
		
		}
	
	
		if (animations == 6) {
			player.GetComponent<Animation>().Play ("AtaqueLeftUp");
			attak = true;
			time++;
		
		}
	
	
		if (animations == 7) {
			player.GetComponent<Animation>().Play ("AtaqueLeftDown");
			attak = true;
			time++;
		
		}
	
	
		if (animations == 8) {
			player.GetComponent<Animation>().Play ("AtaqueRightUp");
			attak = true;
			time++;
		
		}
	
	
		if (animations == 9) {
			player.GetComponent<Animation>().Play ("AtaqueRightDown");
			attak = true;
			time++;
		
		}
	
	
	
	}
	
	/// <summary>
	/// Needs positive MP. MP is charged when the skill times out in Update, not here.
	/// </summary>
	public virtual void skill1 ()
	{
	
		if (MP > 0) {
		
			skillefect.emissionRate = 5;
			skill = true;
			skillnumber = 1;
			skillefect.startColor = new Color (0.5f, 2, 1, 0.99f);
		
		
		}
	}
	
	public virtual void skill2 ()
	{
	
		if (MP > 0) {
			skillefect.emissionRate = 5;
			skill = true;
			skillnumber = 2;
			skillefect.startColor = new Color (0.001f, 0.6f, 1, 0.99f);
		
		}
	}
	
	public virtual void skill3 ()
	{
	
		if (MP > 0) {
			skillefect.emissionRate = 5;
			skill = true;
			skillnumber = 3;
			skillefect.startColor = new Color (0.1f, 0f, 1, 0.99f);
		
		}
	}
	
	public virtual void hppotion ()
	{
	
		// Allowed only when no potion is cooling down and HP is at or below the maximum; it adds
		// 20 per potion level, e.g. +40 at level 2, and may pass the maximum.
		if (!potionused && HP <= playersettings.HP) {
			potionused = true;
			HP += 20 * potionlevel;
		
		}
	}
	
	
	
	
	
}
