/*
 * Runs four independent lane timers; when one expires it turns on one of that lane's two car
 * objects if the game is on and the lane is free, then rearms itself. The variant comes from
 * spawnLeftRight, rerolled every second, and lane flags are released by EnemyMove when a car
 * deactivates.
 */
using UnityEngine;
using System.Collections;

public class Enemies : MonoBehaviour {

	public GameObject enemy01;
	public GameObject enemy02;
	public GameObject enemy03;
	public GameObject enemy04;

	public GameObject enemy01L;
	public GameObject enemy02L;
	public GameObject enemy03L;
	public GameObject enemy04L;

	public float spawnTime01;
	public float spawnTime02;
	public float spawnTime03;
	public float spawnTime04;

	/// <summary>
	/// Rerolled to 0 or 1 every second by Directions and shared by all four lanes, so lanes firing
	/// within the same second pick the same variant.
	/// </summary>
	public int spawnLeftRight;

	// Use this for initialization
	void Start () {
	
		// First spawns come at 6, 9, 15 and 12 seconds; later delays are random.
		spawnTime01 = 6;
		spawnTime02 = 9;
		spawnTime03 = 15;
		spawnTime04 = 12;
		// First reroll after one second, then once per second.
		InvokeRepeating("Directions", 1, 1);
		StartCoroutine("LaneOneTimer");
		StartCoroutine("LaneTwoTimer");
		StartCoroutine("LaneThreeTimer");
		StartCoroutine("LaneFourTimer");
	
	}

	void LevelStart(){
	
	

		
	}


	void Directions(){
	
		spawnLeftRight = Random.Range(0,2);
	
	}

	void SpawnOne(){
	
		// The flag set here is cleared by EnemyMove.OnDisable, so this lane gets no new car until
		// its current one is deactivated.
		if(spawnLeftRight == 0 && TouchMove.gameOn && !GameManager.lane01Ocupied){
			enemy01L.SetActive(true);
			GameManager.lane01Ocupied = true;		
		}
		if(spawnLeftRight == 1 && TouchMove.gameOn && !GameManager.lane01Ocupied){
			enemy01.SetActive(true);
			GameManager.lane01Ocupied = true;
		}

		// Float Range, so the next delay falls between 5 and 14 seconds; the timer is rearmed even
		// when no car was sent, which keeps the cycle alive while the game is off.
		spawnTime01 = Random.Range(5f,14f);
		StartCoroutine("LaneOneTimer");
	
	}

	void SpawnTwo(){
	
		if(spawnLeftRight == 0 && TouchMove.gameOn && !GameManager.lane02Ocupied){
			enemy02L.SetActive(true);
			GameManager.lane02Ocupied = true;		
		}
		if(spawnLeftRight == 1 && TouchMove.gameOn && !GameManager.lane02Ocupied){
			enemy02.SetActive(true);
			GameManager.lane02Ocupied = true;		
		}
		spawnTime02 = Random.Range(5f,14f);
		StartCoroutine("LaneTwoTimer");
	
	}
	

	void SpawnThree(){
	
		if(spawnLeftRight == 0 && TouchMove.gameOn && !GameManager.lane03Ocupied){
			enemy03L.SetActive(true);
			GameManager.lane03Ocupied = true;		
		}
		if(spawnLeftRight == 1 && TouchMove.gameOn && !GameManager.lane03Ocupied){
			enemy03.SetActive(true);
			GameManager.lane03Ocupied = true;		
		}
		spawnTime03= Random.Range(5f,14f);
		StartCoroutine("LaneThreeTimer");
	
	}

	void SpawnFour(){
	
		if(spawnLeftRight == 0 && TouchMove.gameOn && !GameManager.lane04Ocupied){
			enemy04L.SetActive(true);
			GameManager.lane04Ocupied = true;		
		}
		if(spawnLeftRight == 1 && TouchMove.gameOn && !GameManager.lane04Ocupied){
			enemy04.SetActive(true);
			GameManager.lane04Ocupied = true;		
		}
		spawnTime04 = Random.Range(5f,14f);
		StartCoroutine("LaneFourTimer");
	
	}



	IEnumerator LaneOneTimer(){
	
		yield return new WaitForSeconds(spawnTime01);
		SpawnOne();

	}
	IEnumerator LaneTwoTimer(){
	
		yield return new WaitForSeconds(spawnTime02);
		SpawnTwo();
		
	}
	IEnumerator LaneThreeTimer(){
	
		yield return new WaitForSeconds(spawnTime03);
		SpawnThree();
		
	}
	IEnumerator LaneFourTimer(){
	
		yield return new WaitForSeconds(spawnTime04);
		SpawnFour();
		
	}

}
