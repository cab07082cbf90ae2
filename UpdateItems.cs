/*
 * Shop screen that shows and changes three upgrade levels paid for with gold. Each step up costs
 * 20 times the current level, and each step down refunds 20 times the resulting level, so buying a
 * level and selling it back nets zero. Every change is saved at once, and Update redraws all
 * labels every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateItems : MonoBehaviour {
	public Text swordgold;
	public Text myswordlevel;
	public Text skillgold;
	public Text myskilllevel;
	public Text potiongold;
	public Text mypotionlevel;
	public Text mygold;

	void Start ()
	{
		GameData.getInstance ();
	}

	void Update ()
	{
		// Prices are recomputed here from the live levels, so the labels follow any change made by
		// the buttons.
		swordgold.text = "Needed Gold = " + 20*playersettings.swordlevel;
		myswordlevel.text = "" + playersettings.swordlevel;
		skillgold.text = "Needed Gold = " + 20*playersettings.skillslevel;
		myskilllevel.text = "" + playersettings.skillslevel;
		potiongold.text = "Needed Gold = " + 20*playersettings.potionlevel;
		mypotionlevel.text = "" + playersettings.potionlevel;
		mygold.text = "Gold = " + playersettings.gold;
	}

	public void upsword ()
	{
		// Level 3 costs 60 and needs at least 60 gold. With too little gold nothing changes and
		// nothing is saved.
		if (playersettings.gold >= 20*playersettings.swordlevel) {
			playersettings.gold -= 20*playersettings.swordlevel;
			playersettings.swordlevel++;
			GameData.getInstance ().save ();
		}
	}

	public void downsword ()
	{
		// Refund uses the new, lower level, so level 3 to 2 returns 40, the price paid. Level 1 is
		// the lowest.
		if (playersettings.swordlevel <= 1)
			return;
		playersettings.swordlevel--;
		playersettings.gold += 20*playersettings.swordlevel;
		GameData.getInstance ().save ();
	}

	public void upskill ()
	{
		if (playersettings.gold >= 20*playersettings.skillslevel) {
			playersettings.gold -= 20*playersettings.skillslevel;
			playersettings.skillslevel++;
			GameData.getInstance ().save ();
		}
	}

	public void downskill ()
	{
		// Same floor and refund rule as the sword: level 1 cannot be sold.
		if (playersettings.skillslevel <= 1)
			return;
		playersettings.skillslevel--;
		playersettings.gold += 20*playersettings.skillslevel;
		GameData.getInstance ().save ();
	}

	public void uppotion ()
	{
		if (playersettings.gold >= 20*playersettings.potionlevel) {
			playersettings.gold -= 20*playersettings.potionlevel;
			playersettings.potionlevel++;
			GameData.getInstance ().save ();
		}
	}
	
	public void downpotion ()
	{
		// Potion level keeps the same floor of 1.
		if (playersettings.potionlevel <= 1)
			return;
		playersettings.potionlevel--;
		playersettings.gold += 20*playersettings.potionlevel;
		GameData.getInstance ().save ();
	}
}
