using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the Text assigned in the inspector for the frame-rate readout.
/// </summary>
public class FPSDisplay : MonoBehaviour {

	public Text fpsText;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
