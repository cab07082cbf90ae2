/*
 * The Logo scene stays for 169 frames and loads City on frame 170.
 */
using UnityEngine;
using Xunit;

public class SplashTests {
	[Fact]
	public void LogoLoadsCityAfter170Frames () {
		Engine.Load ("Logo");
		Game.Frames (169);
		Assert.Equal ("Logo", Application.loadedLevelName);
		Game.Frames (1);
		Assert.Equal ("City", Application.loadedLevelName);
	}
}
