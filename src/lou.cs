/*
 * Scrolls this object left while road.isover is false and leapfrogs the two pieces in lous,
 * generating obstacles on the moved piece once isBegin is set.
 */
using UnityEngine;

public class lou : MonoBehaviour {
	
	public Transform trans;
	
	//变换位置的
	public Vector3 pos;
	
	public GameObject[] lous;
	
	//开始时设置为 false
	public bool isBegin;
	
	//这是为了两个road交替其实位置
	public int idx;
	
	//路移动的速度
	public float speed=0.3f;
	
	// Use this for initialization
	void Start () {
		trans=this.gameObject.transform;
		idx=0;
		pos=trans.position;
		pos.x=-1.6f;
		trans.position=pos;
		isBegin=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!road.isover){
			
			Vector3 p=trans.position;
			p.x-=speed*Time.deltaTime;
			trans.position=p;
			
			// The threshold drops one width per swap. At idx=0 it is 0, so lous[1] is placed
			// 4.99199 right of lous[0] and idx becomes 1; the next threshold is -4.99199.
			if (p.x<=-4.99199f*idx){
				Vector3 pp=lous[idx%2].transform.position;
				pp.x+=4.99199f;
				idx+=1;
				lous[idx%2].transform.position=pp;
				if(isBegin){
					lous[idx%2].GetComponent<roadGen>().gen();
				}
			}
		}
	}
	
	public void reset(){
		isBegin=false;
	}
}
