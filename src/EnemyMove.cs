/*
 * Drives one lane's car: on each activation it jumps to its start point and shows one randomly
 * chosen body among its 22 models, then slides sideways every frame until something deactivates
 * it. Deactivation, by an edge trigger or by the game ending, clears its lane's occupied flag so
 * Enemies can send the next car. Touching the player stops play and raises the game over flag for
 * Menus.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour {

	public bool isLaneOne;
	public bool isLaneTwo;
	public bool isLaneThree;
	public bool isLaneFour;

	public bool left;
	public GameObject startObject;
	public float moveSpeed;
	public GameObject car01;
	public GameObject car02;
	public GameObject car03;
	public GameObject car04;
	public GameObject car05;
	public GameObject car06;
	public GameObject car07;
	public GameObject car08;
	public GameObject car09;
	public GameObject car10;
	public GameObject car11;
	public GameObject car12;
	public GameObject car13;
	public GameObject car14;
	public GameObject car15;
	public GameObject car16;
	public GameObject car17;
	public GameObject car18;
	public GameObject car19;
	public GameObject car20;
	public GameObject car21;
	public GameObject car22;



	/// <summary>
	/// Runs whenever the car is deactivated, including its own switch-off in Update, so the lane is
	/// released whenever its car goes away.
	/// </summary>
	void OnDisable (){
	
		if(isLaneOne){
			GameManager.lane01Ocupied = false;
		}
		if(isLaneTwo){
			
			GameManager.lane02Ocupied = false;
		}
		if(isLaneThree){
			
			GameManager.lane03Ocupied = false;
		}
		if(isLaneFour){
			
			GameManager.lane04Ocupied = false;
		}
	}

	void OnEnable () {

		transform.position = startObject.transform.position;

		// With any other enemyLevel the models keep whatever state they already had.
		if(GameManager.enemyLevel == 1){
			Level01Picker();
		}

	}
	
	// Update is called once per frame
	void Update () {
	
		// Once the round ends, every moving car switches itself off on its next frame, which also
		// frees its lane.
		if(TouchMove.gameOn == false){
				this.gameObject.SetActive(false);
		}

		// Translate works in local space, so the real direction depends on the car's rotation;
		// left true moves along local +x.
		if(left == true){
			transform.Translate(Vector3.right * moveSpeed * Time.deltaTime);
		}
		if(left == false){
			transform.Translate(Vector3.left * moveSpeed * Time.deltaTime);
		}
	}

	void OnTriggerEnter (Collider other){

		// A car touching the player ends the round; Menus shows the game over screen.
		if(other.tag == "Player"){
			TouchMove.gameOn = false;
			Menus.gameOver = true;
		}

	}

	void Level01Picker(){

		// Hides the model from the previous run before a new one is shown.
		DisableAll();

		// Integer Range excludes 23, so random is 1 to 22 and exactly one of the 22 models is
		// turned on.
		int random = Random.Range(1, 23);

		if(random == 1){

			car01.SetActive(true);
		
		}

		if(random == 2){
			
			car02.SetActive(true);
			
		}
		
		if(random == 3){
			
			car03.SetActive(true);
			
		}
		if(random == 4){
			
			car04.SetActive(true);
			
		}
		
		if(random == 5){
			
			car05.SetActive(true);
			
		}
		
		if(random == 6){
			
			car06.SetActive(true);
			
		}		

		if(random == 7){
			
			car07.SetActive(true);
			
		}
		
		if(random == 8){
			
			car08.SetActive(true);
			
		}
		
		if(random == 9){
			
			car09.SetActive(true);
			
		}

		if(random == 11){
			
			car11.SetActive(true);
			
		}
		if(random == 12){
			
			car12.SetActive(true);
			
		}
		if(random == 13){
			
			car13.SetActive(true);
			
		}
		if(random == 14){
			
			car14.SetActive(true);
			
		}
		if(random == 15){
			
			car15.SetActive(true);
			
		}
		
		if(random == 16){
			
			car16.SetActive(true);
			
		}
		
		if(random == 17){
			
			car17.SetActive(true);
			
		}
		
		if(random == 18){
			
			car18.SetActive(true);
			
		}
		
		if(random == 19){
			
			car19.SetActive(true);
			
		}
		
		if(random == 20){
			
			car20.SetActive(true);
			
		}
		
		if(random == 21){
			
			car21.SetActive(true);
			
		}
		
		if(random == 22){
			
			car22.SetActive(true);
			
		}
		if(random == 10){
			
			car10.SetActive(true);
			
		}

	}
	void DisableAll(){
		car01.SetActive(false);
		car02.SetActive(false);
		car03.SetActive(false);
		car04.SetActive(false);
		car05.SetActive(false);
		car06.SetActive(false);		
		car07.SetActive(false);
		car08.SetActive(false);
		car09.SetActive(false);
		car10.SetActive(false);
		car11.SetActive(false);
		car12.SetActive(false);
		car13.SetActive(false);
		car14.SetActive(false);
		car15.SetActive(false);
		car16.SetActive(false);
		car17.SetActive(false);
		car18.SetActive(false);
		car19.SetActive(false);
		car20.SetActive(false);
		car21.SetActive(false);
		car22.SetActive(false);
	
	}
}
