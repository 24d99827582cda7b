/*
 * Keeps a random per-install identifier in PlayerPrefs and uses it to name and key an encrypted
 * ES2 save holding the best score. Start runs checkUUID, which either creates the identifier and a
 * zeroed save through initPlayer or loads the stored score. updatebest reuses the settings that
 * checkUUID built.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SocialPlatforms;

public class IndexGreatUUID : MonoBehaviour
{
	public static string UUID = null;
	/// <summary>
	/// Null until checkUUID has built it, and updatebest depends on that.
	/// </summary>
	static ES2Settings JiaMisettings;
	public static bool islogin=false;
	public static bool canplay=false;
    void Awake()
    {
        // Set in Awake so that Start already sees this platform's localUser.
        Social.Active = new GPGSocial();
    }

	void Start ()
    {
        StartCoroutine(checkUUID());
        TwitterCombo.init("TWITTER_CONSUMER_KEY", "TWITTER_CONSUMER_SECRET");
        if (Social.localUser.authenticated)
        {
            islogin = true;
        }
    }

    void ProcessAuthentication(bool success)
    {
        if (success)
        {
            islogin = true;
        }
        else
        {
            Debug.Log("Failed to authenticate");
        }
    }
	IEnumerator checkUUID()
    {
		// An empty value means a first run, so a new identifier and a zeroed save are made.
		if (PlayerPrefs.GetString ("UUID") == string.Empty)
		{
			string uuid = Guid.NewGuid ().ToString ();
			PlayerPrefs.SetString ("UUID", uuid);
			UUID = uuid;
			initPlayer ();
		}
		else
		{
			UUID = PlayerPrefs.GetString ("UUID");
            try
            {
                JiaMisettings = new ES2Settings(UUID);
                JiaMisettings.encrypt = true;
                JiaMisettings.fileMode = ES2Settings.ES2FileMode.Write;
                JiaMisettings.encryptionPassword = UUID + "ENCRYPTION_SALT_PLACEHOLDER";
                // A failed load falls to the catch, which resets the best score to 0 and saves it.
                score.bestsc = ES2.Load<int>("pics", JiaMisettings);
            }
            catch (Exception e)
            {
                score.bestsc = 0;
                ES2.Save(score.bestsc, "pics", JiaMisettings);
                Debug.Log(e.Message);
            }
		}
		yield return new WaitForSeconds (0.02f);
	}
	public void initPlayer()
    {
		JiaMisettings = new ES2Settings (UUID);
		JiaMisettings.encrypt=true;
		
		JiaMisettings.fileMode=ES2Settings.ES2FileMode.Write;
		
		JiaMisettings.encryptionPassword=UUID + "ENCRYPTION_SALT_PLACEHOLDER";
		
		score.bestsc=0;
		ES2.Save (score.bestsc, "pics", JiaMisettings);
	}
	public static void updatebest(int best)
    {
		ES2.Save(best, "pics", JiaMisettings);
	}

    public void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android, Escape is the back button, so releasing it quits the app.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                Application.Quit();
            }
        }



    }
}
