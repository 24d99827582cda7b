using UnityEngine;

/// <summary>
/// Play button: sends doreset to the target, which restarts the run.
/// </summary>
public class playButton : MonoBehaviour {

	public GameObject target;
	
	public tk2dUIItem playbtn;
	// Use this for initialization
	void OnEnable () {
		playbtn.OnClick += doplay;
	}
	
	void OnDisable()
	{
		playbtn.OnClick -= doplay;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void doplay(){
		iTween.PunchScale(this.gameObject,new Vector3(1.2f,1.2f,1.2f),0.1f);
		// SendMessage reaches doreset even though it is private.
		target.SendMessage("doreset");
	}
}
