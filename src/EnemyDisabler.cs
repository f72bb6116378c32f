/*
 * Deactivates any object entering its trigger; for an EnemyMove car this frees its lane through
 * OnDisable.
 */
using UnityEngine;

public class EnemyDisabler : MonoBehaviour {

	void OnTriggerEnter (Collider other){
	
		other.gameObject.SetActive(false);

	}
}
