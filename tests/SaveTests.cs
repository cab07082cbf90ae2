/*
 * Covers GameData's XML save: save writes the live statics to SAVE_FILE and load restores them.
 * LoadFromText parses a string without touching the statics or the file, and refuses a document
 * with a DTD. The last test checks City's level-up on xp.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SaveTests {
	[Fact]
	public void SaveWritesTheLiveValuesAndLoadRestoresThem () {
		playersettings.level = 3;
		playersettings.gold = 80;
		playersettings.swordlevel = 2;
		QuestGenerator.spawnplace = 2;
		GameData.getInstance ().save ();
		// The values are overwritten first, so the assert proves that load restored them.
		playersettings.level = playersettings.gold = playersettings.swordlevel = QuestGenerator.spawnplace = 1;
		GameData.load ();
		Assert.Equal ((3, 80, 2, 2), (playersettings.level, playersettings.gold, playersettings.swordlevel, QuestGenerator.spawnplace));
	}

	[Fact]
	public void LoadFromTextTouchesNeitherFileNorStateAndRefusesADtd () {
		playersettings.gold = 80;
		GameData.getInstance ().save ();
		string text = File.ReadAllText (GameData.SAVE_FILE);
		playersettings.gold = 5;
		// The parsed object carries 90, while the live gold stays 5 and the file is unchanged.
		Assert.Equal (90, GameData.LoadFromText (text.Replace ("<gold>80</gold>", "<gold>90</gold>")).gold);
		Assert.Equal (5, playersettings.gold);
		Assert.Equal (text, File.ReadAllText (GameData.SAVE_FILE));
		Assert.ThrowsAny<Exception> (() => GameData.LoadFromText ("<?xml version=\"1.0\"?><!DOCTYPE GameData [<!ENTITY g \"9\">]><GameData><gold>&g;</gold></GameData>"));
	}

	[Fact]
	public void PlayerLevelsUpWhenXpReaches50TimesLevel () {
		playersettings.level = 3;
		playersettings.xp = 149;
		GameData.getInstance ().save ();
		Engine.Load ("City");
		Game.Frames (1);
		// 149 is below 50 × 3 = 150, so there is no level-up. At 150 the level becomes 4 and xp
		// returns to 0.
		Assert.Equal (3, playersettings.level);
		playersettings.xp = 150;
		Game.Frames (1);
		Assert.Equal ((4, 0f), (playersettings.level, playersettings.xp));
	}
}
