/*
 * Plays the City quest board (QuestGenerator) and the shop (UpdateItems) through their button
 * methods. After each step it checks static quest fields, the loaded scene name and the XML text
 * of the save file. Quest and shop state are statics, so each test sets the values it depends on
 * before Game.Start saves and reloads them.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class CityTests {
	[Fact]
	public void QuestPlayCompleteContinueAndTheNextQuestStartsAtNoKills () {
		playersettings.level = 2;
		playersettings.xp = playersettings.gold = 0;
		QuestGenerator.missiontype = 0;
		Game.Start ("City");
		var board = Game.Get<QuestGenerator> ();
		// With missiontype 0 no quest is chosen, so Play stays in City.
		board.Play ();
		Game.Frames (1);
		Assert.Equal ("City", Application.loadedLevelName);
		// Quest picks mission type 1 and spawn place 1 or 2, and writes the choice to the save
		// file at once.
		board.Quest ();
		Assert.Equal (1, QuestGenerator.missiontype);
		Assert.InRange (QuestGenerator.spawnplace, 1, 2);
		Assert.Contains ("<missiontype>1</missiontype>", File.ReadAllText (GameData.SAVE_FILE));
		board.Play ();
		Game.Frames (1);
		Assert.Equal (QuestGenerator.spawnscene == 1 ? "Dungeon" : "Forest", Application.loadedLevelName);
		// Loading a scene replaces its objects, so the board is looked up again.
		board = Game.Get<QuestGenerator> ();
		Assert.False (board.CongCanvas.enabled);
		Assert.Equal (10, QuestGenerator.defeatnumber);
		// Setting the kill count to the target of 10 shows the congratulation canvas on the next
		// frame, with 15 xp and 15 gold at level 2.
		QuestGenerator.defeatednumber = QuestGenerator.defeatnumber;
		Game.Frames (1);
		Assert.True (board.CongCanvas.enabled);
		Assert.Equal (("Xp + 15", "Gold + 15"), (board.CongTexts [0].text, board.CongTexts [1].text));
		board.Continue ();
		Game.Frames (1);
		// Continue returns to City, adds the reward and resets missiontype to 0.
		Assert.Equal (("City", 15f, 15, 0), (Application.loadedLevelName, playersettings.xp, playersettings.gold, QuestGenerator.missiontype));
		Assert.Contains ("<gold>15</gold>", File.ReadAllText (GameData.SAVE_FILE));
		// A leftover kill count of 3 is reset to 0 when the next quest starts, and the canvas
		// stays hidden.
		QuestGenerator.defeatednumber = 3;
		Game.Get<QuestGenerator> ().Quest ();
		Game.Get<QuestGenerator> ().Play ();
		Game.Frames (2);
		Assert.Equal (0, QuestGenerator.defeatednumber);
		Assert.False (Game.Get<QuestGenerator> ().CongCanvas.enabled);
	}

	[Fact]
	public void BossButtonIsHiddenUntilLevelPassesOldLevelByMoreThanTwo () {
		playersettings.level = 3;
		playersettings.xp = 0;
		QuestGenerator.oldlevel = 1;
		Game.Start ("City");
		// Level 3 is only 2 above oldlevel 1, so the button stays hidden; at level 4 the gap is 3
		// and the button shows.
		Assert.False (Game.Get<QuestGenerator> ().bossbuton.enabled);
		playersettings.level = 4;
		Game.Start ("City");
		var board = Game.Get<QuestGenerator> ();
		Assert.True (board.bossbuton.enabled && board.bossbutonimg.enabled && board.bossbutontext.enabled);
		board.Boss ();
		board.Play ();
		Game.Frames (1);
		// A boss quest sets missiontype 2 and records the current level 4 as oldlevel.
		Assert.Equal ((2, 4), (QuestGenerator.missiontype, QuestGenerator.oldlevel));
		Assert.Equal (QuestGenerator.spawnscene == 1 ? "DungeonBoss" : "ForestBoss", Application.loadedLevelName);
	}

	[Fact]
	public void ShopBuysWhenGoldSufficesAndRefundsAtTheLowerLevel () {
		playersettings.gold = 30;
		playersettings.swordlevel = playersettings.skillslevel = playersettings.potionlevel = 1;
		Game.Start ("City");
		var shop = Game.Get<UpdateItems> ();
		Assert.Equal ("Needed Gold = 20", shop.swordgold.text);
		// With 30 gold and a cost of 20, the first buy leaves 10 gold and level 2. The second buy
		// is refused, because 10 gold is not enough.
		shop.upsword ();
		Assert.Equal ((10, 2), (playersettings.gold, playersettings.swordlevel));
		shop.upsword ();
		Assert.Equal ((10, 2), (playersettings.gold, playersettings.swordlevel));
		// Going down refunds the 20 gold. Further downs at level 1 change nothing, and the save
		// file holds 30.
		shop.downsword ();
		Assert.Equal ((30, 1), (playersettings.gold, playersettings.swordlevel));
		shop.downsword ();
		shop.downskill ();
		shop.downpotion ();
		Assert.Equal ((30, 1, 1, 1), (playersettings.gold, playersettings.swordlevel, playersettings.skillslevel, playersettings.potionlevel));
		Assert.Contains ("<gold>30</gold>", File.ReadAllText (GameData.SAVE_FILE));
	}
}
