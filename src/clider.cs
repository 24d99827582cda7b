using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on the bird and turns its contacts into scoring or death.
/// </summary>
public class clider : MonoBehaviour {
	
	public score s;
	
	//signal of passing variable
	public int clideNum;
	
	//Tag of collider
	public string tagg;
	
	//flag of successfully passing road
	public bool isSuccess;
	
	//flag of fail in passing road
	public bool isFail;
	
	//Used for disabling collider of the bird
	private CircleCollider2D circollider;
	
	// Sound when bird dies
	public AudioClip[] deathsd;
	
	//Groan!!!> --==0==--
	public AudioClip woooo;
	//Good!
	public AudioClip[] defen;
	
	//Shaken when the bird dies
	public GameObject cam;
	// Use this for initialization
	void Start () {
		clideNum=0;
		tagg=string.Empty;
		
		isSuccess=false;
		isFail=false;
		
		circollider=GetComponent<CircleCollider2D>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Anything tagged "success" scores; any other contact ends the run. The flags stop one contact
	/// from counting twice.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){
		
		if(!road.isover ){
			
			if(other.gameObject.tag=="success"){
				if(!isSuccess){
					isSuccess=true;
					s.success();
					playdefensd();
				}
			}else{
				if(!isFail){
					isFail=true;
					s.fail();
					// Setting isover stops all scrolling and input until doreset clears it.
					road.isover=true;
					playdeathsd();
				}
			}
		}
	}
	
	/// <summary>
	/// Clearing on exit lets the next gap score again.
	/// </summary>
	void OnTriggerExit2D(Collider2D other){
		isSuccess=false;
	}
	
	void playdefensd(){
		audio.PlayOneShot( defen[UnityEngine.Random.Range(0,defen.Length)]);
	}
	
	//Play sound of dying
	void playdeathsd(){
		audio.PlayOneShot( deathsd[UnityEngine.Random.Range(0,deathsd.Length)] );
		StartCoroutine("playwooo");
		iTween.ShakePosition(cam, new Vector3(0.1f, 0.1f, 0.1f), 0.8f);
		// The score is reported only when signed in; dividing by 16588 gives the point count.
		if(IndexGreatUUID.islogin){
			Social.ReportScore(score.nn/16588,"LEADERBOARD_ID_PLACEHOLDER",(bool success) => {
				Debug.Log(success ? "Reported score successfully" : "Failed to report score");
			});
		}
	}
	
	//Coroutine , play sound delayed
	IEnumerator playwooo(){
		yield return new WaitForSeconds(0.6f);
		audio.PlayOneShot( woooo );
		yield return new WaitForSeconds(0.5f);
		ChartBoostAndroid.showInterstitial(null);
		AdMobPluginAndroid.ShowBannerView();
	}
	
	void OnCollisionEnter2D(Collision2D other){
		
		if(!road.isover){
			
			if(other.gameObject.tag.Equals("success")){
				if(!isSuccess){
					isSuccess=true;
					s.success();
					playdefensd();
				}
			}else{
				if(!isFail){
					isFail=true;
					s.fail();
					road.isover=true;
					
					// The bird becomes a trigger after a solid hit so it falls through the pillars
					// instead of resting on them.
					circollider.isTrigger=true;
					playdeathsd();
				}
			}
		}
	}
	
	//Check the collider's passing flow
	void OnCollisionExit2D(Collision2D coll){
		isSuccess=false;
	}
	
	public void reset(){
		AdMobPluginAndroid.HideBannerView();
		isSuccess=false;
		isFail=false;
	}
}
