/*
 * Sets a 320-pixel-wide resolution that keeps the screen's aspect ratio; e.g. 720x1280 gives
 * 568.89, truncated to 568.
 */
using UnityEngine;

public class setscreen : MonoBehaviour {

	private int targetWidth;
	private float targetHeight;
	
	void Awake(){
		targetWidth=320;
		targetHeight=(float)targetWidth/Screen.width*Screen.height;
		Screen.SetResolution(targetWidth,(int)targetHeight,true);
	}
	// Use this for initialization
	void Start () {
		Screen.SetResolution(targetWidth,(int)targetHeight,Screen.fullScreen);
	}
}
