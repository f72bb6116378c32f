using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game through the example's scene and commands. Each test gets its own save folder
/// and sets the static game state it relies on.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
		Reset();
		UnityEngine.Random.InitState(7);
		Engine.quit = false;
		Console.SetOut(output);
	}

	/// <summary>The static values a fresh start of the program has.</summary>
	protected static void Reset()
	{
		GameManager.score = GameManager.highScore = GameManager.highCrossings = 0;
		GameManager.coins = 250;
		GameManager.levelNumber = 0;
		GameManager.enemyLevel = 1;
		GameManager.lane01Ocupied = GameManager.lane02Ocupied = GameManager.lane03Ocupied = GameManager.lane04Ocupied = false;
		TouchMove.gameOn = TouchMove.ups = false;
		TouchMove.playerAnimsStatic = null;
		Menus.saved = Menus.wasSaved = Menus.gameOver = Menus.rewardedVid = Menus.freeGift = false;
		CoinHolder.cantSpawn = CoinHolder.canSpawn = false;
		CharacterSelectScript.charNumberBuy = CharacterSelectScript.priced = 0;
		BaseSoundController.soundOn = true;
	}

	protected static void StartMain()
	{
		Scenes.Load("MainGame");
		Run("wait 0.02");
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	protected static GameObject Find(string name) => Engine.Find(name);

	protected static bool On(string name) => Find(name).activeSelf;

	protected static string Text(string name) => Find(name).GetComponent<Text>().text;

	/// <summary>Starts a round and waits for its first car; returns the car's name.</summary>
	protected static string RoundWithCar()
	{
		Run("click Menus.Play");
		return NextCar();
	}

	/// <summary>Waits until a car is out, and returns its name.</summary>
	protected static string NextCar()
	{
		string[] cars = { "enemy01", "enemy02", "enemy03", "enemy04", "enemy01L", "enemy02L", "enemy03L", "enemy04L" };
		while (!cars.Any(On))
			Run("wait 0.02");
		return cars.First(On);
	}

	protected int Count(string printed) => output.ToString().Split('\n').Count(line => line.Contains(printed));
}
