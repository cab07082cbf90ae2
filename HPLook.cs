using UnityEngine;

public partial class HPLook : MonoBehaviour {
	public Transform player;
	public Transform hpbar;

	// Use this for initialization
	void Start () {
		GetPlayer();
	}
	
	/// <summary>
	/// Keeps the last tagged object that is not this one, so with several other players the bar
	/// faces whichever FindGameObjectsWithTag returned last.
	/// </summary>
	void GetPlayer()
	{
		GameObject[] players=GameObject.FindGameObjectsWithTag("Player");
		foreach(GameObject candidate in players)
		{
			// To make sure this isn't the "Player" you attached the script to and it was the "Player" playing the game, they need separate tags
			if(candidate != this.gameObject)
			{
			// Grab the player from the tagged game object
			player=candidate.transform;
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
		if(player)
		{
			// Double check to make sure and if so do the stuff
			if(player != this.gameObject)
			{
				// Do the billboarding of the HP bar
				Vector3 awayFromPlayer= new Vector3(2*hpbar.position.x - player.position.x,2*hpbar.position.y - player.position.y,2*hpbar.position.z - player.position.z);
				// Levelling y with the bar's own height keeps the bar upright instead of tilting.
				awayFromPlayer.y = hpbar.position.y;
				hpbar.LookAt(awayFromPlayer);
			}	
			else
			{
				// The player found is this object itself, so keep on looking
				GetPlayer ();
			}
		}
	}// End Update
}
