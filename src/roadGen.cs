/*
 * Places the two objects in zhuzi at independent random heights when a segment is recycled, and
 * hides them on reset.
 */
using UnityEngine;

public class roadGen : MonoBehaviour {
	
	public GameObject[] zhuzi;
	public float down=3.8f,upper=6f;
	
	// Use this for initialization
	void Start () {
		 // Reseeds the shared Random generator from the tick count each time a component starts.
		 UnityEngine.Random.seed = System.Environment.TickCount;
	}
	
	//To generate upper and lower shafts
	public void gen(){
		zhuzi[0].SetActive(true);
		zhuzi[1].SetActive(true);
			Vector3 p1=zhuzi[0].transform.localPosition;
			float series=UnityEngine.Random.value;
			// Random.value in [0,1] lerps y between down and upper; with the defaults, 0.5 gives
			// 4.9.
			p1.y=Mathf.Lerp(down,upper,series);
			zhuzi[0].transform.localPosition=p1;
			
			p1=zhuzi[1].transform.localPosition;
			series=UnityEngine.Random.value;
			p1.y=Mathf.Lerp(down,upper,series);
			zhuzi[1].transform.localPosition=p1;
	}
	
	//Hide it
	public void hidden(){
		zhuzi[0].SetActive(false);
		zhuzi[1].SetActive(false);
	}
	
}
