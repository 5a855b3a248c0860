using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ArSceneTests : SceneTest {

	/// <summary>
	/// Compares r, g and b within 1e-4 and requires alpha to be 0.1 on every material checked, the
	/// white third one included.
	/// </summary>
	static void same(float r, float g, float b, Color color) {
		Assert.Equal(new[] { r, g, b, 0.1f }, new[] { color.r, color.g, color.b, color.a }, (x, y) => System.Math.Abs(x - y) < 1e-4);
	}

	[Fact]
	public void stadiumsModelSpawnsOnTheMarker() {
		PlayerPrefs.SetString("stadium", "TEEN");
		Scenes.start("ar");
		Transform dragon = GameObject.Find("teen(Clone)").transform;
		Assert.Same(GameObject.Find("ImageTarget").transform, dragon.parent);
		Assert.Equal(0.1f, dragon.localScale.x);
	}

	[Theory]
	[InlineData("ar", "ELDER", "baby(Clone)")]
	[InlineData("regular", null, "baby_regular(Clone)")]
	public void unknownOrMissingStadiumSpawnsTheBaby(string scene, string stadium, string model) {
		if (stadium != null) {
			PlayerPrefs.SetString("stadium", stadium);
		}
		Scenes.start(scene);
		Assert.NotNull(GameObject.Find(model));
	}

	static Material[] colouredAs(string stadium, string model) {
		PlayerPrefs.SetString("stadium", stadium);
		// 0x3366CC unpacks to 51, 102 and 204 out of 255, that is 0.2, 0.4 and 0.8; 0xFF0011 gives
		// 1, 0 and 17/255.
		PlayerPrefs.SetInt("baseColor", 0x3366CC);
		PlayerPrefs.SetInt("partsColor", 0xFF0011);
		Scenes.start("ar");
		return on<Renderer>(model).materials;
	}

	[Fact]
	public void storedColoursAreUnpackedIntoTheMaterials() {
		Material[] materials = colouredAs("BABY", "baby(Clone)");
		same(0.2f, 0.4f, 0.8f, materials[0].color);
		same(1, 0, 17 / 255f, materials[1].color);
		same(1, 1, 1, materials[2].color);
	}

	[Fact]
	public void adultSwapsBaseAndPartsAndAnotherStadiumLightensAll() {
		Material[] materials = colouredAs("ADULT", "adult(Clone)");
		same(1, 0, 17 / 255f, materials[0].color);
		same(0.2f, 0.4f, 0.8f, materials[1].color);

		// ELDER is no known stadium, so the baby model spawns, but its first two materials come
		// out 0.001 higher per channel than with BABY while the third stays white.
		materials = colouredAs("ELDER", "baby(Clone)");
		same(0.201f, 0.401f, 0.801f, materials[0].color);
		same(1, 0.001f, 17 / 255f + 0.001f, materials[1].color);
		same(1, 1, 1, materials[2].color);
	}

	[Fact]
	public void withoutStoredColoursOneBaseChannelIsStrong() {
		PlayerPrefs.SetString("stadium", "BABY");
		Scenes.start("ar");
		Color color = on<Renderer>("baby(Clone)").materials[0].color;
		// The channels are scaled back to 0 to 255 with half a step of slack: exactly one must
		// fall in 150 to 255 and the other two in 30 to 50.
		float[] channels = { color.r * 255, color.g * 255, color.b * 255 };
		Assert.Single(channels, c => c >= 149.5f && c <= 255.5f);
		Assert.Equal(2, channels.Count(c => c >= 29.5f && c <= 50.5f));
	}

	[Fact]
	public void clickOnTheVisibleDragonPlaysAnAnimationAndItsSound() {
		Scenes.start("ar");
		Animation animation = on<Animation>("baby(Clone)");
		// Before Scenes.marker(true) the dragon is not shown, so a centre click starts no
		// animation.
		Scenes.click(960, 540);
		Scenes.wait(0.2f);
		Assert.Null(animation.playing);

		Scenes.marker(true);
		Scenes.click(960, 540);
		Scenes.wait(0.2f);
		string[] eleven = { "Fun1", "Fun2", "Fun3", "Fun4", "Fun5", "Fun6", "idle07", "idle08", "idle09", "idle10", "idle11" };
		Assert.Contains(animation.playing, eleven);
		// One of the four sounds audio2 to audio5 must have been printed.
		Assert.Matches(@"\[sound\] audio[2-5]", printed);
	}

	[Fact]
	public void muteSilencesTheClick() {
		PlayerPrefs.SetInt("mute", 1);
		Scenes.start("ar");
		Scenes.marker(true);
		Scenes.click(960, 540);
		Scenes.wait(0.2f);
		Assert.NotNull(on<Animation>("baby(Clone)").playing);
		Assert.DoesNotContain("[sound]", printed);
	}

	[Fact]
	public void idleGagAppearsWithTheFartFadesAndGoes() {
		Scenes.start("ar");
		Scenes.marker(true);
		// After 40 seconds with the marker visible there is no gag yet, but within the next 6 it
		// appears, parented to the image target.
		Scenes.wait(40);
		Assert.Null(GameObject.Find("shit(Clone)"));
		Scenes.wait(6);
		GameObject gag = GameObject.Find("shit(Clone)");
		Assert.Same(GameObject.Find("ImageTarget").transform, gag.transform.parent);
		Assert.Contains("[sound] sound_fart", printed);
		Assert.Equal(1f, gag.GetComponent<Renderer>().material.color.a);
		// Its alpha falls from 1 to 0 within 3.5 seconds, and a second later the object is gone.
		Scenes.wait(3.5f);
		Assert.Equal(0f, gag.GetComponent<Renderer>().material.color.a);
		Scenes.wait(1);
		Assert.Null(GameObject.Find("shit(Clone)"));
	}

	[Fact]
	public void exitLeavesForTheMenu() {
		Scenes.start("ar");
		new GameObject("_AdBannerObserver");
		Scenes.click(90, 990);
		Assert.Equal(1, PlayerPrefs.GetInt("backFromGameplay"));
		Assert.Null(GameObject.Find("_AdBannerObserver"));
		Assert.Equal("Menu", SceneManager.asked);
	}

	[Fact]
	public void screenshotIsWrittenAndItsDialogShowsHalfASecondLater() {
		Scenes.start("ar");
		Scenes.click(100, 90);
		Assert.Contains("[sound] shutter", printed);
		// Exactly one PNG must be in storage, named screenshot plus digits shaped as
		// yyyy-MM-dd_HH-mm-ss.
		Assert.Matches(@"screenshot\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d\.png$", Directory.GetFiles(storage).Single(f => f.EndsWith(".png")));
		Scenes.wait(0.4f);
		Assert.DoesNotContain(Strings.getScreenShot(language), GUI.boxes);
		Scenes.wait(0.2f);
		Assert.Contains(Strings.getScreenShot(language), GUI.boxes);
		Scenes.click(960, 480);
		Scenes.step();
		Assert.DoesNotContain(Strings.getScreenShot(language), GUI.boxes);
	}

	[Fact]
	public void markerHintShowsInTheSystemLanguageWhileTheMarkerIsOff() {
		Scenes.start("ar");
		Assert.Contains(Strings.getMarkerInfo(language), GUI.boxes);
		Scenes.marker(true);
		Assert.Empty(GUI.boxes);

		CultureInfo culture = CultureInfo.CurrentUICulture;
		// The culture is put back before any assert runs, so a failing assert cannot leave Polish
		// set for later tests.
		CultureInfo.CurrentUICulture = new CultureInfo("pl-PL");
		Scenes.start("ar");
		CultureInfo.CurrentUICulture = culture;
		Assert.Equal(new[] { Strings.getMarkerInfo("Polish") }, GUI.boxes);
		Assert.NotEqual(Strings.getMarkerInfo("English"), Strings.getMarkerInfo("Polish"));
	}

	[Fact]
	public void gameSetsFirstPromoOnlyWhenAbsentAndScalesTheGui() {
		Scenes.start("ar");
		Assert.Equal(1, PlayerPrefs.GetInt("first_promo"));
		PlayerPrefs.SetInt("first_promo", 0);
		Scenes.start("ar");
		Assert.Equal(0, PlayerPrefs.GetInt("first_promo"));
		// Shrinking the screen to 960 by 540 must bring the GUI matrix's x and y scale to 0.5
		// after one step.
		Screen.width = 960;
		Screen.height = 540;
		Scenes.step();
		Assert.Equal(new[] { 0.5f, 0.5f }, new[] { GUI.matrix.m00, GUI.matrix.m11 });
	}
}
