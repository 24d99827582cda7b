// Stand-ins for the share, ad and leaderboard plugins, whose servers and sign-in can't be had here:
// sign-in succeeds at once and calls back, and each post, share or ad logs one line with what it was
// given (the text, and the image's size in bytes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UniShare
{
	public enum PlatformType { Facebook, Twitter, SinaWeibo }

	/// <summary>
	/// A network's sign-in: Authorize signs in and raises OnOauthCallBack.
	/// </summary>
	public class Account
	{
		public event Action<PlatformType, bool> OnOauthCallBack;
		public bool IsBinded;
		PlatformType type;

		public Account(PlatformType type) { this.type = type; }

		public void Authorize()
		{
			IsBinded = true;
			Debug.Log(type + " signed in");
			if (OnOauthCallBack != null) OnOauthCallBack(type, true);
		}

		internal static void Post(string what, string text, long bytes)
		{
			Debug.Log(what + ": " + text.Replace("\n", " ") + " [" + bytes + " bytes]");
		}

		internal static void Post(string what, string text, string imagePath) { Post(what, text, new FileInfo(imagePath).Length); }
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object o) { Debug.Log("result: " + o); }
	}
}

public class Facebook : UniShare.Account
{
	public static Facebook instance = new Facebook();

	public Facebook() : base(UniShare.PlatformType.Facebook) { }

	/// <summary>
	/// Calls the handler at once, before returning, with null and "posted", and sends nothing; the
	/// plugin's real post calls it only after its network request ends.
	/// </summary>
	public void postImage(byte[] image, string message, Action<string, object> handler)
	{
		Post("facebook post", message, image.Length);
		handler(null, "posted");
	}
}

public class SinaWeibo : UniShare.Account
{
	public static SinaWeibo instance = new SinaWeibo();

	public SinaWeibo() : base(UniShare.PlatformType.SinaWeibo) { }

	public void ShareWithImage(string text, string imagePath) { Post("weibo share", text, imagePath); }
}

public static class TwitterCombo
{
	static UniShare.Account account = new UniShare.Account(UniShare.PlatformType.Twitter);

	public static event Action<UniShare.PlatformType, bool> OnOauthCallBack
	{
		add { account.OnOauthCallBack += value; }
		remove { account.OnOauthCallBack -= value; }
	}

	public static void init(string consumerKey, string consumerSecret) { Debug.Log("twitter init " + consumerKey); }
	public static bool isLoggedIn() { return account.IsBinded; }
	public static void showLoginDialog() { account.Authorize(); }
	public static void postStatusUpdate(string status, string imagePath) { UniShare.Account.Post("twitter post", status, imagePath); }
}

public enum WXScene { WXSceneSession }

public class Weixin
{
	public static Weixin instance = new Weixin();

	public void ShareWithImage(string imagePath, WXScene scene) { UniShare.Account.Post("wechat share to " + scene, imagePath, imagePath); }
}

public static class ChartBoostAndroid
{
	public static void showMoreApps() { Debug.Log("ad: more apps page"); }
	public static void showInterstitial(string location) { Debug.Log("ad: interstitial"); }
}

public static class AdMobPluginAndroid
{
	public static void ShowBannerView() { Debug.Log("ad: banner shown"); }
	public static void HideBannerView() { Debug.Log("ad: banner hidden"); }
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// The leaderboard service: the user starts signed out; each board keeps its best score.
	/// </summary>
	public class GPGSocial : ISocialPlatform
	{
		class User : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Debug.Log("leaderboard signed in");
				callback(true);
			}
		}

		Dictionary<string, long> best = new Dictionary<string, long>();

		public ILocalUser localUser { get; } = new User();

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long old;
			best.TryGetValue(board, out old);
			best[board] = Math.Max(old, score);
			Debug.Log("leaderboard report " + score + " to " + board);
			callback(true);
		}

		/// <summary>
		/// Logs every board's kept best score on one line, where the real service opens its
		/// leaderboard screen.
		/// </summary>
		public void ShowLeaderboardUI() { Debug.Log("leaderboard: " + string.Join(", ", best.Select(p => p.Key + " best " + p.Value))); }
	}
}
