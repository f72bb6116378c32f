/*
 * Respawns the one coin object ten seconds after it is picked up, at one of two spawn points
 * chosen at random.
 */
using UnityEngine;
using System.Collections;

public class CoinHolder : MonoBehaviour {

	public GameObject coin;
	public Transform pos1;
	public Transform pos2;
	public static bool cantSpawn;
	public static bool canSpawn = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Coins sets cantSpawn on pickup; clearing it at once here starts only one timer per
		// pickup.
		if(cantSpawn == true){
			StartCoroutine("Spawnable");
			cantSpawn = false;
		}

		// If the game is off when the timer ends, canSpawn stays true and the coin appears as soon
		// as play resumes.
		if(canSpawn == true && TouchMove.gameOn){

			// Integer Range excludes the upper bound, so random is 0 or 1.
			int random = Random.Range(0, 2);

			if(random == 0){
				coin.transform.position = pos1.transform.position;
				coin.SetActive(true);
				canSpawn = false;
			}
			if(random == 1){
				coin.transform.position = pos2.transform.position;
				coin.SetActive(true);
				canSpawn = false;
			}
		}

	}

	IEnumerator Spawnable (){
	
		yield return new WaitForSeconds(10);
		canSpawn = true;
	}

}
