// Stand-in for the Unity engine's (UnityEngine) application services: scene loading, PlayerPrefs
// (kept in a file), WWW (http(s) and file://), GUI drawing, Debug and the system language.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine {

public enum SystemLanguage { English, Japanese }

public static class Debug {
	public static bool isDebugBuild;
}

public class AsyncOperation {
	public float progress;
	public int priority;
	public bool allowSceneActivation = true;
	internal string scene;
}

public static class Application {
	public static SystemLanguage systemLanguage =
		CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English;
	public static string loadedLevelName;
	public static List<string> levels = new();	// scene names in build order, for the index loads
	// The load happens at the start of the next frame.
	public static void LoadLevel(string name) => Engine.load = name;
	public static void LoadLevel(int index) => LoadLevel(levels[index]);
	// Progress rises over frames to 0.9; the scene loads once its activation is allowed.
	public static AsyncOperation LoadLevelAsync(string name) => Engine.async = new AsyncOperation { scene = name };
	public static AsyncOperation LoadLevelAsync(int index) => LoadLevelAsync(levels[index]);
	public static void OpenURL(string url) => Engine.Say("open URL: " + url);
}

// Kept in the file that PLAYERPREFS_FILE names, else PlayerPrefs.txt in the working folder.
public static class PlayerPrefs {
	static Dictionary<string, string> prefs;
	static string File => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
	static Dictionary<string, string> Prefs => prefs ??= System.IO.File.Exists(File)
		? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
		: new();
	public static int GetInt(string key) => int.TryParse(GetString(key), out var i) ? i : 0;
	public static float GetFloat(string key) => float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;
	public static string GetString(string key) => Prefs.GetValueOrDefault(key, "");
	public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));
	public static void SetFloat(string key, float value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));
	public static void SetString(string key, string value) => Prefs[key] = value;
	public static void Save() => System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "\t" + p.Value));
}

public class Texture2D : Object {
	internal byte[] data;
}

// Fetches at once, so a yield on it waits one frame. WWW_HOST_MAP ("host=base-url,...") points a
// host name at another base URL.
public class WWW {
	static readonly HttpClient http = new() { Timeout = TimeSpan.FromSeconds(20) };
	public readonly string url, error, text;
	readonly byte[] bytes;
	Texture2D image;

	public WWW(string url) {
		foreach (var map in (Environment.GetEnvironmentVariable("WWW_HOST_MAP") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)) {
			var pair = map.Split('=', 2);
			var host = "://" + pair[0] + "/";
			int i = url.IndexOf(host);
			if (i > 0) url = pair[1].TrimEnd('/') + "/" + url[(i + host.Length)..];
		}
		this.url = url;
		try {
			bytes = url.StartsWith("file:") ? System.IO.File.ReadAllBytes(new Uri(url).LocalPath) : http.GetByteArrayAsync(url).Result;
			text = Encoding.UTF8.GetString(bytes);
		} catch (Exception x) {
			error = (x.InnerException ?? x).Message;
		}
	}
	public Texture2D texture => error != null ? null : image ??= new Texture2D { name = Path.GetFileName(new Uri(url).LocalPath), data = bytes };
}

public static class GUI {
	public static int depth;
	static Texture2D drawn;
	public static void DrawTexture(Rect position, Texture2D image) {
		if (image != drawn) Engine.Say("texture: " + image?.name);
		drawn = image;
	}
}
}
