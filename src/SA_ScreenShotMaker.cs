/*
 * Captures the screen as a texture on request and hands it to OnScreenshotReady; GetScreenshot
 * starts a coroutine that waits for the frame to finish.
 */
using UnityEngine;
using System.Collections;

public class SA_ScreenShotMaker : SA_Singleton<SA_ScreenShotMaker> {

	public System.Action<Texture2D> OnScreenshotReady;

	
	public void GetScreenshot() {
		StartCoroutine(SaveScreenshot());
	}
	
	IEnumerator SaveScreenshot() {
		
		// Reading pixels before rendering ends would capture an incomplete frame.
		yield return new WaitForEndOfFrame();
		
		var width = Screen.width;
		var height = Screen.height;
		var tex = new Texture2D( width, height, TextureFormat.RGB24, false );
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		// Apply uploads the read pixels so the texture can be displayed.
		tex.Apply();

		if(OnScreenshotReady != null) {
			OnScreenshotReady(tex);
		}
	}
}
