/*
 * Each time this object is enabled, it starts fully opaque and fades over half a second to its set
 * alpha. It then disables itself so that it can be enabled again.
 */
using UnityEngine;
public class whitezhe : MonoBehaviour
{
	private GUITexture tx;

	void Awake()
	{
		tx = GetComponent<GUITexture>();
	}
	void Start()
	{
		
	}

	
	void OnEnable()
	{
		iTween.FadeFrom(gameObject, iTween.Hash("alpha",1,"time",.5,
		                                        "EaseType","easeInCubic",
		                                        "onComplete","Behitdone",
		                                        "onCompleteTarget",gameObject));
		
		
	}
	
	private void Behitdone()
	{
		gameObject.SetActive(false);
	}
}
