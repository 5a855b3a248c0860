/*
 * Checks the touch camera of the "ground" scene in one running sequence, each gesture starting
 * from where the last one left the camera.
 */
using UnityEngine;
using Xunit;

public class GroundTests : SceneTest {

	[Fact]
	public void oneFingerPansAMovePastTheBorderIsRefusedAndAPinchZoomsWithinLimitsATwistTurnsOnlyWhileTheFingersTurn() {
		Scenes.start("ground");
		Camera camera = Camera.main;
		Vector3 start = camera.transform.position;
		Scenes.touch(new Vector2(960, 540));
		Scenes.touch(new Vector2(960, 640));
		Vector3 panned = camera.transform.position;
		Assert.True(panned.z < start.z - 0.5f);
		Assert.Equal(start.y, panned.y);

		Scenes.step();
		Scenes.touch(new Vector2(960, 540));
		// This drag would carry the camera past its border, so the move is refused as a whole and
		// z stays at the panned value.
		Scenes.touch(new Vector2(960, -9460));
		Assert.Equal(panned.z, camera.transform.position.z);

		Scenes.step();
		Scenes.touch(new Vector2(860, 540), new Vector2(1060, 540));
		// Pinching from 200 to 40 pixels apart clamps the field of view at 70; spreading across
		// the full 1920 clamps it at 20.1.
		Scenes.touch(new Vector2(940, 540), new Vector2(980, 540));
		Assert.Equal(70f, camera.fieldOfView);
		Scenes.touch(new Vector2(0, 540), new Vector2(1920, 540));
		Assert.Equal(20.1f, camera.fieldOfView);

		Scenes.touch(new Vector2(0, 440), new Vector2(1920, 640));
		float turned = camera.transform.eulerAngles.y;
		Assert.NotEqual(0f, turned);
		// The same finger positions again mean the pair has not turned, so the yaw must stay where
		// the first twist left it.
		Scenes.touch(new Vector2(0, 440), new Vector2(1920, 640));
		Assert.Equal(turned, camera.transform.eulerAngles.y, 3);
	}
}
