// Stands in for Unity's platform classes (UnityEngine): Time on the simulated clock, Input from the
// player, Screen, Application, PlayerPrefs in a file of the data folder, Resources from
// src/Assets/Resources, WWW as a real HTTP GET (HttpClient honours http_proxy), Debug, settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return Host.m_Zeit; } }
		/// <summary>
		/// A fixed step of the simulated clock, unlike Unity, which measures each frame.
		/// </summary>
		public static float deltaTime { get { return Host.Step; } }
		/// <summary>
		/// The simulated clock as well, not real elapsed time as in Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return Host.m_Zeit; } }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static bool[] m_Runter = new bool[3];
		static bool[] m_Hoch = new bool[3];
		static KeyCode m_TasteRunter, m_TasteHoch;
		public static Vector3 mousePosition;

		internal static void Zuruecksetzen()
		{
			m_Runter = new bool[3];
			m_Hoch = new bool[3];
			m_TasteRunter = m_TasteHoch = KeyCode.None;
		}
		internal static void Maus(int knopf, Vector3 wo) { m_Runter[knopf] = true; mousePosition = wo; }
		internal static void MausLos(int knopf) { m_Hoch[knopf] = true; }
		internal static void Taste(KeyCode taste, bool runter) { if (runter) m_TasteRunter = taste; else m_TasteHoch = taste; }

		public static bool GetMouseButtonDown(int knopf) { return m_Runter[knopf]; }
		public static bool GetMouseButtonUp(int knopf) { return m_Hoch[knopf]; }
		public static bool GetKeyDown(KeyCode taste) { return taste != KeyCode.None && m_TasteRunter == taste; }
		public static bool GetKeyUp(KeyCode taste) { return taste != KeyCode.None && m_TasteHoch == taste; }
	}

	public struct Resolution
	{
		public int width;
		public int height;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width;
		public static int height;
		public static bool fullScreen;
		public static int sleepTimeout;

		// the monitor modes of this stand-in's display, one of them portrait
		public static Resolution[] resolutions
		{
			get
			{
				int[,] m = { { 640, 480 }, { 800, 600 }, { 1024, 768 }, { 1080, 1920 }, { 1280, 720 }, { 1366, 768 }, { 1920, 1080 } };
				return Enumerable.Range(0, m.GetLength(0)).Select(i => new Resolution { width = m[i, 0], height = m[i, 1] }).ToArray();
			}
		}

		public static void SetResolution(int breite, int hoehe, bool vollbild) { width = breite; height = hoehe; fullScreen = vollbild; }

		internal static void Zuruecksetzen() { width = 1024; height = 768; fullScreen = false; sleepTimeout = 0; }
	}

	public enum SystemLanguage { English, German, Dutch, Indonesian, French, Italian, Spanish, Unknown }

	public static class Application
	{
		public static bool genuine { get { return true; } }
		public static bool genuineCheckAvailable { get { return false; } }
		public static string persistentDataPath { get { return Path.GetFullPath(Host.m_Daten); } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				// Read from the LANG environment variable, so an unset or unlisted value gives
				// Unknown, unlike Unity, which asks the operating system.
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				string[] kuerzel = { "en", "de", "nl", "id", "fr", "it", "es" };
				int i = Array.FindIndex(kuerzel, k => lang.StartsWith(k));
				return i < 0 ? SystemLanguage.Unknown : (SystemLanguage)i;
			}
		}

		public static void LoadLevel(string name) { Host.SzeneWechseln(name); }
		/// <summary>
		/// Only prints the link, and nothing is opened, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { Host.Print("open " + url); }
		public static void Quit() { PlayerPrefs.Save(); Host.Quitted = true; Host.Print("quit"); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> m_Werte = new Dictionary<string, string>();
		static string Datei { get { return Path.Combine(Host.m_Daten, "playerprefs.txt"); } }

		internal static void Laden()
		{
			m_Werte.Clear();
			if (!File.Exists(Datei)) return;
			foreach (string zeile in File.ReadAllLines(Datei))
			{
				int i = zeile.IndexOf('\t');
				if (i > 0) m_Werte[zeile.Substring(0, i)] = zeile.Substring(i + 1).Replace("\\n", "\n");
			}
		}

		// written over in place: a file truncated to zero and rewritten is flushed to disk by ext4
		// (~1.5 ms), and the game saves its running game every frame
		public static void Save()
		{
			byte[] b = System.Text.Encoding.UTF8.GetBytes(string.Concat(m_Werte.Select(w => w.Key + "\t" + w.Value.Replace("\n", "\\n") + "\n")));
			using (FileStream f = new FileStream(Datei, FileMode.OpenOrCreate, FileAccess.Write)) { f.Write(b, 0, b.Length); f.SetLength(b.Length); }
		}

		public static int GetInt(string key, int standard = 0)
		{
			string w;
			int i;
			return m_Werte.TryGetValue(key, out w) && int.TryParse(w, out i) ? i : standard;
		}
		public static string GetString(string key, string standard = "")
		{
			string w;
			return m_Werte.TryGetValue(key, out w) ? w : standard;
		}
		// Unity keeps the value at once and writes it to disk on Save or on quit
		public static void SetInt(string key, int wert) { m_Werte[key] = wert.ToString(); }
		public static void SetString(string key, string wert) { m_Werte[key] = wert ?? ""; }
	}

	public static class Debug
	{
		public static void Log(object nachricht) { Host.Print("log " + nachricht); }
	}

	public static class Resources
	{
		public static Object Load(string pfad)
		{
			string ordner = Path.Combine(Host.ResourcesPath, Path.GetDirectoryName(pfad) ?? "");
			string name = Path.GetFileName(pfad);
			string datei = Directory.Exists(ordner) ? Directory.GetFiles(ordner, name + ".*").FirstOrDefault() : null;
			if (datei == null) return null;
			switch (Path.GetExtension(datei).ToLowerInvariant())
			{
				case ".txt": return new TextAsset(File.ReadAllText(datei)) { name = name };
				case ".png":
				// Always a 2 by 2 texture whatever the image holds, unlike Unity, which loads the
				// real size.
				case ".jpg": return new Texture2D(2, 2) { name = name };
				case ".wav":
				case ".ogg":
				// Every clip gets a length of 60 seconds, unlike Unity, which reads it from the
				// file.
				case ".mp3": return new AudioClip(name, 60f);
			}
			return null;
		}

		/// <summary>
		/// Empty body that frees nothing and returns nothing, unlike Unity, which unloads assets
		/// and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	// finished at once (a blocking GET with a short timeout), so runs stay repeatable;
	// it goes through the proxy that http_proxy names at the time of the call
	public class WWW
	{
		static Dictionary<string, HttpClient> m_Clients = new Dictionary<string, HttpClient>();

		public string error;
		public byte[] bytes = new byte[0];
		public bool isDone = true;
		string m_Url;

		public WWW(string url)
		{
			m_Url = url;
			string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? "";
			HttpClient client;
			if (!m_Clients.TryGetValue(proxy, out client))
			{
				HttpClientHandler h = new HttpClientHandler { UseProxy = proxy != "", Proxy = proxy != "" ? new System.Net.WebProxy(proxy) : null };
				m_Clients[proxy] = client = new HttpClient(h) { Timeout = TimeSpan.FromSeconds(5) };
			}
			try
			{
				HttpResponseMessage antwort = client.GetAsync(url).GetAwaiter().GetResult();
				bytes = antwort.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!antwort.IsSuccessStatusCode) error = (int)antwort.StatusCode + " " + antwort.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		/// <summary>
		/// A new 2 by 2 texture named after the URL's file, not decoded from the downloaded bytes
		/// as in Unity.
		/// </summary>
		public Texture2D texture { get { return new Texture2D(2, 2) { name = Path.GetFileName(new Uri(m_Url).AbsolutePath) }; } }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static QualityLevel currentLevel;
	}

	public static class RenderSettings
	{
		public static bool fog;
	}
}
