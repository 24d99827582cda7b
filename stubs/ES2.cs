// Stand-in for Easy Save 2: one file per settings' filename in persistentDataPath, holding tag, tab,
// value lines, AES-encrypted under a key derived from the password when encrypt is set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class ES2Settings
{
	public enum ES2FileMode { Write }

	public string filename, encryptionPassword;
	public bool encrypt;
	public ES2FileMode fileMode;

	public ES2Settings(string filename) { this.filename = filename; }
}

public static class ES2
{
	/// <summary>
	/// Keeps the file's other tags when it reads; a file that does not read is written anew.
	/// </summary>
	public static void Save<T>(T value, string tag, ES2Settings settings)
	{
		Dictionary<string, string> tags;
		try
		{
			tags = Read(settings);
		}
		catch (Exception)
		{
			tags = new Dictionary<string, string>();
		}
		tags[tag] = Convert.ToString(value, CultureInfo.InvariantCulture);
		byte[] data = Encoding.UTF8.GetBytes(string.Join("\n", tags.Select(p => p.Key + "\t" + p.Value)));
		if (settings.encrypt)
		{
			using (Aes aes = Key(settings)) data = aes.IV.Concat(aes.EncryptCbc(data, aes.IV)).ToArray();
		}
		File.WriteAllBytes(FileOf(settings), data);
	}

	/// <summary>
	/// Throws when the file or the tag is missing or the file does not decrypt.
	/// </summary>
	public static T Load<T>(string tag, ES2Settings settings)
	{
		return (T)Convert.ChangeType(Read(settings)[tag], typeof(T), CultureInfo.InvariantCulture);
	}

	static Dictionary<string, string> Read(ES2Settings settings)
	{
		byte[] data = File.ReadAllBytes(FileOf(settings));
		if (settings.encrypt)
		{
			using (Aes aes = Key(settings)) data = aes.DecryptCbc(data.Skip(16).ToArray(), data.Take(16).ToArray());
		}
		return Encoding.UTF8.GetString(data).Split('\n').Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]);
	}

	static string FileOf(ES2Settings settings) { return Path.Combine(Application.persistentDataPath, settings.filename); }

	static Aes Key(ES2Settings settings)
	{
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(settings.encryptionPassword));
		return aes;
	}
}
