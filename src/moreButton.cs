using UnityEngine;

/// <summary>
/// Opens the more-apps page from the ad network.
/// </summary>
public class moreButton : MonoBehaviour {

	public tk2dUIItem morebtn;
	
	// Use this for initialization
	void OnEnable () {
		morebtn.OnClick += getmore;
	}
	
	void OnDisable()
	{
		morebtn.OnClick -= getmore;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void getmore(){
		iTween.PunchScale(this.gameObject,new Vector3(1.2f,1.2f,1.2f),0.1f);
		ChartBoostAndroid.showMoreApps();
	}
}
