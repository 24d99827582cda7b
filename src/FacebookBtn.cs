/*
 * Shares the saved screenshot to Facebook from a tk2d button. On a tap with a bound account, it
 * loads scshot.png from persistent storage into a new texture, shows it full screen on photogo's
 * shotpic, plays photogo's upshotani and posts the image with a score message. Without a bound
 * account, a tap starts authorization instead. After a post the button is greyed and its collider
 * disabled; OnEnable re-arms it, so at most one post goes out per enable.
 */
using UnityEngine;
using System.IO;
using Prime31;

public class FacebookBtn : MonoBehaviour
{
    
    public tk2dUIItem FBbtn;
    /// <summary>
    /// Set once a post is sent and cleared by turnenable, so a later tap while bound only greys the
    /// button.
    /// </summary>
    public bool issend;
    private BoxCollider collider;
    public tk2dSprite btnbg;
    public restart photogo;
    
    void Awake()
    {
        // Cached in Awake because OnEnable, which runs after Awake, calls turnenable, which needs
        // it.
        collider = GetComponent<BoxCollider>();
    }
    
    void Start () {
		// A successful login calls share again, so one tap can both log in and post.
		Facebook.instance.OnOauthCallBack += OnOauthReturn;
    }
    
    void OnEnable () {
        turnenable ();
        // Removed again in OnDisable so repeated enable cycles don't stack duplicate handlers.
        FBbtn.OnClick += share;
    }
    
    void OnDisable () {
        FBbtn.OnClick -= share;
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
        iTween.PunchScale (this.gameObject, new Vector3 (1.2f, 1.2f, 1.2f), 0.1f);
        if (Facebook.instance.IsBinded) {
            Debug.Log ("in");
            byte[] fileData = File.ReadAllBytes (Application.persistentDataPath + "/scshot.png");
            Texture2D tex = new Texture2D (Screen.width, Screen.width, TextureFormat.RGB24, false);
            tex.LoadImage (fileData);
            // The previous screenshot texture is destroyed before being replaced, since textures
            // are not freed by garbage collection alone.
            Destroy (photogo.shotpic.texture);
            photogo.shotpic.texture = tex;
            // Centred on the origin: on an 800x480 screen the rect is (-400, -240, 800, 480).
            photogo.shotpic.pixelInset = new Rect (Screen.width / 2 * -1, Screen.height / 2 * -1, Screen.width, Screen.height);
            if (!issend) {
                iTween.PunchScale (this.gameObject, new Vector3 (1.2f, 1.2f, 1.2f), 0.1f);
                issend = true;
                turndisable ();
                photogo.upshotani ();
                string link = "https://play.google.com/store/apps/details?id=com.belsabex.sadbird";
                // The image is re-encoded to PNG from the loaded texture, and the result or error
                // arrives in completionHandler.
                Facebook.instance.postImage (tex.EncodeToPNG (), "OMG! I just scored " + score.nn / 16588 + " in Sad Bird  " + link + "  \n How well can YOU do?", completionHandler);
            } else {
                turndisable ();
            }
            
        } else {
            Debug.Log ("noin");
            Facebook.instance.Authorize ();
        }
        
    }
    
    void OnOauthReturn (UniShare.PlatformType platform, bool success) {
        if (success) {
            share ();
        }
    }
    
    void completionHandler (string error, object result)
    {
        if (error != null) {
            Debug.LogError (error);
        } else {
            Utils.logObject (result);
        }
    }
}
