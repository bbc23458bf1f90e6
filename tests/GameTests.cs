/*
 * Starts each test in the Game scene and checks jumping, steering, scoring, coins, platforms,
 * items, enemies, the bone throw, pause, game over and sharing. Items are placed with Bring from
 * prefabs held by MainCamera or CreateGround, then hit with "touch" commands; outcomes are read
 * from Kotaro's body and sprite, scene texts, PlayerPrefs and the "ad:" and "url:" lines captured
 * in output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : HostTest {
	public GameTests() {
		// Waits past the fade so the Game scene has loaded before each test body runs.
		Run("click ButtonStart", "wait 0.6");
	}

	//an item from the scene's own prefab, where Kotaro is, named as the game names it
	static GameObject Bring(GameObject prefab) {
		// Unity gives an instantiated copy the suffix "(Clone)"; without the rename, Find and
		// "touch" by prefab name would not reach it.
		GameObject item = GameObject.Instantiate(prefab, Kotaro.transform.position, Quaternion.identity) as GameObject;
		item.name = prefab.name;
		return item;
	}

	/// <summary>
	/// Rocket, Life, Bhole and Crow come from MainCamera's prefabs; Coin, blocks, Ufo and Tamanegi
	/// from CreateGround's.
	/// </summary>
	static MainCamera Camera {
		get { return Find("Main Camera").GetComponent<MainCamera>(); }
	}

	static CreateGround Box {
		get { return Find("Createbox").GetComponent<CreateGround>(); }
	}

	static float Y(string name) {
		return Find(name).transform.position.y;
	}

	//frames until Kotaro has dropped the given distance below Follow
	static void FallBelowFollow(float distance) {
		// Steps of 0.02 s, capped at 1000 steps, so a Kotaro that never falls ends the loop
		// instead of hanging the test.
		for (int i = 0; i < 1000 && Kotaro.transform.position.y >= Y("Follow") - distance; i++) Run("wait 0.02");
	}

	[Fact]
	public void JumpAndSteer() {
		// A ground touch gives 7 upward; touching again in mid-air is only reported as "no
		// contact", and a spring gives 12.
		Run("wait 0.1", "touch Ground");
		Assert.Equal(7f, Velocity.y);
		Run("wait 0.1");
		Assert.Equal("kotaro1", Kotaro.GetComponent<SpriteRenderer>().sprite.name);
		Run("touch Ground");
		Assert.Contains("no contact", output.ToString());
		Run("wait 0.8");
		Assert.Equal("kotaro2", Kotaro.GetComponent<SpriteRenderer>().sprite.name);
		Bring(Find("Ground").GetComponent<Ground>().Spring);
		Run("wait 0.02", "touch Spring");
		Assert.Equal(12f, Velocity.y);
		// Dragging right gives positive x velocity and faces right with scale x 1; dragging back
		// left reverses both.
		Run("press 0 0", "move 50 0", "move 50 0");
		Assert.True(Velocity.x > 0);
		Assert.Equal(1f, Kotaro.transform.localScale.x);
		Run("move -50 0", "move -50 0", "move -50 0");
		Assert.True(Velocity.x < 0);
		Assert.Equal(-1f, Kotaro.transform.localScale.x);
	}

	[Fact]
	public void PassingTheScoreBar_AddsAMetre() {
		// Each bar passed adds one metre and moves the bar up to the next metre, y 1.
		Run("touch ScoreBar");
		Assert.Equal("1M", Text("ScoreText"));
		Assert.Equal("SCORE: 1M", Text("ScoreText2"));
		Assert.Equal(1f, Y("ScoreBar"));
	}

	[Fact]
	public void Coins_AddOneAndTwenty_AndAreSaved() {
		// A coin adds 1 and a big coin 20, so the total and the saved haveCoin are 21.
		Bring(Box.Coin);
		Run("touch Coin");
		Assert.Null(Find("Coin"));
		Bring(Box.CoinBig);
		Run("touch CoinBig");
		Assert.Equal("21", Text("CoinText"));
		Assert.Equal(21, PlayerPrefs.GetInt("haveCoin"));
	}

	[Fact]
	public void Climbing_MovesFollowUp_AndEachCreateboxMakesAPlatform() {
		// A ground jump then a spring carries Kotaro up: three Block0 platforms appear, Follow
		// climbs to at least 5 and Ground is removed.
		Run("wait 0.1", "touch Ground", "wait 0.9");
		Bring(Find("Ground").GetComponent<Ground>().Spring);
		Run("wait 0.02", "touch Spring", "wait 0.4");
		Assert.Equal(3, Engine.Objects().Count(o => o.name.StartsWith("Block0")));
		Run("wait 1");
		Assert.True(Y("Follow") >= 5f);
		Assert.Null(Find("Ground"));
	}

	[Fact]
	public void AfterALanding_GroundOnceFalls_AndGroundTeleportJumpsAside() {
		Run("wait 0.1");
		GameObject once = Bring(Box.Block03), teleport = Bring(Box.Block04);
		float y = once.transform.position.y;
		// After landing, Block03 drops more than 0.5 and Block04 jumps sideways off x 0, compared
		// to one decimal place.
		Run("wait 0.02", "touch Block03", "touch Block04", "wait 0.5");
		Assert.True(once.transform.position.y < y - 0.5f);
		Assert.NotEqual(0f, teleport.transform.position.x, 1);
	}

	[Fact]
	public void Platforms_NarrowAndSpeedUpWithTheScore_AndEnemiesComeFrom300And800() {
		// Forty platforms at score 0 bring no enemy; at score 1000 forty more bring both, and the
		// newest moving Block02 is 0.7 wide and moves at 2 in either direction.
		for (int i = 0; i < 40; i++) Box.Create();
		Assert.Null(Find("Ufo"));
		Assert.Null(Find("Tamanegi"));
		GameMain.score = 1000;
		for (int i = 0; i < 40; i++) Box.Create();
		Run("wait 0.04");
		Assert.NotNull(Find("Ufo"));
		Assert.NotNull(Find("Tamanegi"));
		GameObject moving = Engine.Objects().Last(o => o.name == "Block02(Clone)");
		Assert.Equal(0.7f, moving.transform.localScale.x);
		Assert.Equal(2f, System.Math.Abs(moving.GetComponent<Rigidbody2D>().velocity.x));
	}

	[Fact]
	public void Rocket_BoostsIntoTheRocketWorld_ChainsWithRocketNew_AndComesBack() {
		// The rocket launches at 25, hides Ground, changes the sky colour and rides 0.4 above
		// Kotaro.
		Bring(Camera.Rocket);
		Run("touch Rocket");
		Assert.Equal(25f, Velocity.y);
		Run("wait 0.1");
		Assert.False(Find("Ground").GetComponent<Renderer>().enabled);
		Assert.NotEqual(Camera.normalColor.b, Find("Main Camera").GetComponent<UnityEngine.Camera>().backgroundColor.b);
		Assert.Equal(Kotaro.transform.position.y + 0.4f, Y("Rocket"), 3);
		// Taking RocketNew and then another rocket chains them, giving RocketPoint 2 and tinting
		// Text3.
		Run("wait 2.4", "touch RocketNew", "touch Rocket");
		Assert.Equal(2, Player.RocketPoint);
		Assert.Equal(0.88f, Find("Text3").GetComponent<UnityEngine.UI.Text>().color.r);
		Bring(Box.Coin);
		// Falling 5.2 below Follow ends the rocket world: Kotaro bounces back at 12, rocket state
		// resets to 0 and the brought coin is gone.
		FallBelowFollow(5.2f);
		Assert.Equal(12f, Velocity.y);
		Assert.False(Player.isRocketGrd);
		Assert.Equal(0, Player.RocketPoint);
		Assert.Null(Find("Coin"));
	}

	[Fact]
	public void Life_SavesKotaroOnce_FromABlackHoleAndFromAFall() {
		// A held life rides 0.35 above Kotaro; a black hole then throws him up at 11 instead of
		// swallowing him, and the life is spent.
		Bring(Camera.Life);
		Run("touch Life", "wait 0.1");
		Assert.Equal(Kotaro.transform.position.y + 0.35f, Y("Life"), 3);
		Bring(Camera.Bhole);
		Run("touch Bhole");
		Assert.Equal(11f, Velocity.y);
		Run("wait 0.6");
		Assert.False(Player.isLife);
		Assert.Null(Find("Life"));
		Bring(Camera.Life);
		Run("touch Life");
		// A second life catches a fall 6 below Follow with an upward 12, then is spent too.
		FallBelowFollow(6);
		Assert.Equal(12f, Velocity.y);
		Run("wait 1.1");
		Assert.False(Player.isLife);
	}

	[Theory]
	[InlineData("Crow", "kotaro3", 1f)]
	[InlineData("Tamanegi", "kotaro2", 0f)]
	public void CrowAndOnion_KnockKotaroDown(string enemy, string sprite, float red) {
		// Both turn the collider off and drop Kotaro at between -4 and -4.5; the crow shows
		// kotaro3 with full red, the onion kotaro2 with red 0.
		Bring(enemy == "Crow" ? Camera.Crow : Box.Tamanegi);
		Run("touch " + enemy, "wait 0.02");
		Assert.False(Kotaro.GetComponent<Collider2D>().enabled);
		Assert.True(Velocity.y < -4f && Velocity.y > -4.5f);
		Assert.Equal(sprite, Kotaro.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(red, Kotaro.GetComponent<SpriteRenderer>().color.r);
	}

	[Theory]
	[InlineData("Bhole")]
	[InlineData("Ufo")]
	public void BlackHoleAndUfo_SwallowKotaroWithoutALife(string enemy) {
		// Without a life, the collider goes off and Kotaro shrinks to scale x 0 within 0.6 s.
		Bring(enemy == "Bhole" ? Camera.Bhole : Box.Ufo);
		Run("touch " + enemy, "wait 0.6");
		Assert.False(Kotaro.GetComponent<Collider2D>().enabled);
		Assert.Equal(0f, Kotaro.transform.localScale.x);
	}

	[Theory]
	[InlineData("Crow")]
	[InlineData("Tamanegi")]
	[InlineData("Ufo")]
	public void AFlickUp_ThrowsABone_ThatRemovesTheEnemy(string enemy) {
		GameObject target = Bring(enemy == "Crow" ? Camera.Crow : enemy == "Ufo" ? Box.Ufo : Box.Tamanegi);
		// The enemy is lifted 3 units so the thrown bone can reach it before touching it.
		target.transform.position += new Vector3(0, 3, 0);
		Run("press 0 0", "release 0 100");
		// A 100-pixel flick up throws a bone 1.5 above Kotaro, compared to one decimal place.
		Assert.Equal(Kotaro.transform.position.y + 1.5f, Y("Bone"), 1);
		Run("touch " + enemy + " Bone");
		Assert.Null(Find(enemy));
	}

	[Fact]
	public void OnlyAQuickFlickOf80PixelsUp_ThrowsABone() {
		// 79 pixels is too short, and a 200-pixel release after a 0.3 s hold is too slow, so
		// neither throws a bone.
		Run("press 0 0", "release 0 79");
		Run("press 0 0", "move 0 0", "wait 0.3", "release 0 200");
		Assert.Null(Find("Bone"));
	}

	[Fact]
	public void Pause_StopsTime_AndResumes() {
		// The first click stops time and shows Pauseimg; the second sets timeScale back to 1 and
		// removes it.
		Run("click Pause");
		Vector3 kotaro = Kotaro.transform.position;
		Run("wait 1");
		Assert.Equal(kotaro, Kotaro.transform.position);
		Assert.NotNull(Find("Pauseimg"));
		Run("click Pause", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Find("Pauseimg"));
		Assert.NotEqual(kotaro, Kotaro.transform.position);
	}

	[Fact]
	public void GameOver_SavesAndShowsTheHighScore_ShowsTheBanner_AndRetryAndTitleWork() {
		// One metre then a fall: the high score of 1 is saved and shown, the camera sits 15 below
		// Follow and the top-right banner is asked for.
		Run("touch ScoreBar");
		FallBelowFollow(6);
		Run("wait 1.4");
		Assert.Equal("HIGHSCORE: 1M", Text("HiScoreText"));
		Assert.Equal(1, PlayerPrefs.GetInt("highScore"));
		Assert.Equal(Y("Follow") - 15, Y("Main Camera"));
		Assert.Contains("ad: show Banner Right Top", output.ToString());
		Run("click ButtonRetry", "wait 0.6");
		Assert.Equal("0M", Text("ScoreText"));
		FallBelowFollow(6);
		Run("wait 1.4", "click ButtonTitle", "wait 0.6");
		Assert.Equal("Title", Host.Scene);
		Assert.Equal("1M", Text("HiScoreText"));
	}

	[Fact]
	public void GameOver_KeepsAHigherHighScore_AndShowsTheFullScreenAdEveryThirdTime() {
		// A saved 5 beats every run here, so it stays; the full-screen ad appears only at the
		// third game over.
		PlayerPrefs.SetInt("highScore", 5);
		for (int i = 1; i <= 3; i++) {
			Assert.DoesNotContain("ad: show full screen", output.ToString());
			FallBelowFollow(6);
			Run("wait 1.1");
			Assert.Equal("HIGHSCORE: 5M", Text("HiScoreText"));
			Run("click ButtonRetry", "wait 0.6");
		}
		Assert.Contains("ad: show full screen", output.ToString());
	}

	[Fact]
	public void Share_OpensTwitterLineAndFacebookWithTheScore() {
		// Two bars give the 2M quoted in each share text; the Twitter text is URL-encoded and its
		// line ends right after the hashtags.
		Run("touch ScoreBar", "touch ScoreBar");
		FallBelowFollow(6);
		Run("wait 1.4", "click LogoTwitter", "click LogoLine", "click LogoFB");
		string shown = output.ToString();
		Assert.Contains("url: https://twitter.com/intent/tweet?url=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.examplestudio.Kotarojump2&text="
			+ System.Net.WebUtility.UrlEncode("【コタロージャンプ2】\r\nコタローは2Mジャンプしたよ!\r\n\r\n地味にハマる柴犬のコタローシリーズ!\r\n") + "&hashtags=" + System.Net.WebUtility.UrlEncode("柴犬のコタロー") + "\n", shown);
		Assert.Contains("url: line://msg/text/" + System.Net.WebUtility.UrlEncode("【コタロージャンプ2】\r\nコタローは2M"), shown);
		Assert.Contains("url: https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.examplestudio.Kotarojump2", shown);
	}
}
