using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new process would: a new save folder, the statics fresh, an English
/// system, the log captured; then it drives the level with the host's commands.
/// </summary>
public abstract class Play
{
	StringWriter log = new StringWriter();

	protected Play()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		IndexGreatUUID.canplay = IndexGreatUUID.islogin = false;
		Facebook.instance = new Facebook();
		SinaWeibo.instance = new SinaWeibo();
		typeof(TwitterCombo).GetField("account", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new UniShare.Account(UniShare.PlatformType.Twitter));
		CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
		Console.SetOut(log);
	}

	protected string Log { get { return log.ToString(); } }

	protected int Count(string line) { return Regex.Matches(Log, Regex.Escape(line)).Count; }

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands) Host.Run(command);
	}

	protected static GameObject Find(string name) { return Host.Find(name); }
}
