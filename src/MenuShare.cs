/*
 * Captures the current screen into a texture and passes it to UM_ShareUtility.ShareMedia with a
 * title and message, then destroys the texture.
 */
using UnityEngine;
using System.Collections;

public class MenuShare : MonoBehaviour {

	public void PostGameOverScreenShot ()
	{
		StartCoroutine (PostScreenshotGameOver ());
	}
	
	IEnumerator PostScreenshotGameOver ()
	{
		// Waiting for end of frame lets rendering finish so ReadPixels reads a complete image.
		yield return new WaitForEndOfFrame ();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0, 0, width, height), 0, 0);
		tex.Apply ();
		
		UM_ShareUtility.ShareMedia ("Cross Walkers", "Cross Walkers!!", tex);
		Destroy(tex);
	}
	
}
