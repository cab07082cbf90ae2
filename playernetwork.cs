/*
 * Runs a networked player through a legacy NetworkView, with one copy per player on every machine.
 * The owning copy reads input, moves, regenerates, times skills and potions, and each frame sends
 * its combat state to the other copies through the buffered GetInfos RPC. Remote copies take that
 * state and replay the animation and skill effects. Damage is applied by an attacker's copy to the
 * playernetwork held in Enemy, which trigger overlap sets. At zero HP a frame counter runs to a
 * respawn that restores HP and changes the shared playersettings.xp.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

[System.Serializable]
public class playernetwork : MonoBehaviour
{
	public float HP = 100f;
	public float startHp = 100f;
	public Image HPbar;
	public Image HPbarNet;
	public float MP = 100f;
	public Image MPbar;
	public float XP = 0.0001f;
	public Image XPbar;
	public Text XPvalue;
	public Text leveltext;
	public float minSwipeDistY = 0.1f;
	public float minSwipeDistX = 0.1f;
	public Vector2 startPos;
	public int animations = 0;
	public int time = DateTime.Now.Second;
	public bool attak = false;
	public GameObject player;
	public int timeskill = 0;
	public ParticleSystem skillefect;
	public GameObject sword;
	public bool skill = false;
	public bool potionused = false;
	public int potiontime = DateTime.Now.Second;
	public Image potionimage;
	public int level;
	public int skillslevel;
	public int skillnumber = 0;
	public int potionlevel;
	public int swordlevel;
	public bool attaked = false;
	public Text dietext;
	public int dietime = 0;
	public playersettings playervars;
	public Camera thiscamera;
	/// <summary>
	/// The other player whose trigger overlaps this one, set and cleared by OnTriggerEnter and
	/// OnTriggerExit.
	/// </summary>
	public playernetwork Enemy;
	public Canvas mycanvas;
	public bool walk = false;


	// Use this for initialization
	public virtual void Start ()
	{
		attaked = false;
		// Only the owning copy renders its camera and canvas, so each machine sees through its own
		// player.
		if (gameObject.GetComponent<NetworkView>().isMine)
			thiscamera.enabled = true;
		
		if (!gameObject.GetComponent<NetworkView>().isMine) {
			thiscamera.enabled = false;
			mycanvas.enabled = false;
		
		}
		HP = playersettings.HP;
		startHp = HP;
		MP = playersettings.MP;
		XP = playersettings.xp;
		level = playersettings.level;
		skillslevel = playersettings.skillslevel;
		potionlevel = playersettings.potionlevel;
		swordlevel = playersettings.swordlevel;
		skillefect = (ParticleSystem)sword.GetComponent ("ParticleSystem");
		skillefect.emissionRate = 0;
		potionimage.fillAmount = 0;
		potionused = false;
		// The death text starts empty only when the network flag has been set.
		if (networktruefalse.network)
			dietext.text = string.Empty;
	}

	// Update is called once per frame
	public virtual void Update ()
	{
		if (gameObject.GetComponent<NetworkView>().isMine) {
			// The array order and types must match the GetInfos parameters: HP, startHp,
			// animations, then levels, skillnumber and attaked.
			gameObject.GetComponent<NetworkView>().RPC ("GetInfos", RPCMode.OthersBuffered,
                     new object[]{HP,
                startHp,
                animations,
                level,
                skillslevel,
                skillnumber,
                potionlevel,
                swordlevel,
                attaked});
		
			transform.Rotate (0, CrossPlatformInputManager.GetAxis ("Horizontal") * 60 * Time.deltaTime, 0);
			transform.position = transform.position + transform.forward * CrossPlatformInputManager.GetAxis ("Vertical") * 4 * Time.deltaTime;
			if (CrossPlatformInputManager.GetAxis ("Vertical") > 0)
				walk = true;
			if (CrossPlatformInputManager.GetAxis ("Vertical") == 0)
				walk = false;
		
		
		}
		// Runs on every copy, so remote players' HP bars follow the HP received through GetInfos.
		HPbarNet.fillAmount = HP / playersettings.HP;
		Damage ();
	
		// dietime counts frames while dead; at 500, HP returns to startHp and the canvas comes
		// back.
		if (HP <= 0) {
			dietime = dietime + 1;
			mycanvas.enabled = false;
			dietext.text = "You Died" + "Respawn Time" + dietime;
			if (dietime >= 500) {
				HP = startHp;
				dietext.text = string.Empty;
				dietime = 0;
				mycanvas.enabled = true;
			
				if (Enemy)
					playersettings.xp += 20 * Enemy.level / 2;
				playersettings.xp -= 10 * playersettings.level / 2;
			}
			
		
		
		}
	
	
		HPbar.fillAmount = HP / playersettings.HP;
		MPbar.fillAmount = MP / playersettings.MP;
		XPbar.fillAmount = playersettings.xp / playersettings.startxp;
		leveltext.text = string.Empty + playersettings.level;
		XPvalue.text = playersettings.xp + " / " + playersettings.startxp;
	
		if (gameObject.GetComponent<NetworkView>().isMine) {
			// The owner regenerates MP at 0.5 per level per frame, ten times the single-player
			// rate.
			if (MP <= playersettings.MP)
				MP = MP + (0.5f * level);
		
			// Not while dead, so the respawn timer runs out.
			if (HP > 0 && HP <= playersettings.HP)
				HP = HP + (0.01f * level);
		
		}
	
		// Only the owner reads touches; the offsets from the touch start feed the swipe check
		// below.
		if (gameObject.GetComponent<NetworkView>().isMine) {
			if (Input.touchCount > 0) {
				Touch touch = Input.touches [0];
		
				switch (touch.phase) {
				
				case TouchPhase.Began:{
					startPos = touch.position;
					break;
				}

				
				
				case TouchPhase.Moved:{
					minSwipeDistX = touch.position.x - startPos.x;
					minSwipeDistY = touch.position.y - startPos.y;
					break;
				}
				
				
				case TouchPhase.Ended:{
					minSwipeDistX = 0;
					minSwipeDistY = 0;
					break;
				}
				
				default:{
					break;
				}
				}
			
			}
		
		}
	
		// The else belongs to the inner if. For the owner, walking sets code 1 even during an
		// attack; remote copies skip this.
		if (gameObject.GetComponent<NetworkView>().isMine)
		if (walk) {
			animations = 1;
		
		} else if (!walk && !attak) {
			animations = 0;
		}
	
		// Remote copies skip direction selection and use the animations code from GetInfos;
		// diagonals are tested last so they win.
		if (gameObject.GetComponent<NetworkView>().isMine)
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
	
	
	
		// Clips play on every copy, so each machine mirrors the owner's animation code.
		if (animations == 0)
			player.GetComponent<Animation>().Play("Parado");
		
		
	
	
	
		if (animations == 1)
			player.GetComponent<Animation>().Play("Andar");
		
		
		// Attack codes count time on every copy, but only the owner resets at 20 below.
		if (animations == 2) {
			player.GetComponent<Animation>().Play("AtaqueDown");
			attak = true;
			time = time + 1;
		
		}
		
		
		if (animations == 3) {
			player.GetComponent<Animation>().Play("AtaqueUp");
			attak = true;
			time = time + 1;
		
		}
	
		if (animations == 4) {
			player.GetComponent<Animation>().Play("AtaqueLeft");
			attak = true;
			time = time + 1;
		
		}
	
		if (animations == 5) {
			player.GetComponent<Animation>().Play("AtaqueRight");
			attak = true;
			time = time + 1;
		
		}
	
		if (animations == 6) {
			player.GetComponent<Animation>().Play("AtaqueLeftUp");
			attak = true;
			time = time + 1;
		
		}
	
		if (animations == 7) {
			player.GetComponent<Animation>().Play("AtaqueLeftDown");
			attak = true;
			time = time + 1;
		
		}
	
		if (animations == 8) {
			player.GetComponent<Animation>().Play("AtaqueRightUp");
			attak = true;
			time = time + 1;
		
		}
	
		if (animations == 9) {
			player.GetComponent<Animation>().Play("AtaqueRightDown");
			attak = true;
			time = time + 1;
		
		}
		// Clearing attaked lets Damage land the next attack.
		if (gameObject.GetComponent<NetworkView>().isMine)
		if (time >= 20) {
			
			attaked = false;
			
			animations = 0;
			
			attak = false;
		
			minSwipeDistX = 0;
			
			minSwipeDistY = 0;
			
			time = 0;
		
		}
	
		// Owner skill timer; the MP cost is charged at the end, e.g. skill 3 at skillslevel 2
		// costs 60*2/2 = 60.
		if (gameObject.GetComponent<NetworkView>().isMine)
		if (skill) {
		
			timeskill = timeskill + 1;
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
		// On remote copies, skill comes from a nonzero skillnumber in GetInfos. Calling skillN
		// each frame shows the particle effect without setting flags, because those setters check
		// isMine.
		if (!gameObject.GetComponent<NetworkView>().isMine)
		if (skill) {
		
			timeskill = timeskill + 1;
			if (skillnumber == 1)
				skill1 ();
		
			if (skillnumber == 2)
				skill2 ();
		
			if (skillnumber == 3)
				skill3 ();
		
			if (timeskill >= 150 * skillslevel) {
			
				timeskill = 0;
				skill = false;
				skillnumber = 0;
				skillefect.emissionRate = 0;
			
			}
		
		
		}
	
		// potiontime is an int, and the 500f divisor keeps the fill fractional; the cooldown ends
		// at 350, so the image fills to 0.7 and then empties.
		if (gameObject.GetComponent<NetworkView>().isMine)
		if (potionused) {
			potiontime = potiontime + 1;
			potionimage.fillAmount = potiontime / 500f;
			if (potiontime >= 350) {
				potiontime = 0;
				potionused = false;
				potionimage.fillAmount = 0;
			
			}
		
		
		}
	}
	
	/// <summary>
	/// Only a different Player-tagged object counts. With several overlaps the last one to enter is
	/// kept, and any exit clears it.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player" && other.gameObject != this.gameObject)
			Enemy = (playernetwork)other.gameObject.GetComponent("playernetwork");
		
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player" && other.gameObject != this.gameObject)
			Enemy = null;
		
	}
	
	public virtual void Damage ()
	{
		// Hits land only during attack codes 2 to 9, and only once per attack while attaked is
		// false. Damage is Damage runs from every copy's Update.
		if (Enemy && animations >= 2 && animations <= 9 && !attaked) {
		
		
		
			if (skillnumber == 0)
				Enemy.HP = ((int)(Enemy.HP - UnityEngine.Random.Range (0.1f, 1.1f) * level * swordlevel / Enemy.level));
		
		
			if (skillnumber == 1)
				Enemy.HP = ((int)(Enemy.HP - UnityEngine.Random.Range (0.1f, 1.5f) * level * swordlevel * skillslevel / Enemy.level));
			
		
		
			if (skillnumber == 2)
				Enemy.HP = ((int)(Enemy.HP - UnityEngine.Random.Range (0.1f, 2.1f) * level * swordlevel * skillslevel / Enemy.level));
			
			if (skillnumber == 3)
				Enemy.HP = ((int)(Enemy.HP - UnityEngine.Random.Range (0.1f, 2.5f) * level * swordlevel * skillslevel / Enemy.level));
			// Only the owner sets attaked; remote copies get it from GetInfos. It stays set until
			// the 20-frame reset.
			if (gameObject.GetComponent<NetworkView>().isMine)
				attaked = true;
		
		
		
		
		
		
		}
	
	}
	
	public virtual void skill1 ()
	{
	
		// Unlike the single-player version, this also activates at exactly zero MP. Every copy
		// shows the effect, but only the owner sets the skill flags.
		if (MP >= 0) {
		
			skillefect.emissionRate = 5;
			if (gameObject.GetComponent<NetworkView>().isMine) {
				skill = true;
				skillnumber = 1;
			}
			skillefect.startColor = new Color (0.5f, 2, 1, 0.99f);
		
		
		}
	}
	
	public virtual void skill2 ()
	{
	
		if (MP >= 0) {
			skillefect.emissionRate = 5;
			if (gameObject.GetComponent<NetworkView>().isMine) {
				skill = true;
				skillnumber = 2;
			}
			skillefect.startColor = new Color (0.001f, 0.6f, 1, 0.99f);
		
		}
	}
	
	public virtual void skill3 ()
	{
	
		if (MP >= 0) {
			skillefect.emissionRate = 5;
			if (gameObject.GetComponent<NetworkView>().isMine) {
				skill = true;
				skillnumber = 3;
			}
			skillefect.startColor = new Color (0.1f, 0f, 1, 0.99f);
		
		}
	}
	
	public virtual void hppotion ()
	{
	
		// Owner only, with no potion cooling down and HP at or below startHp; it adds 20 per
		// potion level.
		if (gameObject.GetComponent<NetworkView>().isMine && !potionused && HP <= startHp) {
			potionused = true;
			HP += 20 * potionlevel;
		
		}
	}
	
	[RPC]
	public virtual void GetInfos (float NewHP, float NewStartHP, int NewAnimations, int newLevel, int newskillslevel, int newskillnumber, int newpotionlevel, int newswordlevel, bool newattaked)
	{
		if (!gameObject.GetComponent<NetworkView>().isMine) {
			HP = NewHP;
			startHp = NewStartHP;
			animations = NewAnimations;
			level = newLevel;
			skillslevel = newskillslevel;
			skillnumber = newskillnumber;
			potionlevel = newpotionlevel;
			swordlevel = newswordlevel;
			attaked = newattaked;
			// A nonzero skillnumber means a skill is running, so remote copies replay its effect
			// in Update.
			skill = newskillnumber != 0;
		
		}
	}
	
	
	
}
