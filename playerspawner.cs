using UnityEngine;

[System.Serializable]
public class playerspawner : MonoBehaviour
{
	public Transform player;
	public Transform[] spawner;
	public int spawnplace;
	
	// Use this for initialization
	public virtual void Start ()
	{
		// Must index within spawner, or the lookup below throws out of range.
		spawnplace = QuestGenerator.spawnplace;
		Instantiate (player, spawner [spawnplace].position, spawner [spawnplace].rotation);
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	}
}
