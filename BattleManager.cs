using UnityEngine;

[System.Serializable]
public class BattleManager : MonoBehaviour {

	public static bool playerattak;
	public static bool enemyattak;
	public static bool boss;
	// Use this for initialization
	void Start () {
		// These flags are static, so each manager's Start clears any attack left pending.
		playerattak = false;
		enemyattak = false;
		boss = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
