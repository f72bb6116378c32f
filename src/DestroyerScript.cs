/*
 * Destroys its own game object 1.5 seconds after it starts.
 */
using UnityEngine;
using System.Collections;

public class DestroyerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		StartCoroutine("Destroyer");
	
	}

	IEnumerator Destroyer(){

		yield return new WaitForSeconds(1.5f);
		Destroy(gameObject);

	}
}
