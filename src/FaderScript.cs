/*
 * Fades a UI image from opaque to clear over two seconds at start; with levelFade 0 it fades back
 * to opaque from second 6 to 8 and loads MainGame at second 8, with 1 it disables the image once
 * clear.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FaderScript : MonoBehaviour {

	public Image fader;
	public int levelFade;

	// Use this for initialization
	void Start () {
	
		fader.CrossFadeAlpha(0f,2f,false);

		if(levelFade == 0){
			StartCoroutine("BackToBlack");
		}

		if(levelFade == 1){
			StartCoroutine("StayOff");
		}
	}


	IEnumerator BackToBlack(){

		StartCoroutine("LoadMain");
		yield return new WaitForSeconds(6);
		fader.CrossFadeAlpha(1f,2f,false);

	}

	IEnumerator LoadMain(){
	
		yield return new WaitForSeconds(8);
		Application.LoadLevel("MainGame");
	}

	IEnumerator StayOff(){

		yield return new WaitForSeconds(2);
		fader.enabled = false;

	}
}
