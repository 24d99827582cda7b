/*
 * Shares the saved screenshot through Weixin, only on Chinese-language systems; elsewhere the
 * button hides itself in Start. A tap loads scshot.png into the full-screen screenshot, greys the
 * button and plays the photo animation. Two seconds later it passes the file path to Weixin with
 * the session scene.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class QQbtn : MonoBehaviour {

	public tk2dUIItem weibobtn ;
	public bool issend;
	private BoxCollider collider;
	public tk2dSprite btnbg;
	public restart photogo;

	void Awake () {
		collider = GetComponent<BoxCollider>();
	}
	void Start () {
		if (Application.systemLanguage != SystemLanguage.Chinese) {
			gameObject.SetActive(false);
		}
		// Read by fasongweixin; the session scene is the only one set here.
		wxScene = WXScene.WXSceneSession;
	}
	

	void OnEnable () {
		turnenable ();
		weibobtn.OnClick += share;
	}
	void OnDisable () {
		weibobtn.OnClick -= share;
	}
	void turnenable () {
		issend = false;
		collider.enabled = true;
		btnbg.color = new Color32(255, 255, 255, 255);
	}
	
	void turndisable () {
		collider.enabled = false;
		btnbg.color = new Color32(88, 88, 88, 255);
	}
	void share () {
		byte[] fileData = File.ReadAllBytes (Application.persistentDataPath + "/scshot.png");
		Texture2D tex = new Texture2D (Screen.width, Screen.width, TextureFormat.RGB24, false);
		tex.LoadImage (fileData);
		Destroy (photogo.shotpic.texture);
		photogo.shotpic.texture = tex;
		photogo.shotpic.pixelInset = new Rect (Screen.width / 2 * -1, Screen.height / 2 * -1, Screen.width, Screen.height);
		// issend is set but never checked here; turndisable's collider switch is what blocks
		// repeat taps until OnEnable re-arms the button.
		issend = true;
		turndisable ();
		iTween.PunchScale (this.gameObject, new Vector3 (1.2f, 1.2f, 1.2f), 0.1f);
		photogo.upshotani ();
		// Started by name, so the Weixin call happens two seconds after the tap.
		StartCoroutine ("fasongweixin");
	}
	
	IEnumerator fasongweixin () {
		yield return new WaitForSeconds (2);
		Weixin.instance.ShareWithImage (Application.persistentDataPath + "/scshot.png",wxScene);
		
	}
	
	private WXScene wxScene  ;
}
