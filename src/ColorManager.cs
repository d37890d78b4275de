/*
 * Tints this object's material once at Start with the color for the level stored in PlayerPrefs
 * under SelectedLevel.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour {

	public Color[] colors;

	// Use this for initialization
	void Start () {
		setlights();
	}

	// Update is called once per frame
	void Update () {
	
	
	}

	public void setlights() {
		// Levels 1 to 5 map to colors[0] through colors[4], so colors needs at least five entries;
		// any other value, including 0 when the key was never set, only logs an error.
		switch(PlayerPrefs.GetInt("SelectedLevel")) {
		case 1:
			renderer.material.SetColor("_Color", colors[PlayerPrefs.GetInt("SelectedLevel") - 1]);
			break;
			
		case 2:
			renderer.material.SetColor("_Color", colors[PlayerPrefs.GetInt("SelectedLevel") - 1]);
			break;
			
		case 3:
			renderer.material.SetColor("_Color", colors[PlayerPrefs.GetInt("SelectedLevel") - 1]);
			break;
			
		case 4:
			renderer.material.SetColor("_Color", colors[PlayerPrefs.GetInt("SelectedLevel") - 1]);
			break;

		case 5:
			renderer.material.SetColor("_Color", colors[PlayerPrefs.GetInt("SelectedLevel") - 1]);
			break;

		default:
			Debug.LogError("LightManagerError");
			break;
			
		}
	}



}
