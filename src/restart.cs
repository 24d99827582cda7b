/*
 * Controls the game-over panel and the screenshot animation. doreset, reached by SendMessage from
 * the play button, clears road.isover, restores the time scale, shows the ready screen and
 * broadcasts reset to every object tagged needReset. upshotani, called by the share button,
 * flashes a white overlay and shrinks the shotpic preview through the widthupdate and heightupdate
 * callbacks. It also moves the preview along shotpath, ending in Behitdone, which slides it to
 * x=8. jieBehitdone then restores full size.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class restart : MonoBehaviour {
	public Camera cam2d;
	public GameObject ready;
	public GUITexture shotpic;
	
	public GameObject whitebg;
	
	//对象移动路径
	private List<Vector3> shotpath=new List<Vector3>();
	
	private string path;
	
	public static byte[] screenshot;
	
	public AudioClip xiangji;
	public AudioClip fasongsd;
	
	// Use this for initialization
	void Start () {
		//精彩截图移动路线的点
		shotpath.Clear();
		shotpath.Add(new Vector3( 1.736181f,0.2919841f,0f ));
		shotpath.Add(new Vector3( 1.778471f,0.06470346f,0f ));
		path = Application.persistentDataPath + "/scshot.png";
		// Hidden after setup, so the panel stays absent until something activates it.
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire1")){
			Collider2D c2d=Physics2D.OverlapPoint( cam2d.ScreenToWorldPoint(Input.mousePosition) , 1<<LayerMask.NameToLayer("btn") );
			if(c2d){
				
			}
		}
	}
	
	void doreset(){
		road.isover=false;
		this.gameObject.SetActive(false);
		Time.timeScale=1;
		ready.SetActive(true);
		GameObject[] allResets=GameObject.FindGameObjectsWithTag("needReset");
		foreach(GameObject o in allResets){
			// BroadcastMessage calls reset on every component of each tagged object and of its
			// children.
			o.BroadcastMessage("reset");
		}
	}
	
	void stopped(){}
	
	IEnumerator dojiepin(){
		// Waiting for the end of the frame lets the finished frame be captured.
		yield return new WaitForEndOfFrame();
		Application.CaptureScreenshot("scshot.png");
	}
	
	/// <summary>
	/// Flash, shutter sound, then shrink the preview to 20% over 1 s while it follows shotpath.
	/// </summary>
	public void upshotani(){
		whitebg.SetActive(true);
		audio.PlayOneShot(xiangji);
		shotpic.transform.position=new Vector3(1.7f,-0.5f,0);
		// ValueTo feeds each interpolated value to widthupdate; e.g. a width of 480 falls to 96
		// over 1 s.
		iTween.ValueTo(this.gameObject,iTween.Hash("from",shotpic.pixelInset.width,"to",shotpic.pixelInset.width*.2f,"onUpdate","widthupdate","time",1f,"EaseType","easeOutQuad"));
		iTween.ValueTo(this.gameObject,iTween.Hash("from",shotpic.pixelInset.height,"to",shotpic.pixelInset.height*.2f,"onUpdate","heightupdate","time",1f,"EaseType","easeOutQuad"));
		// The 1.5 s path move outlasts the 1 s shrink and calls Behitdone on this object when it
		// ends.
		iTween.MoveTo(shotpic.gameObject,iTween.Hash("path",shotpath.ToArray(),"time",1.5f,"orienttopath",false,"looktime",0.1f,"islocal",true,"easetype",iTween.EaseType.easeInOutCubic,"onComplete","Behitdone","onCompleteTarget",this.gameObject));
	}
	
	void Behitdone(){
		iTween.MoveTo(shotpic.gameObject,iTween.Hash("x",8f,"time",1.5f,"EaseType","easeOutQuad","islocal",true,"onComplete","jieBehitdone","onCompleteTarget",this.gameObject));
		audio.PlayOneShot(fasongsd);
	}
	
	void jieBehitdone(){
		// This is the same centred full-screen inset the share button sets, so the next share
		// starts from full size.
		shotpic.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
	}
	
	/// <summary>
	/// A new Rect is built because pixelInset is a struct property; only the width changes.
	/// </summary>
	void widthupdate(float width){
		shotpic.pixelInset=new Rect(shotpic.pixelInset.x,shotpic.pixelInset.y,width,shotpic.pixelInset.height);
	}
	
	void heightupdate(float height){
		shotpic.pixelInset=new Rect(shotpic.pixelInset.x,shotpic.pixelInset.y,shotpic.pixelInset.width,height);
	}
}
