/*
 * Refreshes the current and best score labels from score's statics each time the panel is enabled.
 */
using UnityEngine;

public class titbg : MonoBehaviour {

	public tk2dTextMesh scoretext;
	public tk2dTextMesh besttext;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable(){
		scoretext.text=(score.nn/16588).ToString();
		besttext.text=score.bestsc.ToString();
	}
}
