/*
 * On each enable, silences every child particle system, then one frame later turns emission back
 * on and restarts them all together.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CFX_ShurikenThreadFix : MonoBehaviour {

	ParticleSystem[] systems;

	void OnEnable () {
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem ps in systems)
			ps.enableEmission = false;
		StartCoroutine ("WaitFrame");
	}

	IEnumerator WaitFrame () {
		yield return null;
		foreach (ParticleSystem ps in systems) {
			ps.enableEmission = true;
			ps.Play();
		}
	}
}
