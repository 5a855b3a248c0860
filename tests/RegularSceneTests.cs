/*
 * Checks the "regular" scene. The stadium picks a *_regular model at scale 1.8, turned 180
 * degrees. A button at (1700, 100) switches to the cardboard camera and GUI. Taps, gaze, mouse
 * drags and pinches move the camera or start animations.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RegularSceneTests : SceneTest {

	[Fact]
	public void regularViewCardboardButtonAndBothExits() {
		PlayerPrefs.SetString("stadium", "BABY");
		Scenes.start("regular");
		Transform dragon = GameObject.Find("baby_regular(Clone)").transform;
		Assert.Equal(1.8f, dragon.localScale.x);
		Assert.Equal(180f, dragon.eulerAngles.y, 3);
		Assert.Equal("cameraRegular", Camera.main.gameObject.name);
		Assert.Null(GameObject.Find("cameraVR"));
		Assert.Null(GameObject.Find("guiVR"));

		// Outside VR the exit asks for scene "0" and sets backFromGameplay; in VR the same point
		// does nothing and the VR GUI's exit at (960, 166) asks for "Menu".
		Scenes.click(90, 990);
		Assert.Equal("0", SceneManager.asked);
		Assert.Equal(1, PlayerPrefs.GetInt("backFromGameplay"));

		SceneManager.asked = null;
		Scenes.click(1700, 100);
		Assert.Equal("cameraVR", Camera.main.gameObject.name);
		Assert.NotNull(GameObject.Find("guiVR"));
		Scenes.click(90, 990);
		Assert.Null(SceneManager.asked);
		Scenes.click(960, 166);
		Assert.Equal("Menu", SceneManager.asked);
	}

	[Fact]
	public void tapOnTheDragonPlaysAnAnimationBesideItNotAndAGazeTriggerDoes() {
		Scenes.start("regular");
		Animation animation = on<Animation>("baby_regular(Clone)");
		Scenes.click(100, 100);
		Assert.Null(animation.playing);
		Scenes.click(960, 540);
		Assert.NotNull(animation.playing);

		Scenes.start("regular");
		animation = on<Animation>("baby_regular(Clone)");
		Scenes.gaze();
		Assert.NotNull(animation.playing);
	}

	[Fact]
	public void mouseDragOrbitsTheModelAtItsDistanceWithinThePitchLimits() {
		PlayerPrefs.SetString("stadium", "TEEN");
		Scenes.start("regular");
		Transform camera = Camera.main.transform;
		Vector3 model = GameObject.Find("teen_regular(Clone)").transform.position;
		float yaw = camera.eulerAngles.y;
		Scenes.drag(1, 0);
		Assert.NotEqual(yaw, camera.eulerAngles.y, 1);
		// The orbit keeps the camera 12 units from the TEEN model, and the pitch clamps at 80 for
		// a drag of -100 and at 30 for +100.
		Assert.Equal(12f, Vector3.Distance(camera.position, model), 3);
		Scenes.drag(0, -100);
		Assert.Equal(80f, camera.eulerAngles.x, 2);
		Scenes.drag(0, 100);
		Assert.Equal(30f, camera.eulerAngles.x, 2);
	}

	[Fact]
	public void pinchKeepsTheTouchOrbitDistanceWithin13And35() {
		PlayerPrefs.SetString("stadium", "BABY");
		Scenes.start("regular");
		Camera.main.GetComponent<GameCamera>().mobileInput = true;
		Transform camera = Camera.main.transform;
		for (int k = 1; k <= 12; k++) {
			// Each step spreads the fingers 120 pixels wider: twelve steps drive the camera's
			// distance from the origin to its 35 cap, and closing back to 120 apart brings it to
			// 13.
			Scenes.touch(new Vector2(960 - 60 * k, 540), new Vector2(960 + 60 * k, 540));
		}
		Assert.Equal(35f, camera.position.magnitude, 3);
		for (int k = 11; k >= 1; k--) {
			Scenes.touch(new Vector2(960 - 60 * k, 540), new Vector2(960 + 60 * k, 540));
		}
		Assert.Equal(13f, camera.position.magnitude, 3);
	}
}
