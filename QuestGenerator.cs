/*
 * Holds the current mission in static fields, so it survives scene loads and can be read by
 * enemies and menus. Quest or Boss picks a mission and saves it. Play loads the mission's scene,
 * and enemies raise defeatednumber or bossdefeated. Update then shows the reward panel, and
 * Continue pays the reward, clears the mission and returns to City. A missiontype of 1 means a
 * kill count, 2 means a boss and 0 means no mission.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestGenerator : MonoBehaviour {
	public static int spawnscene;
	public static int missiontype;
	public static int spawnplace;
	public static int defeatnumber;
	public static int defeatednumber;
	public static int oldlevel;
	public Button bossbuton;
	public Image bossbutonimg;
	public Text bossbutontext;
	public static bool bossdefeated;
	public Canvas CongCanvas;
	public Text[] CongTexts;

	void Start ()
	{
		// Only when no quest has set a target, so Quest's 5 per level stands in the mission scene.
		if (defeatnumber == 0)
			defeatnumber = 10*playersettings.level;
		CongCanvas.enabled = false;
		GameData.getInstance ();
		GameData.load ();
	}

	void Update ()
	{
		// Example at level 3: the reward shows 15*3/2 = 22, because the division is on integers.
		if (defeatednumber >= defeatnumber && missiontype == 1)
		{
			CongCanvas.enabled = true;
			CongTexts[0].text = "Xp + " + (15*playersettings.level/2);
			CongTexts[1].text = "Gold + " + (15*playersettings.level/2);
		}
		if (bossdefeated && missiontype == 2)
		{
			CongCanvas.enabled = true;
			CongTexts[0].text = "Xp + " + (25*playersettings.level/2);
			CongTexts[1].text = "Gold + " + (25*playersettings.level/2);
			// Recording the level here restarts the two-level wait checked below.
			oldlevel = playersettings.level;
			bossdefeated = false;
		}
		// The boss button stays hidden in City until the player is more than two levels past
		// oldlevel. For example, from level 5 it comes back at level 8.
		if (playersettings.level <= oldlevel + 2 && Application.loadedLevelName == "City") {
			bossbuton.enabled = false;
			bossbutonimg.enabled = false;
			bossbutontext.enabled = false;
		}
	}

	public void Continue ()
	{
		if (missiontype == 1) {
			playersettings.xp += 15 * playersettings.level/2;
			playersettings.gold += 15 * playersettings.level/2;
			Application.LoadLevel ("City");
		}
		if (missiontype == 2) {
			playersettings.xp += 25 * playersettings.level/2;
			playersettings.gold += 25 * playersettings.level/2;
			Application.LoadLevel ("City");
		}
		// This runs for any mission type. With type 0 nothing is paid and no scene loads, but the
		// mission is still cleared and saved.
		missiontype = 0;
		defeatnumber = 0;
		defeatednumber = 0;
		spawnscene = 0;
		spawnplace = 0;
		GameData.getInstance ().save ();
		CongCanvas.enabled = false;
	}

	public void Quest ()
	{
		// The integer Range excludes its upper bound, so this yields 1 or 2, matching Play's two
		// cases.
		spawnscene = Random.Range (1, 3);
		spawnplace = Random.Range (1, 3);
		missiontype = 1;
		defeatnumber = 5*playersettings.level;
		defeatednumber = 0;
		GameData.getInstance ().save ();
	}

	public void Boss ()
	{
		spawnscene = Random.Range (1, 3);
		missiontype = 2;
		oldlevel = playersettings.level;
		bossbuton.enabled = true;
		bossbutonimg.enabled = true;
		bossbutontext.enabled = true;
		GameData.getInstance ().save ();
	}

	public void Play ()
	{
		if (missiontype != 0) {
			if (missiontype == 1) {
				switch (spawnscene) {
				case 1:
					Application.LoadLevel ("Dungeon");
					break;
				case 2:
					Application.LoadLevel ("Forest");
					break;
				}
			} 

			if (missiontype == 2) {
				switch (spawnscene) {
				case 1:
					Application.LoadLevel ("DungeonBoss");
					break;
				case 2:
					Application.LoadLevel ("ForestBoss");
					break;
				}
			}
		}
	}
}
