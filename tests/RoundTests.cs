/*
 * Drives the game through scripted commands: waits, clicks on menu methods, key presses, and
 * trigger or collision events. It then checks the static fields of GameManager, TouchMove and
 * Menus, which objects are active, and the values kept through ES2. Most tests begin with
 * StartMain. The splash test loads its own scene instead, and CarHitEndsTheRoundAndSaves calls
 * Reset to check what a restart shows. Rounds end when a car from RoundWithCar or NextCar is
 * entered into the player.
 */
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
	[Fact]
	public void SplashFadesInThenLoadsMainGameWhoseFaderTurnsOff()
	{
		Scenes.Load("Splash");
		// Each check falls just either side of an expected change. The fader has faded in by 2.1 s
		// and is opaque at 6.1 s. GameManager is still absent at 6.1 s and present at 8.1 s. The
		// fader is still enabled at 10.0 s and off by 10.2 s.
		Run("wait 2.1");
		Assert.Equal("alpha=0 enabled=True", Find("fader").GetComponent<UnityEngine.UI.Image>().ToString());
		Run("wait 4");
		Assert.Equal(1, Find("fader").GetComponent<UnityEngine.UI.Image>().alpha);
		Assert.Null(Find("GameManager"));
		Run("wait 2");
		Assert.NotNull(Find("GameManager"));
		Run("wait 1.9");
		Assert.True(Find("fader").GetComponent<UnityEngine.UI.Image>().enabled);
		Run("wait 0.2");
		Assert.False(Find("fader").GetComponent<UnityEngine.UI.Image>().enabled);
	}

	[Fact]
	public void SavedProgressLoadsAndShows()
	{
		StartMain();
		// 250 is the coin count shown before anything is saved, so the second StartMain must show
		// the values just saved.
		Assert.Equal("250", Text("coinsText"));
		ES2.Save<int>(40, "coins");
		ES2.Save<long>(7, "highScore");
		ES2.Save<long>(9, "highCrossings");
		StartMain();
		Assert.Equal("40", Text("coinsText"));
		Assert.Equal("40", Text("coinsBUYText"));
		Assert.Equal("BEST  7", Text("highScoreText"));
		Assert.Equal("TOTAL CROSSINGS  :  9", Text("TotalCrossings"));
		// scoreText must follow a changed score within one 0.02 s step, not only at start.
		GameManager.score = 3;
		Run("wait 0.02");
		Assert.Equal("3", Text("scoreText"));
	}

	[Fact]
	public void PlayStartsARound()
	{
		StartMain();
		GameManager.score = 5;
		// The player is moved off z = 0 so the next assertion shows that Play puts it back at
		// once, before any wait.
		Find("player").transform.position = new Vector3(0, 0, -9);
		Run("click Menus.Play");
		Assert.Equal(0, Find("player").transform.position.z);
		Run("wait 0.5");
		Assert.True(TouchMove.gameOn);
		Assert.Equal(0, GameManager.score);
		Assert.True(On("mainPanel") && On("savedButton") && On("enemiesGO"));
		Assert.True(Find("mainPanel").GetComponent<Animator>().GetBool("exit"));
		// Starting a round must cache exactly one rewarded video.
		Assert.Equal(1, Count("cache rewarded video"));
		// The main panel stays active through its exit animation and is off by 0.62 s after Play.
		Run("wait 0.12");
		Assert.False(On("mainPanel"));

		// A revived run keeps its score.
		Menus.saved = true;
		GameManager.score = 5;
		Run("click Menus.Play");
		Assert.Equal(5, GameManager.score);
	}

	[Fact]
	public void PlayerRunsAndTurnsOutsideProtectors()
	{
		StartMain();
		Run("wait 0.5");
		Assert.Equal(0, Find("player").transform.position.z);
		Run("click Menus.Play", "wait 0.5");
		// After 0.5 s of running, the player is near z = -6, checked to one decimal place.
		Assert.Equal(-6, Find("player").transform.position.z, 1);
		Assert.True(Find("player01").GetComponent<Animator>().GetBool("running"));

		// Space sets ups and turns rotateObject to 180 degrees, which brings the player back to
		// between z = 0 and 0.5.
		Run("key space", "wait 0.5");
		Assert.True(TouchMove.ups);
		Assert.Equal(180, Find("rotateObject").transform.eulerAngles.y);
		Assert.InRange(Find("player").transform.position.z, 0, 0.5);

		// While the player stays in a protector, space leaves the direction as it was; after exit,
		// space turns it back to 0 degrees.
		Run("stay player protector", "key space");
		Assert.True(TouchMove.ups);
		Run("exit player protector", "key space");
		Assert.False(TouchMove.ups);
		Assert.Equal(0, Find("rotateObject").transform.eulerAngles.y);
	}

	[Fact]
	public void MarkersScoreInTurn()
	{
		StartMain();
		// Meeting turner2 scores 1 and sets ups. Meeting it again after space adds nothing.
		// turner1 then clears ups, and the next turner2 brings the score to 3, matching
		// highCrossings.
		Run("click Menus.Play", "collide player turner2");
		Assert.Equal(1, GameManager.score);
		Assert.True(TouchMove.ups);
		Run("key space", "collide player turner2");
		Assert.Equal(1, GameManager.score);
		Run("collide player turner1");
		Assert.False(TouchMove.ups);
		Run("collide player turner2");
		Assert.Equal(3, GameManager.score);
		Assert.Equal(3, GameManager.highCrossings);

		// Total crossings add up across rounds.
		Run("click Menus.Retry", "collide player turner1");
		// Retry clears the score, so one marker gives 1 while highCrossings rises from 3 to 4.
		Assert.Equal(1, GameManager.score);
		Assert.Equal(4, GameManager.highCrossings);

		// Marker 2 scores after marker 1 when the player runs forward into it too.
		Run("key space", "collide player turner2");
		Assert.Equal(2, GameManager.score);
	}

	[Fact]
	public void CarHitEndsTheRoundAndSaves()
	{
		StartMain();
		string car = RoundWithCar();
		GameManager.score = 3;
		GameManager.highCrossings = 4;
		Run($"enter {car} player");
		Assert.False(TouchMove.gameOn);
		Run("wait 0.02");
		Assert.True(On("GOPanel") && On("savedButton"));
		// The car that hit the player is switched off, and Menus.gameOver is still false.
		Assert.False(On(car));
		Assert.False(Menus.gameOver);
		// The hit must write the current highScore and highCrossings to ES2 and leave coins at the
		// default 250.
		Assert.Equal(3, ES2.Load<long>("highScore"));
		Assert.Equal(4, ES2.Load<long>("highCrossings"));
		Assert.Equal(250, ES2.Load<int>("coins"));

		// The best is not lowered by a weaker round.
		string next = RoundWithCar();
		GameManager.score = 1;
		Run($"enter {next} player", "wait 0.02");
		Assert.True(On("GOPanel") && !TouchMove.gameOn);
		Assert.Equal(3, GameManager.highScore);
		Assert.Equal(3, ES2.Load<long>("highScore"));

		// They show again after a restart.
		Reset();
		StartMain();
		// After Reset, the texts must show 3 and 4, the values the hits saved.
		Assert.Equal("BEST  3", Text("highScoreText"));
		Assert.Equal("TOTAL CROSSINGS  :  4", Text("TotalCrossings"));
	}

	[Fact]
	public void RetryStartsANewRound()
	{
		StartMain();
		Run($"enter {RoundWithCar()} player", "wait 0.02");
		// This score is set after game over and must be cleared by Retry. The GO panel stays up
		// for its exit and is gone by 0.62 s.
		GameManager.score = 2;
		Run("click Menus.Retry", "wait 0.5");
		Assert.True(TouchMove.gameOn);
		Assert.Equal(0, GameManager.score);
		Assert.False(On("freeGiftWindow"));
		Assert.True(On("GOPanel"));
		Run("wait 0.12");
		Assert.False(On("GOPanel"));
	}

	[Fact]
	public void SaveMeGoesOnOnceARun()
	{
		StartMain();
		Run($"enter {RoundWithCar()} player", "wait 0.02");
		GameManager.score = 4;
		// SaveMe resumes the round with its score. The next game over hides savedButton, and the
		// Retry after that still reports score 4.
		Run("click Menus.SaveMe");
		Assert.True(TouchMove.gameOn);
		Run($"enter {NextCar()} player", "wait 0.02");
		Assert.True(On("GOPanel"));
		Assert.False(On("savedButton"));
		Run("click Menus.Retry");
		Assert.Equal(4, GameManager.score);
		Assert.False(On("savedButton"));
	}

	[Fact]
	public void HomeReturnsToTheMainPanel()
	{
		StartMain();
		Run($"enter {RoundWithCar()} player", "wait 0.02", "click Menus.SaveMe");
		Run("click Menus.Home");
		Assert.True(On("mainPanel") && On("savedButton"));
		Assert.True(Find("mainPanel").GetComponent<Animator>().GetBool("enter"));
		Assert.False(Menus.saved);
		// Twenty trips Home in all must show between 1 and 19 interstitials, with as many caches
		// as shows.
		for (int i = 0; i < 19; i++)
			Run("click Menus.Home");
		int shown = Count("show interstitial");
		Assert.InRange(shown, 1, 19);
		Assert.Equal(shown, Count("cache interstitial"));
	}

	[Fact]
	public void RewardedVideoEarnsTheNextGameOversGift()
	{
		StartMain();
		Run("click Menus.RewardVideo");
		Run($"enter {RoundWithCar()} player", "wait 0.02");
		Assert.True(On("freeGiftWindow"));
		// The gift is the rise in coins over 250. It must lie in 5 to 20, be shown as "+ n", and
		// be saved.
		int gift = GameManager.coins - 250;
		Assert.InRange(gift, 5, 20);
		Assert.Equal("+ " + gift, Text("freeGiftText"));
		Assert.Equal(GameManager.coins, ES2.Load<int>("coins"));

		// A video that RewardVideo did not ask for, and the next game over, pay nothing.
		ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.HomeScreen);
		Run("click Menus.Retry");
		Run($"enter {NextCar()} player", "wait 0.02");
		Assert.True(On("GOPanel") && !TouchMove.gameOn);
		Assert.Equal(250 + gift, GameManager.coins);
	}
}
