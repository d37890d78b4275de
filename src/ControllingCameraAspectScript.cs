/*
 * Fits the camera viewport at Start to a width-to-height ratio of 0.6081, letterboxing or
 * pillarboxing the rest of the screen.
 */
using UnityEngine;

public class ControllingCameraAspectScript : MonoBehaviour {

	public Vector2 AspectRatio;
	
	
	void Start ()
	{
		float Proportion = 0.6081f;
		float windowAspect = (float)Screen.width / (float)Screen.height;
		float scaleheight = windowAspect / Proportion;
		Camera camera = GetComponent<Camera>();
		
		// E.g. 1080x1920 gives 0.5625 / 0.6081 ≈ 0.925, so the view spans full width and 0.925 of
		// the height, centered at y 0.0375.
		if (scaleheight<1.0f){
			Rect rect = camera.rect;
			
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera.rect = rect;
		}else{ // add pillarbox
			float scalewidth = 1.0f / scaleheight;
			
			Rect rect = camera.rect;
			
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			
			camera.rect = rect;
	  }
   }
}
