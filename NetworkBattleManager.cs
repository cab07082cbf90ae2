/*
 * Each frame rebuilds the static playerScripts array from the Player components on all objects
 * tagged Enemy and points selectedplayer at the last one; with none found, both keep their
 * previous values.
 */
using UnityEngine;

[System.Serializable]
public class NetworkBattleManager : MonoBehaviour {

	public static GameObject[] players;
	
	public static Player selectedplayer;
	public static Player[] playerScripts;
	public Player[] test;
	
	// Use this for initialization
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		players = GameObject.FindGameObjectsWithTag("Enemy");
		test = playerScripts;
		if(players.Length >= 1 ){
			playerScripts = new Player[players.Length];
			for(int i=0; i<players.Length ;i++){
				playerScripts[i]= (Player)players[i].GetComponent("Player");
				selectedplayer = playerScripts[i];
			
			}
		
		}
	}
}
