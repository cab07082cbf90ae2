using UnityEngine;

/// <summary>
/// Spawns one enemy when the player comes near and rearms only after the player moves away.
/// </summary>
public class enemyspawner : MonoBehaviour {
	public Transform player;
	public Transform[] enemy;
	public bool spawned;

	void Start ()
	{
	}

	void Update ()
	{
		player = GameObject.FindGameObjectWithTag ("Player").transform;

		if (Vector3.Distance (player.position, transform.position) < 20 && spawned == false) //if player is in the distance spawn enemy
		{
			spawned = true;
			Instantiate (enemy [0], transform.position, transform.rotation);
		}
	
		// The gap between 20 and 25 keeps respawns from firing each frame at the edge.
		if (Vector3.Distance (player.position, transform.position) > 25) //if player is out of distance spawn another enemy
		{
			spawned = false;
		}
	}
}
