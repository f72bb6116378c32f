/*
 * Holds the game's shared state in static fields (score, coin count, bests, lane occupancy, enemy
 * level) that other scripts read and write directly. It loads saved coins and bests when it wakes
 * and mirrors score, coins and best onto UI text each frame. It also swaps which level and player
 * objects are active according to levelNumber.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public static long score;
	/// <summary>
	/// 250 is only the fallback when no save holds a coin count; Awake overwrites it otherwise.
	/// Being static, it keeps its value across scene loads within one run.
	/// </summary>
	public static int coins = 250;
	public static long highScore;
	public static long highCrossings;
	public Text scoreText;
	public Text highScoreText;
	public Text coinsText;
	public Text coinsBUYText;
	public static int levelNumber;
	/// <summary>
	/// EnemyMove picks a random car model only when this is 1.
	/// </summary>
	public static int enemyLevel = 1;
	public static float Lane01Speed;
	public static float Lane02Speed;
	public static float Lane03Speed;
	public static float Lane04Speed;
	/// <summary>
	/// Set by Enemies when it sends a car into the lane and cleared by EnemyMove.OnDisable.
	/// </summary>
	public static bool lane01Ocupied;
	public static bool lane02Ocupied;
	public static bool lane03Ocupied;
	public static bool lane04Ocupied;
	public GameObject level01;
	public GameObject level02;
	public GameObject level03;
	public GameObject level04;
	public GameObject level05;
	public GameObject level06;
	public GameObject level07;
	public GameObject level08;
	public GameObject level09;
	public GameObject level10;
	public GameObject level11;
	public GameObject level12;
	public GameObject player01;
	public GameObject player02;
	public GameObject player03;
	public GameObject player04;
	public GameObject player05;
	public GameObject player06;
	public GameObject player07;
	public GameObject player08;
	public GameObject player09;
	public GameObject player10;
	public GameObject player11;
	public GameObject player12;


	// Use this for initialization
	void Awake (){
	
		// Each key is read only if present, so a first run keeps the defaults of 250 coins and
		// zero bests.
		if(ES2.Exists("coins") == true){
		
			coins = ES2.Load<int>("coins");
		
		}
		if(ES2.Exists("highScore") == true){

			highScore = ES2.Load<long>("highScore");
		}
		if(ES2.Exists("highCrossings") == true){
			
			highCrossings = ES2.Load<long>("highCrossings");
		}
		
	
	}

	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Rewritten every frame; the coin count goes to both coinsText and coinsBUYText.
		scoreText.text = score.ToString();
		coinsText.text = coins.ToString();
		highScoreText.text = "BEST  " + highScore.ToString();
		coinsBUYText.text = coins.ToString();
	}

	public void UpdateLevel (){

		// Levels 1 to 12 each hide all pairs and then show one level with its matching player; any
		// other number changes nothing.
		if(levelNumber == 1){
		
			AllLevelsInactive();
			level01.SetActive(true);
			player01.SetActive(true);

		}

		if(levelNumber == 2){
			
			AllLevelsInactive();
			level02.SetActive(true);
			player02.SetActive(true);

		}
		if(levelNumber == 3){
			
			AllLevelsInactive();
			level03.SetActive(true);
			player03.SetActive(true);
			
		}

		if(levelNumber == 4){
			
			AllLevelsInactive();
			level04.SetActive(true);
			player04.SetActive(true);
			
		}
		if(levelNumber == 5){
			
			AllLevelsInactive();
			level05.SetActive(true);
			player05.SetActive(true);
			
		}

		if(levelNumber == 6){
			
			AllLevelsInactive();
			level06.SetActive(true);
			player06.SetActive(true);
			
		}
		if(levelNumber == 7){
			
			AllLevelsInactive();
			level07.SetActive(true);
			player07.SetActive(true);
			
		}
		if(levelNumber == 8){
			
			AllLevelsInactive();
			level08.SetActive(true);
			player08.SetActive(true);
			
		}
		if(levelNumber == 9){
			
			AllLevelsInactive();
			level09.SetActive(true);
			player09.SetActive(true);
			
		}
		if(levelNumber == 10){
			
			AllLevelsInactive();
			level10.SetActive(true);
			player10.SetActive(true);
			
		}
		if(levelNumber == 11){
			
			AllLevelsInactive();
			level11.SetActive(true);
			player11.SetActive(true);
			
		}
		if(levelNumber == 12){
			
			AllLevelsInactive();
			level12.SetActive(true);
			player12.SetActive(true);
			
		}

	
	}
	
	/// <summary>
	/// Hides all twelve levels and all twelve players; UpdateLevel calls it before showing a single
	/// pair.
	/// </summary>
	public void AllLevelsInactive(){
	
		level01.SetActive(false);
		level02.SetActive(false);
		level03.SetActive(false);
		level04.SetActive(false);
		level05.SetActive(false);
		level06.SetActive(false);
		level07.SetActive(false);
		level08.SetActive(false);
		level09.SetActive(false);
		level10.SetActive(false);
		level11.SetActive(false);
		level12.SetActive(false);

		player01.SetActive(false);
		player02.SetActive(false);
		player03.SetActive(false);
		player04.SetActive(false);
		player05.SetActive(false);
		player06.SetActive(false);
		player07.SetActive(false);
		player08.SetActive(false);
		player09.SetActive(false);
		player10.SetActive(false);
		player11.SetActive(false);
		player12.SetActive(false);

	}
}
