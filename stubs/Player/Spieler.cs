// Stands in for the Unity player (the built game that a user starts): it registers the scenes of
// Szenen.cs, always starts at VorStart, runs frames on the engine stand-in (stubs/UnityEngine)
// and reads one command a line - the user's mouse, keys and typing, plus an inspector
// (get/set/add) in place of the Unity editor. See DESIGN.md, "The player".
//
//   dotnet run --project stubs/Player [-- --seed N --data DIR]   (commands on standard input)
//
// Tests use the same loop in-process: Spieler.Starten(seed, folder), then Spieler.Befehl(line).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Spieler
{
	// frames after an input: mouse (or key) down, up, and one for the game to answer
	public const int EingabeBilder = 3;

	static readonly StringBuilder s_Ausgabe = new StringBuilder();
	static Dictionary<FieldInfo, object> s_Statisch;
	static readonly Assembly s_Spiel = typeof(PR_Main).Assembly;
	static readonly CultureInfo s_Inv = CultureInfo.InvariantCulture;

	/// <summary>Fresh start as a new process would have it: engine reset (PlayerPrefs and
	/// persistentDataPath in <paramref name="datenOrdner"/>, Random seeded), the game's static
	/// settings back to their initial values, then VorStart is loaded. Returns what was printed.</summary>
	public static string Starten(int seed, string datenOrdner)
	{
		s_Ausgabe.Clear();
		Host.Print = Schreiben;
		StatischeWerteZuruecksetzen();
		Szenen.Registrieren();
		string ordner = Path.GetFullPath(datenOrdner);
		Directory.CreateDirectory(ordner);
		Host.Reset(ordner, seed);
		Application.LoadLevel("VorStart");
		Bilder(1);
		return Abholen();
	}

	/// <summary>True once the game (or the quit command) called Application.Quit.</summary>
	public static bool Beendet { get { return Host.Quitted; } }

	/// <summary>Runs one command line and returns everything printed meanwhile (each line ends in \n).</summary>
	public static string Befehl(string zeile)
	{
		s_Ausgabe.Clear();
		Host.Print = Schreiben;
		try { Ausfuehren((zeile ?? "").Trim()); }
		catch (Exception e) { Schreiben("error " + e.GetType().Name + ": " + e.Message); }
		return Abholen();
	}

	static void Schreiben(string text) { s_Ausgabe.Append(text).Append('\n'); }

	static string Abholen()
	{
		string s = s_Ausgabe.ToString();
		s_Ausgabe.Clear();
		return s;
	}

	static void Bilder(int anzahl)
	{
		for (int i = 0; i < anzahl && !Host.Quitted; i++) Host.Frame();
	}

	// ---------- the commands ----------
	static void Ausfuehren(string zeile)
	{
		if (zeile == "" || zeile.StartsWith("#")) return;
		int leer = zeile.IndexOf(' ');
		string befehl = leer < 0 ? zeile : zeile.Substring(0, leer);
		string rest = leer < 0 ? "" : zeile.Substring(leer + 1).Trim();
		string[] teile = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

		switch (befehl)
		{
			case "click":
				Host.Click(Zahl(teile[0]), Zahl(teile[1]));
				Bilder(EingabeBilder);
				break;
			case "button":
				Knopf(rest);
				break;
			case "pick":
				Zeigen(rest);
				break;
			case "key":
				KeyCode taste;
				if (!Enum.TryParse(rest, true, out taste) || !Enum.IsDefined(typeof(KeyCode), taste)) { Schreiben("error no key " + rest); return; }
				Host.Key(taste);
				Bilder(EingabeBilder);
				break;
			case "type":
				Host.Type(rest);
				Bilder(EingabeBilder);
				break;
			case "wait":
				Host.Wait(Zahl(rest));
				break;
			case "screen":
				foreach (GuiCall g in Host.Gui) Schreiben(Bildschirmzeile(g));
				break;
			case "objects":
				foreach (GameObject g in Host.Objects().ToList())
					if (g.name.StartsWith(rest, StringComparison.Ordinal)) Schreiben(Objektzeile(g));
				break;
			case "get":
				Lesen(teile);
				break;
			case "set":
				Setzen(teile, rest);
				break;
			case "add":
				Hinzufuegen(teile);
				break;
			case "resize":
				// the user drags the game's window to W x H
				Screen.SetResolution((int)Zahl(teile[0]), (int)Zahl(teile[1]), Screen.fullScreen);
				Bilder(EingabeBilder);
				break;
			case "clipboard":
				Schreiben(Host.Clipboard ?? "");
				break;
			case "quit":
				if (!Host.Quitted) Application.Quit();
				break;
			default:
				Schreiben("error unknown command " + befehl);
				break;
		}
	}

	static float Zahl(string s) { return float.Parse(s, NumberStyles.Float, s_Inv); }

	static string Z(float f) { return f.ToString("0.##", s_Inv); }

	static string Einzeilig(string s) { return (s ?? "").Replace("\r", "").Replace("\n", "\\n"); }

	// button TEXT: the centre of the first button of the last frame whose text contains TEXT
	static void Knopf(string text)
	{
		GuiCall knopf = Host.Gui.FirstOrDefault(g => (g.Kind == "Button" || g.Kind == "RepeatButton") && g.Text != null && g.Text.Contains(text));
		if (knopf == null) { Schreiben("error no button " + text); return; }
		Host.Click(knopf.Rect.x + knopf.Rect.width / 2, knopf.Rect.y + knopf.Rect.height / 2);
		Bilder(EingabeBilder);
	}

	// pick NAME [right]: the pointer on an active world object, then a click
	static void Zeigen(string rest)
	{
		bool rechts = rest.EndsWith(" right");
		string name = rechts ? rest.Substring(0, rest.Length - 6).Trim() : rest;
		GameObject ziel = GameObject.Find(name);
		if (ziel == null) { Schreiben("error no object " + name); return; }
		Host.Pick(ziel, rechts);
		Bilder(EingabeBilder);
	}

	// screen: KIND x y w h TEXT (or the texture's name)
	static string Bildschirmzeile(GuiCall g)
	{
		string was = !string.IsNullOrEmpty(g.Text) ? Einzeilig(g.Text) : g.Texture != null ? g.Texture.name : (g.Kind == "DrawTexture" ? "null" : "");
		return (g.Kind + " " + Z(g.Rect.x) + " " + Z(g.Rect.y) + " " + Z(g.Rect.width) + " " + Z(g.Rect.height) + " " + was).TrimEnd();
	}

	// objects: NAME x y z TEXTURE ("-": none) [hidden: its renderer is off] ["TEXT" of a TextMesh]
	static string Objektzeile(GameObject g)
	{
		Vector3 p = g.transform.position;
		string s = g.name + " " + p.x.ToString("0.00", s_Inv) + " " + p.y.ToString("0.00", s_Inv) + " " + p.z.ToString("0.00", s_Inv);
		Renderer r = g.GetComponent<Renderer>();
		Material m = r != null ? r.sharedMaterial : null;
		s += " " + (m != null && m.mainTexture != null ? m.mainTexture.name : "-");
		if (r != null && !r.enabled) s += " hidden";
		TextMesh t = g.GetComponent<TextMesh>();
		if (t != null) s += " \"" + Einzeilig(t.text) + "\"";
		return s;
	}

	// ---------- the inspector ----------
	static Component Komponente(string objekt, string komponente)
	{
		GameObject g = GameObject.Find(objekt);
		if (g == null) { Schreiben("error no object " + objekt); return null; }
		Component k = komponente == "Transform" ? g.transform : g.GetComponent(komponente);
		if (k == null) Schreiben("error no component " + komponente + " on " + objekt);
		return k;
	}

	static void Lesen(string[] teile)
	{
		if (teile.Length < 3) { Schreiben("error usage: get OBJ COMPONENT FIELD"); return; }
		Component k = Komponente(teile[0], teile[1]);
		if (k == null) return;
		FieldInfo f = k.GetType().GetField(teile[2], BindingFlags.Instance | BindingFlags.Public);
		PropertyInfo p = f == null ? k.GetType().GetProperty(teile[2], BindingFlags.Instance | BindingFlags.Public) : null;
		if (f == null && (p == null || !p.CanRead || p.GetIndexParameters().Length > 0)) { Schreiben("error no field " + teile[2]); return; }
		object wert = f != null ? f.GetValue(k) : p.GetValue(k);
		foreach (string zeile in Darstellen(wert)) Schreiben(zeile);
	}

	static IEnumerable<string> Darstellen(object wert)
	{
		Array feld = wert as Array;
		if (feld != null && feld.Rank == 2)
		{
			// a grid: one line per first index, the second index across
			int breite = 1;
			foreach (object o in feld) breite = Math.Max(breite, Einfach(o).Length);
			for (int i = 0; i < feld.GetLength(0); i++)
			{
				StringBuilder zeile = new StringBuilder();
				for (int j = 0; j < feld.GetLength(1); j++) zeile.Append(j > 0 ? " " : "").Append(Einfach(feld.GetValue(i, j)).PadLeft(breite));
				yield return zeile.ToString();
			}
		}
		else if (feld != null)
		{
			foreach (object o in feld) yield return Einfach(o);
		}
		else yield return Einfach(wert);
	}

	static string Einfach(object o)
	{
		if (o is UnityEngine.Object) return (UnityEngine.Object)o ? ((UnityEngine.Object)o).name : "null";
		if (o == null) return "null";
		if (o is string) return Einzeilig((string)o);
		if (o is bool) return (bool)o ? "true" : "false";
		if (o is float) return ((float)o).ToString("0.###", s_Inv);
		if (o is IFormattable) return ((IFormattable)o).ToString(null, s_Inv);
		return o.ToString();
	}

	static void Setzen(string[] teile, string rest)
	{
		if (teile.Length < 3) { Schreiben("error usage: set OBJ COMPONENT FIELD VALUE"); return; }
		Component k = Komponente(teile[0], teile[1]);
		if (k == null) return;
		// the value is everything after the field name (a string may hold spaces)
		int stelle = 0;
		for (int i = 0; i < 3; i++) stelle = rest.IndexOf(teile[i], stelle, StringComparison.Ordinal) + teile[i].Length;
		string text = rest.Substring(stelle).Trim();
		FieldInfo f = k.GetType().GetField(teile[2], BindingFlags.Instance | BindingFlags.Public);
		PropertyInfo p = f == null ? k.GetType().GetProperty(teile[2], BindingFlags.Instance | BindingFlags.Public) : null;
		if (f == null && (p == null || !p.CanWrite)) { Schreiben("error no field " + teile[2]); return; }
		Type typ = f != null ? f.FieldType : p.PropertyType;
		object wert;
		if (typ == typeof(int)) wert = int.Parse(text, s_Inv);
		else if (typ == typeof(float)) wert = Zahl(text);
		else if (typ == typeof(bool)) wert = bool.Parse(text);
		else if (typ == typeof(string)) wert = text;
		else if (typ.IsEnum) wert = Enum.Parse(typ, text, true);
		else { Schreiben("error cannot set a " + typ.Name); return; }
		if (f != null) f.SetValue(k, wert); else p.SetValue(k, wert);
		Bilder(EingabeBilder);
	}

	// add OBJ COMPONENT: the editor's Add Component, by a type name of the game (or of the engine)
	static void Hinzufuegen(string[] teile)
	{
		if (teile.Length < 2) { Schreiben("error usage: add OBJ COMPONENT"); return; }
		GameObject g = GameObject.Find(teile[0]);
		if (g == null) { Schreiben("error no object " + teile[0]); return; }
		Type typ = s_Spiel.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes())
			.FirstOrDefault(t => t.Name == teile[1] && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);
		if (typ == null) { Schreiben("error no component type " + teile[1]); return; }
		g.AddComponent(typ);
		Bilder(EingabeBilder);
	}

	// ---------- a new process: the game's static fields as they were before the first run ----------
	static void StatischeWerteZuruecksetzen()
	{
		IEnumerable<FieldInfo> felder = s_Spiel.GetTypes()
			.Where(t => !t.IsGenericTypeDefinition)
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where(f => !f.IsLiteral && !f.IsInitOnly);
		if (s_Statisch == null)
		{
			s_Statisch = new Dictionary<FieldInfo, object>();
			foreach (FieldInfo f in felder) s_Statisch[f] = Kopie(f.GetValue(null));
			return;
		}
		foreach (KeyValuePair<FieldInfo, object> w in s_Statisch) w.Key.SetValue(null, Kopie(w.Value));
	}

	static object Kopie(object o)
	{
		Array feld = o as Array;
		return feld != null ? feld.Clone() : o;
	}

	// ---------- the program ----------
	public static int Main(string[] args)
	{
		int seed = 1;
		string daten = Path.Combine(Directory.GetCurrentDirectory(), ".passage4");
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--seed" && i + 1 < args.Length) seed = int.Parse(args[++i], s_Inv);
			else if (args[i] == "--data" && i + 1 < args.Length) daten = args[++i];
			else { Console.Error.WriteLine("usage: Player [--seed N] [--data DIR]"); return 2; }
		}
		Console.OutputEncoding = new UTF8Encoding(false);
		Console.Write(Starten(seed, daten));
		string zeile;
		while (!Beendet && (zeile = Console.ReadLine()) != null)
		{
			Console.Write(Befehl(zeile));
			Console.Out.Flush();
		}
		if (!Beendet) Console.Write(Befehl("quit"));
		return 0;
	}
}
