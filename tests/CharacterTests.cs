/*
 * Opens the Character scene from Title and drives it through Host commands, checking the character
 * list, paging, choosing an owned character and buying a locked one with coins. Each test writes
 * its PlayerPrefs before Enter, because HostTest clears saved data and starts every test on Title;
 * results are read back from scene objects, their children and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CharacterTests : HostTest {
	/// <summary>
	/// Waits past the fade so the Character scene has loaded before anything is looked up in it.
	/// </summary>
	static void Enter() {
		Run("click ButtonChara", "wait 0.7");
	}

	/// <summary>
	/// Cast&lt;Transform&gt; walks only the direct children, so a character counts as locked while
	/// it carries its own child named Key.
	/// </summary>
	static bool Locked(string id) {
		return Find(id).transform.Cast<Transform>().Any(t => t.gameObject.name == "Key");
	}

	static float Alpha(string name) {
		return Find(name).GetComponent<SpriteRenderer>().color.a;
	}

	[Fact]
	public void TheList_ShowsEveryCharacter_OwnedAndLocked_WithTheCurrentOneFramed() {
		PlayerPrefs.SetInt("hana", 1);
		Enter();
		// The Waku frame is also a child of CharaBox, so it is left out of the count of 13
		// characters.
		Assert.Equal(13, Find("CharaBox").transform.Cast<Transform>().Count(t => t.gameObject.name != "Waku"));
		Assert.False(Locked("kotaro"));
		Assert.False(Locked("hana"));
		Assert.True(Locked("king"));
		Assert.Equal(0.6f, Alpha("king"));
		// With no Chara saved, the frame sits on kotaro, whose name and breed fill the panel.
		Assert.Equal(Find("kotaro").transform.position.x, Find("Waku").transform.position.x);
		Assert.Equal("コタロー", Text("Name"));
		Assert.Equal("柴犬", Text("Sort"));
	}

	/// <summary>
	/// Pages are 6 units apart: a saved kuro opens on the second page (x -6) and king on the third
	/// (x -12).
	/// </summary>
	[Theory]
	[InlineData("kuro", -6f)]
	[InlineData("king", -12f)]
	public void TheCurrentCharacter_ShowsItsPage(string id, float x) {
		PlayerPrefs.SetInt(id, 1);
		PlayerPrefs.SetString("Chara", id);
		Enter();
		Assert.Equal(x, Find("CharaBox").transform.position.x);
	}

	[Fact]
	public void ChoosingAnOwnedOne_FramesAndSavesIt_AndTitleWearsIt() {
		PlayerPrefs.SetInt("hana", 1);
		Enter();
		Run("click hana");
		Assert.Equal("ハナ", Text("Name"));
		Assert.Equal("OK", Text("Button"));
		Assert.Equal(Find("hana").transform.position.x, Find("Waku").transform.position.x);
		Run("click ButtonOK", "wait 0.6");
		Assert.Equal("Title", Host.Scene);
		Assert.Equal("hana1", Kotaro.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void BuyingALockedOne_WithEnoughCoins_MakesItOwnedAndChosen_AndElseSaysSo() {
		// choco costs 60, so 100 coins leave 40 after the purchase.
		PlayerPrefs.SetInt("haveCoin", 100);
		Enter();
		Run("click choco");
		Assert.Equal("60コイン", Text("Button"));
		Assert.StartsWith("チョコを", Text("ShopText"));
		Run("click ButtonOK", "wait 0.4");
		// ShopBox slides down to y 0 to ask, and back up to y 8 once dismissed.
		Assert.Equal(0f, Find("ShopBox").transform.position.y);
		Run("click YesBtn", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("choco"));
		Assert.Equal("choco", PlayerPrefs.GetString("Chara"));
		Assert.Equal("40", Text("CoinText"));
		Assert.Equal(40, PlayerPrefs.GetInt("haveCoin"));
		Assert.False(Locked("choco"));
		Assert.Equal(1f, Alpha("choco"));
		Run("click NoBtn", "wait 0.4");
		Assert.Equal(8f, Find("ShopBox").transform.position.y);

		// With only 40 coins left, buying maru is refused and nothing is saved or unlocked.
		Run("click maru", "click ButtonOK", "wait 0.4", "click YesBtn");
		Assert.Equal("コインがたりません。", Text("ShopText"));
		Assert.Equal(0, PlayerPrefs.GetInt("maru"));
		Assert.True(Locked("maru"));
		Assert.Equal("40", Text("CoinText"));
	}

	[Fact]
	public void Pages_MoveLeftAndRight_AndAnArrowIsOffAtItsEnd() {
		// On the first page the left arrow has its collider off and is dimmed to alpha 0.5.
		Enter();
		Assert.False(Find("ButtonL").GetComponent<Collider2D>().enabled);
		Assert.Equal(0.5f, Alpha("ButtonL"));
		Run("click ButtonR", "wait 0.3");
		Assert.Equal(-6f, Find("CharaBox").transform.position.x);
		Assert.True(Find("ButtonL").GetComponent<Collider2D>().enabled);
		Run("click ButtonR", "wait 0.3");
		Assert.Equal(-12f, Find("CharaBox").transform.position.x);
		Assert.False(Find("ButtonR").GetComponent<Collider2D>().enabled);
		Run("click ButtonL", "wait 0.3");
		Assert.Equal(-6f, Find("CharaBox").transform.position.x);
	}
}
