// The host: what Unity's player does with a scene. It registers the levels, builds one and runs
// frames of 1/60 s from the commands typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public const float frame = 1 / 60f;

	static void Main(string[] args)
	{
		Start(args.Contains("samples") ? 1 : 0);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>
	/// Registers the levels, sets the screen and loads the level.
	/// </summary>
	public static void Start(int level)
	{
		Engine.levels = new Action[] { Levels.Game, Levels.Samples };
		LayerMask.names[8] = "btn";
		Application.quit = false;
		Screen.SetResolution(640, 1136, true);
		Application.LoadLevel(level);
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (Do(words[0], rest, args)) return;
		}
		catch (FormatException)
		{
			// A number that does not read: said below like any unknown command.
		}
		Console.WriteLine("unknown command: " + line);
	}

	static bool Do(string command, string rest, string[] args)
	{
		switch (command)
		{
			case "tap":
				Tap(args.Length == 2 ? new Vector3(Number(args[0]), Number(args[1])) : new Vector3(Screen.width / 2f, Screen.height / 2f));
				return true;
			case "click":
				GameObject button = Find(rest);
				if (button) Tap(Camera.main.WorldToScreenPoint(button.transform.position));
				return true;
			case "wait":
				Wait(Number(rest));
				return true;
			case "key" when rest == "escape":
				Input.keyUp = KeyCode.Escape;
				Engine.Frame(frame);
				Input.keyUp = null;
				return true;
			case "send" when args.Length == 2:
				GameObject target = Find(args[0]);
				if (target) target.SendMessage(args[1]);
				return true;
			case "press":
				GUILayout.pressed = rest;
				Engine.Frame(frame);
				return true;
			case "show":
				Show();
				return true;
		}
		return false;
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// The press frame, then the release frame, at screen pixel point.
	/// </summary>
	public static void Tap(Vector3 point)
	{
		Input.mousePosition = point;
		Input.pressed = true;
		Engine.Frame(frame);
		Input.pressed = false;
		Input.released = true;
		Engine.Frame(frame);
		Input.released = false;
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / frame); i > 0 && !Application.quit; i--) Engine.Frame(frame);
	}

	public static GameObject Find(string name)
	{
		GameObject found = Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		if (!found) Console.WriteLine("no active object named " + name);
		return found;
	}

	static void Show()
	{
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			tk2dTextMesh mesh = o.GetComponent<tk2dTextMesh>();
			Console.WriteLine(o.name + " " + o.transform.position + " " + o.transform.eulerAngles + (mesh ? " \"" + mesh.text + "\"" : ""));
		}
		foreach (string control in GUILayout.controls) Console.WriteLine(control);
	}
}
