/*
 * Writes a cloud save as JSON into slot0 of the test's storage and runs Scenes.load. It then
 * checks what the load reports and what it stores in PlayerPrefs: the stadium, and base and parts
 * colours taken from a skin potion or else from the dragon's stats.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LoadTests : SceneTest {

	void save(string pet) {
		File.WriteAllText(Path.Combine(storage, "cloud", "slot0"), "{\"pet\":{" + pet + "}}");
	}

	[Fact]
	public void savedSlotStoresColoursAndStadiumAndNoSlotFailsWritingNothing() {
		// With no slot file the load reports failure and sets neither stadium nor baseColor.
		LoadData missing = Scenes.load();
		Assert.True(missing.getFailure());
		Assert.False(missing.getSuccess());
		Assert.False(PlayerPrefs.HasKey("stadium") || PlayerPrefs.HasKey("baseColor"));

		save("\"pet_stadium\":\"TEEN\",\"pet_skin_potions\":{\"insXBLACK_PINKX01\":true}");
		LoadData data = Scenes.load();
		Assert.True(data.getSuccess());
		Assert.False(data.getLoading());
		Assert.Equal(0x111111, PlayerPrefs.GetInt("baseColor"));
		Assert.Equal(0xE723F3, PlayerPrefs.GetInt("partsColor"));
		Assert.Equal("TEEN", PlayerPrefs.GetString("stadium"));
	}

	[Theory]
	[InlineData("\"insXBLACK_PINKX01\":true,\"insXPURPLE_GOLDENX01\":true", 0x62097B, 0xFFE500)]
	[InlineData("\"insXHATCH_COLORX01\":true,\"insXBLACK_WHITEX01\":true", 0x123456, 0xFF)]
	[InlineData("\"insXBLACK_WHITEX01\":false", 0x123456, 0xFF)]
	public void purpleGoldenWinsAndHatchColorOrNoPotionKeepTheDragonsColours(string potions, int baseColor, int partsColor) {
		// 1193046 and 255 are 0x123456 and 0xFF, the dragon's own colours, which the last two
		// cases expect to be kept.
		save("\"pet_skin_potions\":{" + potions + "},\"dragon\":{\"dragon_stats\":{\"colorBase\":1193046,\"colorParts\":255}}");
		Scenes.load();
		Assert.Equal(baseColor, PlayerPrefs.GetInt("baseColor"));
		Assert.Equal(partsColor, PlayerPrefs.GetInt("partsColor"));
	}
}
