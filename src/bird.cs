using UnityEngine;
using System.Collections;

/// <summary>
/// Player bird: a tap adds an upward impulse and tilts the bird, then it noses down.
/// </summary>
public class bird : MonoBehaviour {
	
	public Transform trans;
	public Vector2 force=new Vector2(0f,0f);
	public Vector3 initPos;
	
	private Rigidbody2D body;
	public Camera cam2d;
	private Vector2 screenpos;
	// Use this for initialization
	void Start () {
		body=this.gameObject.GetComponent<Rigidbody2D>();
		initPos=this.gameObject.transform.position;
		
		iTween.RotateTo(this.gameObject,iTween.Hash("z",1f,"time",.3,"EaseType","easeOutQuad"));
	}
	
	// Update is called once per frame
	void Update () {		
		// Taps are ignored after a crash, when play is not allowed, or when they land on a "btn"
		// layer object.
		if(Input.GetButtonDown("Fire1") && !road.isover && IndexGreatUUID.canplay){
			if(!Physics.Raycast(cam2d.ScreenToWorldPoint(Input.mousePosition), Vector3.forward,1000,1<<LayerMask.NameToLayer("btn") )){
				screenpos=cam2d.WorldToScreenPoint(this.transform.position);
				//Only flap while the bird is above the bottom of the screen
				if(screenpos.y>0){
					// Toggling kinematic off and on zeroes the current velocity, so every flap
					// gives the same lift.
					body.isKinematic=true;
					body.isKinematic=false;
					body.AddForce(force);
					iTween.RotateTo(this.gameObject,iTween.Hash("z",-30f,"time",.3,"EaseType","easeOutQuad"));
					// Restarting the coroutine by name keeps only the latest flap's tilt sequence
					// running.
					StopCoroutine("rot");
					StartCoroutine("rot");
					audio.Play();
				}
			}
		}
		
		// Above this height the body's speed is zeroed, which keeps the bird from leaving the top of
		// the play area; it stays dynamic, so it falls again.
		if(trans.position.y >2.816639f){
			body.isKinematic=true;
			body.isKinematic=false;
		}
	}
	
	
	/// <summary>
	/// Tilt up for 0.3 s, level out over 0.15 s, then rotate to 90 degrees as it falls.
	/// </summary>
	IEnumerator rot(){
		yield return new WaitForSeconds(.3f);
		iTween.RotateTo(this.gameObject,iTween.Hash("z",0f,"time",.15,"EaseType","easeOutQuad"));
		yield return new WaitForSeconds(.15f);
		iTween.RotateTo(this.gameObject,iTween.Hash("z",90f,"time",.3,"EaseType","easeOutQuad"));
	}
	
	//To reset bird's state
	public void reset(){
		// Removes any running iTween so an old rotation cannot fight the reset pose.
		Destroy(GetComponent<iTween>());
		body.isKinematic=true;
		this.gameObject.transform.position=initPos;
		this.gameObject.transform.eulerAngles=Vector3.zero;
		GetComponent<Animator>().enabled=true;
	}
}
