/*
 * Keeps the player's stats in statics that every scene and component share. Start sets defaults
 * and then loads GameData. Update derives the XP needed for the next level and levels up when it
 * is reached. On a networked owning instance, Update also broadcasts the stats each frame through
 * GetPlayerInfos.
 */
using UnityEngine;
using System;

[System.Serializable]
public class playersettings : MonoBehaviour  
{
	[NonSerialized]
	public static   int level = 1;
	[NonSerialized] public static   float xp = 0.0001f;
	[NonSerialized] public static   float startxp = 0.0001f;
	[NonSerialized] public static   float HP = 100.0001f;
	[NonSerialized] public static   float MP = 100.0001f;
	[NonSerialized] public static   int skillslevel = 1;
	[NonSerialized] public static   int potionlevel = 1;
	[NonSerialized] public static   int swordlevel = 1;
	[NonSerialized] public static   int gold;


	// Use this for initialization
	public virtual void Start ()
	{
		// HP and MP use the level held before level is reset to 1, e.g. 300 at level 3;
		// GameData.load runs after these defaults.
		HP = 100 * level;
		MP = 100 * level;
		xp = 0;
		level = 1;
		skillslevel = 1;
		potionlevel = 1;
		swordlevel = 1;
		GameData.getInstance ();
		GameData.load ();
		
		
		
	}

	
	// Update is called once per frame
	public virtual void Update ()
	{
		// The threshold is 50 per level. At level 1, xp 55 becomes 0 and level becomes 2, so the
		// threshold is 100 on the next frame; the excess XP is dropped.
		startxp = 25 * level * 2;

		if (xp >= startxp) {
			xp = 0;
			level = level + 1;

		}
		// Requires the network flag and a NetworkView on the same object; only the owner sends.
		if (networktruefalse.network && GetComponent<NetworkView>().isMine)
			GetComponent<NetworkView>().RPC ("GetPlayerInfos", RPCMode.OthersBuffered,
                         new object[]{level,
                                    xp,
                                    startxp,
                                    HP,
                                    MP,
                                    skillslevel,
                                    potionlevel,
                                    swordlevel});
		
		
		
		
	
	
	}
	
	[RPC]
	public virtual void GetPlayerInfos (int newlevel, float newxp, float newstartxp, float newHP, float newMP, int newskillslevel, int newpotionlevel, int newswordlevel)
	{
		// Received values are applied only where isMine is true; since the fields are static, they
		// replace the stats used by every component.
		if (!GetComponent<NetworkView>().isMine)
			return;
		level = newlevel;
		xp = newxp;
		startxp = newstartxp;
		HP = newHP;
		MP = newMP;
		skillslevel = newskillslevel;
		potionlevel = newpotionlevel;
		swordlevel = newswordlevel;
		
	}

	

		
	

}
