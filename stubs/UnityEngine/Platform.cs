// Stand-in for Unity's player services: application, screen, input, time, log, preferences, camera,
// textures, sound, animator events, immediate-mode GUI and the social API. Nothing is drawn or
// played: sounds log `sound NAME`.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using BigGustave;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public enum RuntimePlatform { Android }

	public enum SystemLanguage { Chinese, English }

	public enum KeyCode { Escape }

	public enum TextureFormat { RGB24 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;
		internal static bool quit;
		static string data;

		/// <summary>
		/// Settable; by default a folder in the user's local application data, made on use.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				data = data ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "flapbird");
				Directory.CreateDirectory(data);
				return data;
			}
			set { data = value; }
		}

		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English; }
		}

		public static void Quit()
		{
			quit = true;
			Debug.Log("quit");
		}

		public static void OpenURL(string url) { Debug.Log("open " + url); }

		/// <summary>
		/// Writes a blank PNG of the screen's size.
		/// </summary>
		public static void CaptureScreenshot(string file)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, file), PngBuilder.Create(Screen.width, Screen.height, false).Save());
		}

		public static void LoadLevel(int level)
		{
			loadedLevel = level;
			Engine.Load(level);
		}
	}

	public static class Screen
	{
		public static int width, height;
		public static bool fullScreen;

		public static void SetResolution(int width, int height, bool fullScreen)
		{
			Screen.width = width;
			Screen.height = height;
			Screen.fullScreen = fullScreen;
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool pressed, released;
		internal static KeyCode? keyUp;

		public static bool GetButtonDown(string button) { return pressed; }
		public static bool GetButtonUp(string button) { return released; }
		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>
	/// Kept as key, tab, value lines in a file in persistentDataPath.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, string> Read()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static string GetString(string key)
		{
			string value;
			return Read().TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	/// <summary>
	/// Orthographic: orthographicSize is half the screen's height in world units.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Engine.components.OfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float k = orthographicSize * 2 / Screen.height;
			return transform.position + new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float k = Screen.height / (orthographicSize * 2);
			Vector3 d = p - transform.position;
			return new Vector3(Screen.width / 2f + d.x * k, Screen.height / 2f + d.y * k, d.z);
		}
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Takes the PNG's size; false on bad data.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			try
			{
				Png png = Png.Open(data);
				width = png.Width;
				height = png.Height;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public byte[] EncodeToPNG() { return PngBuilder.Create(width, height, false).Save(); }
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;
		public Color color = new Color(1, 1, 1);
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { PlayOneShot(clip); }
		public void PlayOneShot(AudioClip sound) { Debug.Log("sound " + sound.name); }
	}

	/// <summary>
	/// SetTrigger sends the methods that the level lists for the trigger: the clips' animation events.
	/// </summary>
	public class Animator : Behaviour
	{
		public Dictionary<string, string[]> events = new Dictionary<string, string[]>();

		public void SetTrigger(string trigger)
		{
			string[] methods;
			if (events.TryGetValue(trigger, out methods)) foreach (string m in methods) gameObject.SendMessage(m);
		}
	}

	/// <summary>
	/// Keeps the frame's controls for the host's show; a button is pressed by the host's press.
	/// </summary>
	public static class GUILayout
	{
		internal static List<string> controls = new List<string>();
		internal static string pressed;

		public static void Label(string text) { controls.Add("label: " + text); }

		public static bool Button(string text)
		{
			controls.Add("button: " + text);
			return text == pressed;
		}

		public static void BeginHorizontal() { controls.Add("horizontal {"); }
		public static void EndHorizontal() { controls.Add("}"); }
	}

	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
