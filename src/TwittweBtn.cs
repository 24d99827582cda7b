/*
 * Runs the share button: each click loads the saved screenshot into the preview texture held by
 * the restart component, then either posts a status with the current score and that image through
 * TwitterCombo or opens the login dialog. A successful login callback runs the same click path
 * again. The issend flag, together with a greyed button whose collider is off, limits posting to
 * once per enable, and OnEnable clears both.
 */
using UnityEngine;
using Prime31;

public class TwittweBtn : MonoBehaviour
{
	public tk2dUIItem TTbtn;
	private BoxCollider collider;
	public tk2dSprite btnbg;
	
	public bool issend;
	
	public restart photogo;
	void Awake(){
		collider=GetComponent<BoxCollider>();
	}
    void Start()
    {
		// Subscribed once in Start rather than in OnEnable, so login results are handled whether
		// or not the button is enabled at the time.
		TwitterCombo.OnOauthCallBack += OnOauthReturn;
    }
    
    void OnEnable()
	{
		turnenable();
		TTbtn.OnClick += share;
	}
	
	void OnDisable()
	{
		TTbtn.OnClick -= share;
	}
	
	void turnenable(){
		issend=false;
		this.collider.enabled=true;
		btnbg.color=new Color32(255,255,255,255);
	}
	
	void turndisable(){
		this.collider.enabled=false;
		btnbg.color=new Color32(88,88,88,255);
	}

    public void share()
	{
		iTween.PunchScale(this.gameObject,new Vector3(1.2f,1.2f,1.2f),0.1f);
		byte[] fileData = System.IO.File.ReadAllBytes(Application.persistentDataPath+"/scshot.png");
		Texture2D tex = new Texture2D(Screen.width , Screen.width , TextureFormat.RGB24 , false);
        tex.LoadImage(fileData); 
		// The old preview texture is destroyed before it is replaced, so repeated clicks do not
		// pile up textures.
		Destroy(photogo.shotpic.texture);
		photogo.shotpic.texture=tex;
		// The inset is centred on the origin at full screen size; e.g. a 480x800 screen gives
		// Rect(-240,-400,480,800).
		photogo.shotpic.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
		
		if( TwitterCombo.isLoggedIn() )
		{		
			
			Debug.Log("in");
	
				// Only the first click after enabling posts; later clicks just keep the button
				// greyed and inactive.
				if(!issend){
					issend=true;
					turndisable();
					photogo.upshotani();
					TwitterCombo.postStatusUpdate( "OMG! I just scored "+(score.nn/16588).ToString()+" in #SadBird \n https://game.example/sadbird \nHow well can YOU do? \n @SampleDevTeam #games #flappy \n", Application.persistentDataPath + "/scshot.png");
				}else{
					turndisable();
				}
			
			
		}
		else
		{
			TwitterCombo.showLoginDialog();
		}
	}
	
	void OnOauthReturn( UniShare.PlatformType platform, bool success )
	{
		if(success){
			share();
		}
	}
	
	void completionHandler( string error, object result )
	{
		if( error != null )
			Debug.LogError( error );
		else
			Utils.logObject( result );
	}
	
}
