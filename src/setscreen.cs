using UnityEngine;

/// <summary>
/// Renders at a width of 320 pixels, keeping the device's aspect ratio.
/// </summary>
public class setscreen : MonoBehaviour {

	private int targtint;
	private float heigtb;
	
	void Awake(){
		targtint=320;
		// For example, a 640x1136 screen gives 320x568.
		heigtb=(float)targtint/Screen.width*Screen.height;
		Screen.SetResolution(targtint,(int)heigtb,true);
	}
	// Use this for initialization
	void Start () {
		Screen.SetResolution(targtint,(int)heigtb,Screen.fullScreen);
	}
}
