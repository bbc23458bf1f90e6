/*
 * Starts on a fresh Title and checks the high score, the chosen character, the banner request, the
 * buttons leading to other scenes with their full-screen ad, the store link and ClearData.
 */
using UnityEngine;
using Xunit;

public class TitleTests : HostTest {
	[Fact]
	public void ShowsHighScoreAndCharacter_AsksForTheBanner_AndKotaroBounces() {
		Assert.Equal("0M", Text("HiScoreText"));
		Assert.Equal("kotaro1", Kotaro.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("ad: show Banner320x50", output.ToString());
		Run("wait 0.2", "touch Ground");
		Assert.Equal(7f, Velocity.y);
	}

	[Fact]
	public void Start_LoadsTheGameAfterTheFade() {
		// The game is still on Title at 0.4 s and loaded by 0.5 s, once the fade interval has
		// passed.
		Run("click ButtonStart", "wait 0.4");
		Assert.Equal("Title", Host.Scene);
		Run("wait 0.1");
		Assert.Equal("Game", Host.Scene);
	}

	[Theory]
	[InlineData("ButtonHowTo", "Howto")]
	[InlineData("ButtonChara", "Character")]
	public void Button_LoadsItsScene_WithTheFullScreenAd(string button, string scene) {
		Run("click " + button, "wait 0.5");
		Assert.Equal(scene, Host.Scene);
		Assert.Contains("ad: show full screen", output.ToString());
	}

	[Fact]
	public void More_OpensTheStoreSearch() {
		Run("click ButtonMore");
		Assert.Contains("url: market://search?q=柴犬 + コタロー + Examplestudio Ltd.", output.ToString());
	}

	[Fact]
	public void ClearData_ErasesScoreCoinsAndCharacters_AndTheCoinsStayGone() {
		PlayerPrefs.SetInt("highScore", 30);
		PlayerPrefs.SetInt("haveCoin", 50);
		PlayerPrefs.SetInt("hana", 1);
		PlayerPrefs.SetString("Chara", "hana");
		// The in-memory coin count is set too, so the test shows ClearData clears it as well and
		// the Game scene shows 0, not 50.
		CoinManage.coin = 50;
		Run("click ClearData");
		foreach (string key in new[] { "highScore", "haveCoin", "hana", "Chara" }) Assert.False(PlayerPrefs.HasKey(key));
		Run("click ButtonStart", "wait 0.6");
		Assert.Equal("0", Text("CoinText"));
	}
}
