/*
 * Fades this object out over 1.8 seconds, then allows play through IndexGreatUUID.canplay and
 * destroys itself.
 */
using UnityEngine;
public class blackzhe : MonoBehaviour
{
	private GUITexture tx;

	void Awake()
	{
		tx = GetComponent<GUITexture>();
	}
	void Start () {

		// onComplete names Behitdone as a string, so renaming the method breaks the callback.
		iTween.FadeTo(gameObject, iTween.Hash("alpha",0,"time",1.8,
		                                      "EaseType","easeInCubic"
		                                      ,"onComplete","Behitdone",
		                                      "onCompleteTarget",gameObject));
		                                      
		
	}
	
	private void Behitdone()
	{
		IndexGreatUUID.canplay = true;
		Destroy(gameObject);
	}
}
