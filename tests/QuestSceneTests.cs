/*
 * Runs kill and boss scenes with one player, checking swipe attacks, monster hits, skill and
 * potion timing, death, spawner rearming, the pause menu and the HP bar facing. Enter resets the
 * level, quest and kill statics, starts the scene, runs one more frame and returns the Player;
 * tests then place objects, touch and count frames.
 */
using System;
using UnityEngine;
using Xunit;

public class QuestSceneTests {
	// Opens a kill or boss scene at spawn point 1, with the player spawned and the monster started.
	static Player Enter (string scene, int swordlevel) {
		playersettings.level = 1;
		playersettings.xp = 0;
		playersettings.swordlevel = swordlevel;
		playersettings.skillslevel = playersettings.potionlevel = 1;
		// Scene names ending in Boss get mission type 2, the same value the City boss button sets;
		// other scenes get 1.
		QuestGenerator.missiontype = scene.EndsWith ("Boss") ? 2 : 1;
		QuestGenerator.spawnplace = 1;
		QuestGenerator.defeatednumber = QuestGenerator.defeatnumber = 0;
		Game.Start (scene);
		Game.Frames (1);
		return Game.Get<Player> ();
	}

	[Fact]
	public void SwipeHitsTheTouchingMonsterAfter20FramesAndTheKillPays () {
		Player player = Enter ("Dungeon", 2);
		var golem = Game.Get<golem> ();
		// The golem is placed 1.5 ahead on z, in reach of the sword.
		golem.transform.position = player.transform.position + new Vector3 (0, 0, 1.5f);
		player.time = 0;
		Game.Frames (1);
		BattleManager.playerattak = false;
		Game.Touch (TouchPhase.Began, 0);
		Game.Touch (TouchPhase.Moved, 300);
		// The swipe distance recorded is the 300 units between the two touches.
		Assert.Equal (300, player.sword.GetComponent<swordcontrol> ().minSwipeDistY);
		Game.Frames (1);
		// The attack animation starts the frame after the swipe.
		Assert.Equal ("AtaqueDown", player.player.GetComponent<Animation> ().playing);
		// A golem left with 1 HP survives 18 frames and is destroyed by frame 20. The kill pays 2
		// xp and counts one defeat.
		golem.HP = 1;
		Game.Frames (18);
		Assert.Equal (1, golem.HP);
		Game.Frames (2);
		// Unity's bool conversion of an object is false once the object is destroyed.
		Assert.False (golem);
		Assert.Equal ((2f, 1), (playersettings.xp, QuestGenerator.defeatednumber));
	}

	[Theory]
	[InlineData ("Dungeon", 5, 7)]
	[InlineData ("DungeonBoss", 10, 24)]
	[InlineData ("ForestBoss", 5, 7)]
	public void MonsterHitsTheTouchingPlayerAndTheGolemBossHarder (string scene, int least, int most) {
		Player player = Enter (scene, 2);
		// The monster types differ by scene, so it is found by its Enemy tag and used through
		// dynamic.
		dynamic monster = Game.Get<MonoBehaviour> (m => m.CompareTag ("Enemy"));
		if (scene.EndsWith ("Boss"))
			Assert.Equal (200f, (float)monster.HP);
		monster.transform.position = player.transform.position + new Vector3 (0, 0, 1.5f);
		float hp = player.HP;
		// The loop stops at the first loss of at least 4 HP, or after 110 frames. That single hit
		// must cost 4.5 to 7 HP, or 9.5 to 24 from the Dungeon boss.
		for (int frame = 0; frame < 110 && player.HP > hp - 4; frame++)
			Game.Frames (1);
		Assert.InRange (hp - player.HP, least - 0.5f, most);
	}

	[Fact]
	public void SkillCostsMpWhenItEndsAndThePotionHasACooldown () {
		Player player = Enter ("Forest", 1);
		player.skill1 ();
		// The skill effect runs at 5 for 149 frames and stops at frame 150; only then does MP
		// drop, by 9.5 to 10.
		Assert.Equal (5, player.skillefect.emissionRate);
		float mp = player.MP;
		Game.Frames (149);
		Assert.Equal ((5f, 1), (player.skillefect.emissionRate, Player.skillnumber));
		Game.Frames (1);
		Assert.Equal ((0f, 0), (player.skillefect.emissionRate, Player.skillnumber));
		Assert.InRange (mp - player.MP, 9.5f, 10);
		player.HP = 50;
		// From 50 HP the first potion heals to about 70. The second is ignored during the
		// cooldown, which is still shown after 100 frames and clears within 460.
		player.hppotion ();
		player.hppotion ();
		Assert.InRange (player.HP, 70, 70.1f);
		Game.Frames (100);
		Assert.True (player.potionused && player.potionimage.fillAmount > 0.2f);
		Game.Frames (360);
		Assert.False (player.potionused);
		Assert.Equal (0, player.potionimage.fillAmount);
	}

	[Fact]
	public void PlayersDeathLoadsTheCity () {
		Enter ("Forest", 1).HP = 0;
		Game.Frames (1);
		Assert.Equal ("City", Application.loadedLevelName);
	}

	[Fact]
	public void SpawnerRearmsOnlyBeyond25 () {
		Player player = Enter ("Dungeon", 1);
		var spawner = Game.Get<enemyspawner> ();
		// Only the local player is registered.
		Assert.Single (NetworkBattleManager.players);
		// At distance 24 the spawner stays armed; past 25 it disarms. Coming back within range
		// spawns again, so two enemies exist.
		player.transform.position = spawner.transform.position + new Vector3 (0, 0, -24);
		Game.Frames (1);
		Assert.True (spawner.spawned);
		player.transform.position = spawner.transform.position + new Vector3 (0, 0, -26);
		Game.Frames (1);
		Assert.False (spawner.spawned);
		player.transform.position = spawner.transform.position + new Vector3 (0, 0, -10);
		Game.Frames (2);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Enemy").Length);
	}

	[Fact]
	public void PauseMenuShowsTheButtonsAndTheQuestsProgress () {
		Enter ("Dungeon", 1);
		var pause = Game.Get<PauseMenu> ();
		// The pause UI stays hidden until Pause. Quest shows the progress on the next frame, and
		// NotPause hides it again.
		Assert.False (pause.Buttons [0].enabled || pause.Texts [2].enabled || pause.QuestText.enabled);
		pause.Pause ();
		pause.Quest ();
		QuestGenerator.defeatednumber = 3;
		Game.Frames (1);
		Assert.True (pause.Buttons [2].enabled && pause.Images [1].enabled && pause.Texts [0].enabled);
		Assert.Equal ("Defeated Monsters 3/10", pause.QuestText.text);
		pause.NotPause ();
		Assert.False (pause.Images [2].enabled || pause.QuestText.enabled);
		pause.GoToCity ();
		Game.Frames (1);
		Assert.Equal ("City", Application.loadedLevelName);
	}

	[Fact]
	public void HpBarTurnsAboutYOnlyToFaceAwayFromThePlayer () {
		Player player = Enter ("Forest", 1);
		HPLook look = Game.Get<HPLook> ();
		Game.Frames (1);
		// The direction from the player to the bar, flattened onto the xz plane and normalized,
		// must match the bar's forward within 0.001.
		Vector3 away = look.hpbar.position - player.transform.position;
		away.y = 0;
		away.Normalize ();
		Assert.InRange (Vector3.Distance (look.hpbar.forward, away), 0, 0.001f);
	}
}
