/*
 * Spins the coin about its vertical axis and, when the player touches it, spawns a particle
 * effect, adds a coin, plays a sound and hides itself until CoinHolder respawns it.
 */
using UnityEngine;

public class Coins : MonoBehaviour {

	public GameObject particleCoin;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Rotate(0,75*Time.deltaTime,0);

	}

	void OnTriggerEnter (Collider other){
	
		if(other.tag == "Player"){

			Instantiate(particleCoin, transform.position, Quaternion.identity);
			GameManager.coins++;
			if(BaseSoundController.soundOn){
				BaseSoundController.Instance.PlaySoundByIndex(2, this.gameObject.transform.position);
			}
			CoinHolder.cantSpawn = true;
			this.gameObject.SetActive(false);
		}

	}

}
