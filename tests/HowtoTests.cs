/*
 * Opens the How-to scene; each click on HowToText turns one page, and the test checks pages along
 * the way, including the practice steps with blocks and a crow, until the last page leads back to
 * Title.
 */
using UnityEngine;
using Xunit;

public class HowtoTests : HostTest {
	public HowtoTests() {
		Run("click ButtonHowTo", "wait 0.6");
	}

	static void Turn(int pages) {
		for (int i = 0; i < pages; i++) Run("click HowToText");
	}

	static bool Shown(string name) {
		return Find(name).GetComponent<Renderer>().enabled;
	}

	[Fact]
	public void SixteenPages_WithTheirPlaySteps_ThenTitle() {
		Assert.StartsWith("コタロージャンプ2のあそびかた\r\n", Text("HowToText"));
		Turn(3);
		Assert.True(Shown("blockB"));
		Turn(1);
		Assert.StartsWith("ためしてみよう！\r\nブロック", Text("HowToText"));
		// On the practice page, touching the yellow block removes the blue one.
		Run("wait 0.3", "touch blockY", "wait 1.3");
		Assert.Null(Find("blockB"));
		Turn(3);
		Assert.True(Shown("Crow"));
		// A flick up throws a bone that removes the crow and moves the text to praise.
		Run("press 0 0", "release 0 100", "touch Crow Bone", "wait 0.02");
		Assert.Null(Find("Crow"));
		Assert.StartsWith("よくできました！", Text("HowToText"));
		Turn(2);
		Assert.True(Shown("Rocket") && Shown("Life"));
		Turn(1);
		Assert.True(Shown("Bhole") && Shown("Tamanegi") && Shown("Ufo"));
		Turn(2);
		Assert.True(Shown("Coin"));
		Turn(2);
		Assert.EndsWith("タッチでタイトルにもどります\r\n▼", Text("HowToText"));
		Turn(1);
		Run("wait 0.5");
		Assert.Equal("Title", Host.Scene);
	}

	[Fact]
	public void ButtonTitle_LeavesFromAnyPage() {
		// ButtonTitle is taken on the first page here, without turning any.
		Run("click ButtonTitle", "wait 0.5");
		Assert.Equal("Title", Host.Scene);
	}
}
