/*
 * Keeps the run score in the static nn, stored in steps of 16588 and divided back for display, and
 * the best score in the static bestsc.
 */
using UnityEngine;

public class score : MonoBehaviour {
	
	public static int nn=0;
	
	public GameObject gameOver;
	
	public static int bestsc;
	
	private tk2dTextMesh textmesh;
	// Use this for initialization
	void Start () {
		textmesh=GetComponent<tk2dTextMesh>();
		nn=0;
		textmesh.text=nn.ToString();
	}
	
	public void success(){
		nn+=16588;
		// After an increment from zero or more the quotient is at least 1, so the "1" branch
		// serves only a non-positive quotient.
		if((nn/16588)>0){
			textmesh.text=(nn/16588).ToString();
		}else{
			textmesh.text="1";
		}
		
		iTween.PunchScale(this.gameObject,new Vector3(2.2f,2.2f,2.2f),1);
		
		// A new best goes to IndexGreatUUID.updatebest only when exceeded; e.g. a score of 3
		// against a best of 2.
		if((nn/16588)>bestsc){
			bestsc=nn/16588;
			IndexGreatUUID.updatebest(bestsc);
		}
	}

	//reset score , called by the "reset" broadcast in restart.cs ----> doreset()
	public void reset(){
		nn=0;
		textmesh.text=nn.ToString();
	}
	
    public void fail(){
		gameOver.SetActive(true);
		gameOver.GetComponent<Animator>().SetTrigger("gameover");
	}

}
