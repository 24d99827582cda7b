using UnityEngine;

/// <summary>
/// A cloud drifting at a random speed and size that respawns on the right.
/// </summary>
public class xiaoyun : MonoBehaviour {
	
	public Transform trans;
	
	//变换位置的
	public Vector3 pos;
	
	private bool isrenew;
	
	//路移动的速度
	public float speed=0.3f;
	
	// Use this for initialization
	void Start () {
		trans=this.gameObject.transform;
		pos=trans.position;
		trans.position=pos;
		
		speed=UnityEngine.Random.Range(0.1f,0.5f);
		// Range(-1,1) yields only -1 or 0, so flip becomes -1 or 1 and decides whether the cloud is
		// mirrored.
		int flip=UnityEngine.Random.Range(-1,1);
		if(flip==0){
			flip=1;
		}
		float size=UnityEngine.Random.Range(0.4f,1.8f);
		trans.localScale=new Vector3(size*flip,size,1);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!road.isover){
			
			Vector3 p=trans.position;
			p.x-=speed*Time.deltaTime;
			trans.position=p;
			
			if (p.x<=-3f){
				// Renew runs on the frame after the flag is set, then clears it, so a respawn
				// happens only on every other frame where x is still at or below -3.
				renew();
				isrenew=true;
			}
		}
	}
	
	void renew(){
		if(isrenew){
			isrenew=false;
			trans.position=new Vector2(3.038167f,UnityEngine.Random.Range(0.3184555f,2.933313f));
			speed=UnityEngine.Random.Range(0.1f,0.5f);
			int flip=UnityEngine.Random.Range(-1,1);
			if(flip==0){
				flip=1;
			}
			float size=UnityEngine.Random.Range(0.4f,1.5f);
			trans.localScale=new Vector3(size*flip,size,1);
		}
	}
}
