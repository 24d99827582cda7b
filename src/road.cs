/*
 * Scrolls the road left and recycles its two segments, calling roadGen.gen on the moved one once
 * isBegin is set. The static isover flag is read by other scrollers too, and while it is true they
 * all stand still.
 */
using UnityEngine;

public class road : MonoBehaviour {
	
	public Transform trans;
	
	//变换位置的
	public Vector3 poss;
	private Vector3 pos,pp;
	
	public GameObject[] roads;
	
	//开始时设置为 false
	public bool isBegin;
	
	//这是为了两个road交替其实位置
	public int idx;
	
	public static bool isover=false;
	
	//路移动的速度
	public float speed=0.3f;
	
	// Use this for initialization
	void Start () {
		trans=this.gameObject.transform;
		idx=0;
		poss=trans.position;
		poss.x=-1.6f;
		trans.position=poss;
		isBegin=false;
		isover=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!isover){
			
			pos=trans.position;
			pos.x-=speed*Time.deltaTime;
			trans.position=pos;
			
			// The threshold moves left one segment per swap: -1.6 at idx=0, then -5.437118 at
			// idx=1. The other segment is placed 3.837118 right of roads[idx%2].
			if (pos.x<=(-1.6f)-3.837118f*idx){
				pp=roads[idx%2].transform.position;
				pp.x+=3.837118f;
				idx+=1;
				roads[idx%2].transform.position=pp;
				if(isBegin){
					roads[idx%2].GetComponent<roadGen>().gen();
				}
			}
		}
	}
	
	//Reset function
	public void reset(){
		// With both segments' obstacles hidden, none reappear until a swap after isBegin is set
		// again.
		isBegin=false;
		roads[0].GetComponent<roadGen>().hidden();
		roads[1].GetComponent<roadGen>().hidden();
	}
}
