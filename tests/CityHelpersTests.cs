/*
 * Checks three City-scene helpers through transforms found by name: the ball rolling under device
 * tilt with its shadow, a camera that follows the ball, and a reflection camera. Each test
 * restarts City, so positions come from a fresh scene.
 */
using UnityEngine;
using Xunit;

public class CityHelpersTests {
	static Transform Find (string name) => GameObject.Find (name).transform;

	[Fact]
	public void TiltRollsTheBallTowardXTurningItAboutZAndTheShadowFollows () {
		Game.Start ("City");
		Vector3 start = Find ("Ball").position;
		Input.acceleration = new Vector3 (0, -1, 0);
		Game.Frames (30);
		Input.acceleration = Vector3.zero;
		Vector3 moved = Find ("Ball").position - start;
		// Thirty frames of y tilt -1 move the ball only along positive x.
		Assert.True (moved.x > 0.3f && moved.y == 0 && moved.z == 0);
		// A roll of distance x turns a radius-0.5 ball by 360·x/π degrees; the minus sign gives
		// the turn about z.
		Quaternion expected = Quaternion.Euler (0, 0, -360 * moved.x / Mathf.PI), turned = Find ("Ball").rotation;
		// An absolute quaternion dot product of 1 means the same rotation, because q and -q
		// describe the same rotation.
		Assert.Equal (1, System.Math.Abs (expected.x * turned.x + expected.y * turned.y + expected.z * turned.z + expected.w * turned.w), 4);
		Assert.Equal (Find ("Ball").position.x, Find ("Shadow").position.x);
	}

	[Fact]
	public void CameraClosesOnTheBallInXAndYAndKeepsItsZ () {
		Game.Start ("City");
		Find ("Ball").position = new Vector3 (5, 3, 0);
		Game.Frames (10);
		Vector3 camera = Find ("Camera").position;
		// After 10 frames the camera is only part way to the ball at (5, 3). After 60 it is within
		// 0.1 of the ball, and its z stays -10.
		Assert.InRange (camera.x, 0.5f, 4.5f);
		Assert.InRange (camera.y, 2.1f, 2.9f);
		Game.Frames (50);
		camera = Find ("Camera").position;
		Assert.Equal (5, camera.x, 0.1f);
		Assert.Equal (3, camera.y, 0.1f);
		Assert.Equal (-10, camera.z);
	}

	[Fact]
	public void ReflectionCameraPutsTheWaterOnItsNearPlane () {
		Game.Start ("City");
		Game.Frames (1);
		var camera = GameObject.Find ("Reflection").GetComponent<Camera> ();
		// A point at y 0, the water level, taken through the view and projection matrices lands at
		// normalized depth -1, the near plane in Unity's OpenGL-style clip space.
		Vector4 clip = camera.projectionMatrix * (camera.worldToCameraMatrix * new Vector4 (3, 0, 2, 1));
		Assert.Equal (-1, clip.z / clip.w, 3);
	}
}
