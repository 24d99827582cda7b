/*
 * Acts as the start screen. The first tap that does not hit a "btn"-layer collider hides this
 * object, lets the road begin generating obstacles, stops the bird's Animator and shows the score
 * display once.
 */
using UnityEngine;

public class isReady : MonoBehaviour {

	public GameObject roada;
	public GameObject bird;
	public Camera cam2d;
	public GameObject scor;
	private road rd;
	private Rigidbody2D birdBody;
	private Animator am;
	private bool scoreShown;
	
	// Use this for initialization
	void Start () {
		road.isover=true;
		rd=roada.GetComponent<road>();
		birdBody=this.bird.GetComponent<Rigidbody2D>();
		am=this.bird.GetComponent<Animator>();
		scoreShown=false;
		scor.SetActive(true);
		// Activating and then deactivating lets the score object initialise while it stays hidden.
		scor.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire1") && IndexGreatUUID.canplay){
			
			// A ray cast along +Z from the tap point, filtered to the "btn" layer, keeps button
			// taps from starting play.
			if(!Physics.Raycast(cam2d.ScreenToWorldPoint(Input.mousePosition), Vector3.forward,1000,1<<LayerMask.NameToLayer("btn") )){
				this.gameObject.SetActive(false);
				rd.isBegin=true;
				am.enabled=false;
				if(!scoreShown){
					scoreShown=true;
					scor.SetActive(true);
				}
			}
			
		}
		
		
	}
}
