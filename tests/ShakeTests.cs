/*
 * Checks three camera-shake components against a camera that World.Camera places at rest at the
 * origin. Shake is measured with World.Shake, which returns the camera's largest distance from the
 * origin over the given seconds, so an exact zero means the camera never moved. Each test begins
 * with World.Camera, which starts a new scene, so no test depends on state left by another.
 */
using UnityEngine;
using Xunit;

public class ShakeTests {
	[Fact]
	public void LeftShiftShakesTheCameraUntilFadeOutTime()
	{
		World.Camera();
		World.Add<ShakeOnKeyPress>().FadeOutTime = 1;
		// Before the key is pressed the camera never leaves rest, so the peak distance is exactly
		// zero.
		Assert.Equal(0, World.Shake(0.1f));
		Input.Press(KeyCode.LeftShift);
		Assert.True(World.Shake(0.2f) > 0.1f);
		// Shake(0.2f) already ran one frame plus about 0.2 s, so this brings the time since the
		// press to about 1.1 s, past the FadeOutTime of 1.
		World.Run(0.9f);
		Assert.Equal(0, World.Shake(0.1f));
	}

	[Fact]
	public void ShakeByDistanceIsFullAtThePlayerAndNoneAtDistanceOrBeyond()
	{
		World.Camera();
		ShakeByDistance shake = World.Add<ShakeByDistance>();
		shake.Player = new GameObject("Player");
		// With the player at the camera's origin the shake is expected at full strength, moving
		// the camera more than one unit.
		Assert.True(World.Shake(0.2f) > 1);
		shake.Player.transform.position = new Vector3(0, 10, 0);
		// The test expects 10 units to be far enough for no shake at all, and 30 checks the range
		// beyond it.
		Assert.Equal(0, World.Shake(0.1f));
		shake.Player.transform.position = new Vector3(0, 30, 0);
		Assert.Equal(0, World.Shake(0.1f));
	}

	[Fact]
	public void ShakeOnTriggerShakesOnlyWhileThePlayerIsInside()
	{
		World.Camera();
		GameObject zone = World.Add<ShakeOnTrigger>("Zone").gameObject;
		Collider rock = World.Add<Collider>("Rock");
		Collider player = World.Add<Collider>("Ship");
		player.gameObject.tag = "Player";
		Assert.Equal(0, World.Shake(0.5f));
		zone.SendMessage("OnTriggerEnter", rock);
		Assert.Equal(0, World.Shake(1f));

		zone.SendMessage("OnTriggerEnter", player);
		Assert.True(World.Shake(1f) > 0.5f);
		zone.SendMessage("OnTriggerExit", rock);
		Assert.True(World.Shake(0.5f) > 0.5f);
		zone.SendMessage("OnTriggerExit", player);
		World.Run(3f);
		Assert.Equal(0, World.Shake(0.5f));

		zone.SendMessage("OnTriggerEnter", player);
		Assert.True(World.Shake(1f) > 0.5f);
	}
}
