/*
 * Drives the two-player Arena scene through Game's frame loop and checks movement, hits, remote
 * state, death and respawn, the bars and sent messages. Enter seeds the static playersettings,
 * starts the scene and caches both players' playernetwork components in static fields. Every test
 * then feeds axes, touches or NetworkView messages and reads HP, MP, UI and lastSent. Because that
 * state is static, each test calls Enter first, and the tests rely on Game.cs running them one at
 * a time.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class ArenaTests {
	/// <summary>
	/// Reassigned by each Enter, so they always point into the scene loaded last.
	/// </summary>
	static playernetwork Local, Other;

	/// <summary>
	/// Game.Start saves the playersettings values and the scene's Start loads them back, so they
	/// must be set before it runs.
	/// </summary>
	static void Enter () {
		playersettings.level = playersettings.swordlevel = 1;
		playersettings.skillslevel = 2;
		playersettings.potionlevel = 3;
		playersettings.xp = 0;
		Game.Start ("Arena");
		Game.Frames (1);
		Local = GameObject.Find ("Player1").GetComponent<playernetwork> ();
		Other = GameObject.Find ("Player2").GetComponent<playernetwork> ();
	}

	[Fact]
	public void LocalPlayerMovesAndHitsTheOtherOnceASwing () {
		Enter ();
		Assert.True (Local.thiscamera.enabled && Local.mycanvas.enabled);
		Assert.False (Other.thiscamera.enabled || Other.mycanvas.enabled);
		CrossPlatformInputManager.SetAxis ("Vertical", 1);
		Game.Frames (6);
		CrossPlatformInputManager.SetAxis ("Vertical", 0);
		// Six frames of full forward axis put Local at z 0.4, while Other stays at 1.5: the axis
		// drives only the local player.
		Assert.Equal (0.4f, Local.transform.position.z, 0.001f);
		Assert.Equal (1.5f, Other.transform.position.z);
		// Clones of one prefab share a name: the players still meet.
		Other.transform.position = new Vector3 (0, 0, 9);
		Game.Frames (1);
		Other.name = Local.name;
		Other.transform.position = new Vector3 (0, 0, 1.5f);
		Local.time = 0;
		// A touch that begins at height 0 and moves to 300 makes one 300-unit upward swipe, which
		// is a swing.
		Game.Touch (TouchPhase.Began, 0);
		Game.Touch (TouchPhase.Moved, 300);
		Game.Frames (1);
		// Other has lost HP one frame after the swipe, and 15 more frames leave its HP unchanged,
		// so one swing lands one hit.
		float hp = Other.HP;
		Assert.True (hp < 100);
		Game.Frames (15);
		Assert.Equal (hp, Other.HP);
	}

	[Fact]
	public void OtherPeersStateReachesOnlyItsPlayerWhichHitsBack () {
		Enter ();
		float hp = Local.HP;
		// The same GetInfos message leaves Local's HP and animations unchanged, yet sets Other's
		// HP to 50 and its animations to 2, so received state applies only to the remote player.
		GameObject.Find ("Player1").GetComponent<NetworkView> ().Receive ("GetInfos", "5", "100", "2", "1", "1", "0", "1", "1", "False");
		Assert.Equal ((hp, 0), (Local.HP, Local.animations));
		GameObject.Find ("Player2").GetComponent<NetworkView> ().Receive ("GetInfos", "50", "100", "2", "1", "1", "1", "1", "1", "False");
		Assert.Equal ((50f, 2), (Other.HP, Other.animations));
		Game.Frames (10);
		// Ten frames later Local has lost between 10 and 20 HP to Other's hit.
		Assert.InRange (Local.HP, 80, 90);
		Assert.Equal (5, Other.skillefect.emissionRate);
	}

	[Fact]
	public void LocalPlayerDiesAndRespawnsAfter500Frames () {
		Enter ();
		Local.HP = 0;
		Game.Frames (1);
		// One frame after HP reaches 0, the death text counts from 1 and the canvas is hidden. At
		// frame 500 HP is 100.01, the text is cleared and xp is 5.
		Assert.Equal ("You DiedRespawn Time1", Local.dietext.text);
		Assert.False (Local.mycanvas.enabled);
		Game.Frames (499);
		Assert.Equal ((100 + 0.01f, "", 5f), (Local.HP, Local.dietext.text, playersettings.xp));
		Assert.True (Local.mycanvas.enabled);
	}

	[Fact]
	public void LocalBarsShowXpOfTheLevelAndMpRegenerates () {
		Enter ();
		playersettings.xp = 25;
		Local.MP = 50;
		Game.Frames (10);
		// At level 1, xp 25 half-fills the bar (25 of 50). MP rises from 50 to 55 in ten frames,
		// which is 0.5 per frame.
		Assert.Equal ((0.5f, 55f), (Local.XPbar.fillAmount, Local.MP));
	}

	[Fact]
	public void BothPlayersStateIsSent () {
		Enter ();
		Assert.StartsWith ("GetPlayerInfos(1, 0, 50, ", GameObject.Find ("Settings").GetComponent<NetworkView> ().lastSent);
		Assert.EndsWith (", 100, 0, 1, 2, 0, 3, 1, False)", GameObject.Find ("Player1").GetComponent<NetworkView> ().lastSent);
		// Only Player1's view, the local player's, has sent state; Player2's view has sent
		// nothing.
		Assert.Null (GameObject.Find ("Player2").GetComponent<NetworkView> ().lastSent);
	}
}
