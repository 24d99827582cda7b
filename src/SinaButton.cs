/*
 * Shares the saved screenshot with a score message to Sina Weibo, and hides the button on
 * non-Chinese systems. Each tap first refreshes the full-screen screenshot from scshot.png. If the
 * account is bound and nothing has been sent yet, it greys the button, plays the photo animation
 * and posts. If bound and already sent, it only greys the button. If not bound, it starts
 * authorization.
 */
using UnityEngine;
using System;
using System.IO;


public class SinaButton : MonoBehaviour
{
    
    public tk2dUIItem weibobtn;
    /// <summary>
    /// Cleared by turnenable on each enable, so only one post goes out per enable.
    /// </summary>
    public bool issend;
    private BoxCollider collider;
    public tk2dSprite btnbg;
    public restart photogo;
    
    void Awake()
    {
        collider = GetComponent<BoxCollider>();
    }
    
    void Start () {
        if (Application.systemLanguage != SystemLanguage.Chinese) {
            gameObject.SetActive(false);
        }
        // A successful login calls share again, which then posts.
        SinaWeibo.instance.OnOauthCallBack += OnOauthReturn;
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
        // A failed file read or load is only logged, and the bind check and share below still run.
        try {
            byte[] fileData = File.ReadAllBytes (Application.persistentDataPath + "/scshot.png");
            Texture2D tex = new Texture2D (Screen.width, Screen.width, TextureFormat.RGB24, false);
            tex.LoadImage (fileData);
            Destroy (photogo.shotpic.texture);
            photogo.shotpic.texture = tex;
            photogo.shotpic.pixelInset = new Rect (Screen.width / 2 * -1, Screen.height / 2 * -1, Screen.width, Screen.height);
        } catch (Exception e) {
            Debug.Log (e.Message);
        }
        
        if (SinaWeibo.instance.IsBinded) {
            if (!issend) {
                iTween.PunchScale (this.gameObject, new Vector3 (1.2f, 1.2f, 1.2f), 0.1f);
                issend = true;
                turndisable ();
                photogo.upshotani ();
                string link = "http://share.example/sadbird";
                // The image is passed as the file path, not as encoded bytes, so it reads
                // scshot.png itself.
                SinaWeibo.instance.ShareWithImage ("啊哈,我刚才在 #悲催鸟# 中获得了 " + (score.nn / 16588).ToString () + "分. 你也来挑战一把? " + link + " \n @BELSABEX_game_studio  #games#  #flappy#", Application.persistentDataPath + "/scshot.png");
            } else {
                turndisable ();
            }
        } else {
            SinaWeibo.instance.Authorize ();
        }

    }
    
    void OnOauthReturn (UniShare.PlatformType platform, bool success) {
        if (success) {
            share ();
        }
    }
    
    
}
