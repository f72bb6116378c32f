/*
 * Checks the scene around a round: traffic, coin pickups, particle effects, the fighter select
 * screen, leaderboards, sharing and the program's entry point. The checks use the same GameTest
 * command script. Active counts live objects by name prefix, so "enemy0" matches both "enemy01"
 * and "enemy01L".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
	/// <summary>
	/// Only objects active in the hierarchy count.
	/// </summary>
	static int Active(string prefix) => Engine.Objects.Count(go => go.name.StartsWith(prefix) && go.activeInHierarchy);

	[Fact]
	public void TrafficDrivesOneCarALane()
	{
		StartMain();
		// No car is active 5.9 s after Play, but one lane 1 car is by 6.1 s; its name depends on
		// the side it came from.
		Run("click Menus.Play", "wait 5.9");
		Assert.Equal(0, Active("enemy"));
		Run("wait 0.2");
		string car = On("enemy01") ? "enemy01" : "enemy01L";
		Assert.True(On(car) && GameManager.lane01Ocupied);
		Assert.Equal(1, Find(car).GetComponentsInChildren<Transform>().Count(t => t.gameObject.name.StartsWith("car")));
		float x = Find(car).transform.position.x;
		Run("wait 0.5");
		// Over 0.5 s the car moves 4 units along x, checked to one decimal place, in either
		// direction.
		Assert.Equal(4, Math.Abs(Find(car).transform.position.x - x), 1);
		// Lane 1 stays taken while the other side is drawn at each of its next spawns.
		Enemies enemies = Find("enemiesGO").GetComponent<Enemies>();
		// 750 steps of 0.02 s make 15 s, with spawnLeftRight forced to the other side on each
		// step; four enemy0 cars must then be active.
		for (int frame = 0; frame < 750; frame++)
		{
			enemies.spawnLeftRight = car == "enemy01" ? 0 : 1;
			Run("wait 0.02");
		}
		Assert.Equal(4, Active("enemy0"));

		Run($"enter {car} disabler");
		Assert.False(On(car) || GameManager.lane01Ocupied);
		// Ending the game must clear every car and lane 2 within one step.
		TouchMove.gameOn = false;
		Run("wait 0.02");
		Assert.Equal(0, Active("enemy"));
		Assert.False(GameManager.lane02Ocupied);
	}

	[Fact]
	public void CoinPickupPaysAndComesBack()
	{
		StartMain();
		Run("click Menus.Play", "enter player coin");
		Assert.Equal(251, GameManager.coins);
		Assert.False(On("coin"));
		Assert.NotNull(Find("particleCoin(Clone)"));
		Assert.Equal(1, Count("sound: sound2"));
		// The coin returns between 9.9 and 10.1 s after pickup, at z = -6 or -16.
		Run("wait 9.9");
		Assert.False(On("coin"));
		Run("wait 0.2");
		Assert.True(On("coin"));
		Assert.Contains(Find("coin").transform.position.z, new[] { -6f, -16f });

		// Sound off plays nothing; after the round no coin comes back.
		BaseSoundController.soundOn = false;
		Run("enter player coin");
		TouchMove.gameOn = false;
		Run("wait 11");
		// Only the first pickup made a sound, and with gameOn false the coin stays away past 11 s.
		Assert.Equal(1, Count("sound: "));
		Assert.False(On("coin"));
	}

	[Fact]
	public void EffectsRestartTheirParticlesAndRemoveThemselves()
	{
		StartMain();
		Run("click Menus.Play", "enter player coin");
		ParticleSystem[] systems = Find("particleCoin(Clone)").GetComponentsInChildren<ParticleSystem>();
		Assert.Equal(2, systems.Length);
		// Both particle systems start stopped and emit after one step. The effect is still present
		// at 1.42 s and gone at 1.62 s.
		Assert.All(systems, ps => Assert.False(ps.enableEmission || ps.isPlaying));
		float spin = Find("spinner").transform.eulerAngles.y;
		Run("wait 0.02");
		Assert.All(systems, ps => Assert.True(ps.enableEmission && ps.isPlaying));
		Run("wait 1.4");
		Assert.NotNull(Find("particleCoin(Clone)"));
		Run("wait 0.2");
		Assert.Null(Find("particleCoin(Clone)"));
		// The spinner turns 75 degrees per second over the 1.62 s waited, 121.5 degrees, compared
		// with no decimals.
		Assert.Equal(spin + 75 * 1.62, Find("spinner").transform.eulerAngles.y, 0);
	}

	[Fact]
	public void FighterScreenOpensWithSavedPadlocks()
	{
		// Character 3 is saved as owned and character 4 as not, so lock3 is hidden while lock2 and
		// lock4 show.
		ES2.Save<bool>(true, "char03Owned");
		ES2.Save<bool>(false, "char04Owned");
		StartMain();
		Run("click Menus.WalkersMenu", "wait 0.02");
		Assert.False(On("mainCameras") || On("mainCanvas"));
		Assert.True(On("charSelectScreen") && On("lock2") && On("lock4"));
		Assert.False(On("lock3"));
		Assert.Equal(1, Active("lockParticle(Clone)"));
		Run("click Menus.WalkersMenuEXIT");
		Assert.True(On("mainCameras") && On("mainCanvas"));
		Assert.False(On("charSelectScreen"));
	}

	[Fact]
	public void ChoosingAFighterShowsBuyOrPlay()
	{
		StartMain();
		// CheckChar takes a character number and price. A price of 100 shows the buy button and
		// price text; a price of 0 shows play.
		Run("click Menus.WalkersMenu", "click CharacterSelectScript.CheckChar 2 100", "wait 0.02");
		Assert.Equal("100", Text("priceText"));
		Assert.True(On("buyButton"));
		Assert.False(On("playButton"));
		Run("click CharacterSelectScript.CheckChar 1 0");
		Assert.True(On("playButton"));
		Assert.False(On("buyButton"));
	}

	[Fact]
	public void BuyingNeedsTheCoins()
	{
		StartMain();
		// Buying character 2 for 100 of the 250 coins leaves 150, saves ownership, removes its
		// lock and selects level 2.
		Run("click Menus.WalkersMenu", "wait 0.02", "click CharacterSelectScript.CheckChar 2 100", "click CharacterSelectScript.BuyButtonCharSelects");
		Assert.Equal(150, GameManager.coins);
		Assert.True(ES2.Load<bool>("char02Owned"));
		Assert.True(On("playButton"));
		Assert.False(On("lock2"));
		Assert.Equal(2, GameManager.levelNumber);

		// A price of 151 exceeds the 150 coins, so nothing is paid, saved or selected.
		Run("click CharacterSelectScript.CheckChar 3 151", "click CharacterSelectScript.BuyButtonCharSelects");
		Assert.Equal(150, GameManager.coins);
		Assert.False(ES2.Exists("char03Owned"));
		Assert.True(On("buyButton") && On("lock3"));
		Assert.Equal(2, GameManager.levelNumber);
		Assert.Equal(2, Active("lockParticle(Clone)"));
	}

	[Fact]
	public void ChosenFighterRunsItsLevel()
	{
		ES2.Save<bool>(true, "char05Owned");
		StartMain();
		// After these clicks, only level05 and player05 are active, enemyLevel is 1, and only
		// player05 runs on Play.
		Run("click Menus.WalkersMenu", "wait 0.02", "click CharacterSelectScript.CheckChar 5 0",
			"click CharacterSelectScript.PlayButtonCharSelects", "click GameManager.UpdateLevel", "click Menus.WalkersMenuEXIT");
		Assert.Equal(5, GameManager.levelNumber);
		Assert.Equal(1, GameManager.enemyLevel);
		Assert.True(On("level05") && On("player05"));
		Assert.Equal(1, Active("level"));
		Assert.Equal(1, Active("player0") + Active("player1"));
		Run("click Menus.Play", "wait 0.02");
		Assert.True(Find("player05").GetComponent<Animator>().GetBool("running"));
		Assert.False(Find("player01").GetComponent<Animator>().GetBool("running"));
	}

	[Fact]
	public void LeaderboardsGetBothScores()
	{
		// Ticks gives a large high score, so the board can only hold that value if it was posted.
		GameManager.highScore = DateTime.Now.Ticks;
		StartMain();
		var boards = SA_Singleton<UM_GameServiceManager>.instance.boards;
		// The connection and the CrossLeader post come between 1.9 and 2.1 s after start.
		Run("wait 1.9");
		Assert.NotEqual(GameManager.highScore, boards.GetValueOrDefault("CrossLeader"));
		Run("wait 0.2");
		Assert.Equal(UM_ConnectionState.CONNECTED, SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate);
		Assert.Equal(GameManager.highScore, boards["CrossLeader"]);
		GameManager.highCrossings = GameManager.highScore;
		// ShowLeaderBoard posts highCrossings, and a single leaderboards entry is expected.
		Run("click GPlay.ShowLeaderBoard");
		Assert.Equal(GameManager.highScore, boards["highCrossings"]);
		Assert.Equal(1, Count("leaderboards: "));
	}

	[Fact]
	public void ShareSendsAScreenSizedPicture()
	{
		StartMain();
		Run("click MenuShare.PostGameOverScreenShot");
		// The share waits one step and then sends a 1280x720 picture.
		Assert.Equal(0, Count("share: "));
		Run("wait 0.02");
		Assert.Equal(1, Count("share: Cross Walkers / Cross Walkers!! / picture 1280x720"));
	}

	[Fact]
	public void LinksOpenAndQuitEndsTheProgram()
	{
		// Program.Main reads commands from standard input. Each link opens once, and the show
		// command after Quit gives no player entry.
		Console.SetIn(new StringReader("wait 8.1\nclick Menus.Rate\nclick Menus.SelbeRen\nclick Menus.Quit\nshow player\n"));
		Program.Main();
		Assert.Equal(1, Count("open url: https://play.google.com/store/apps/details?id="));
		Assert.Equal(1, Count("open url: http://selberen.example"));
		Assert.Equal(0, Count("player: "));
	}
}
