/*
 * Leaderboard button: a click punches its scale and shows the Social leaderboard, authenticating
 * the local user first when IndexGreatUUID.islogin is false.
 */
using UnityEngine;

public class paihangBtn : MonoBehaviour {

	public tk2dUIItem paihangbtn;
	
	// Use this for initialization
	void OnEnable () {
		paihangbtn.OnClick += showboard;
	}
	
	void OnDisable()
	{
		paihangbtn.OnClick -= showboard;
	}
	
	void showboard(){
		iTween.PunchScale(this.gameObject,new Vector3(1.2f,1.2f,1.2f),0.1f);
		if(IndexGreatUUID.islogin){
			Social.ShowLeaderboardUI();
		}else{
			Social.localUser.Authenticate(ProcessAuthentication);
		}
	}
	
	/// <summary>
	/// On success the shared flag is set, so later clicks skip authentication.
	/// </summary>
	void ProcessAuthentication (bool success) {
  		if (success) {
     		IndexGreatUUID.islogin=true;
			
			// Show leaderboard UI
			Social.ShowLeaderboardUI();
  		}else
     		Debug.Log ("Failed to authenticate");
	}
}
