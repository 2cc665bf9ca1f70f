// Level editor, level converter, background life, sound and news (jobs 16-19 and 22), through the
// player's commands: what `screen`, `objects`, `get` and `clipboard` show.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests
{
	/// <summary>
	/// Splits the player's answer to one command into its non-empty lines.
	/// </summary>
	static string[] Zeilen(string befehl)
	{
		return Ablauf.Befehle(befehl).Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// The value of one field, read with the player's get command and trimmed of the line end.
	/// </summary>
	static string Lesen(string objekt, string komponente, string feld)
	{
		return Ablauf.Befehle("get " + objekt + " " + komponente + " " + feld).Trim();
	}

	static string[] Steine()
	{
		// The first word of each line is the object's name; the names are sorted as strings, so
		// "Stein[10:4]" comes before "Stein[3:4]".
		return Zeilen("objects Stein[").Select(z => z.Split(' ')[0]).OrderBy(n => n).ToArray();
	}

	static Vector3 Ort(string zeile)
	{
		// An objects line is read as a name followed by x, y and z, parsed in the invariant
		// culture.
		string[] t = zeile.Split(' ');
		Func<int, float> f = i => float.Parse(t[i], System.Globalization.CultureInfo.InvariantCulture);
		return new Vector3(f(1), f(2), f(3));
	}

	[Fact]
	public void EditorBlaettertSetztEntferntSpeichertUndSpielt()
	{
		Ablauf.BisMenue();
		// Screen 98 opens the editor, as the Modus check shows; its first level holds the stones
		// at [10:4] and [3:4].
		Ablauf.Befehle("set GUI_Token PR_Menu_GUI Menu_Screen_ID 98", "wait 1");
		Assert.Equal("Editor", Lesen("Logic_Token", "PR_Logic_Spiel", "Modus"));
		Assert.Equal(new[] { "Stein[10:4]", "Stein[3:4]" }, Steine());

		string[] weiter = Zeilen("screen")[1].Split(' ');					// the second arrow: next level
		// Clicks 10 to the right of the x that the screen command gives for the arrow, at y 50.
		Ablauf.Befehle("click " + (int.Parse(weiter[1]) + 10) + " 50");
		Assert.Equal(new[] { "Stein[11:2]", "Stein[2:2]", "Stein[5:7]", "Stein[8:7]" }, Steine());
		string[] zurueck = Zeilen("screen")[0].Split(' ');
		// Back to the first level, which the edit steps below change.
		Ablauf.Befehle("click " + (int.Parse(zurueck[1]) + 10) + " 50");

		// In edit mode picking an empty field sets a stone there and picking a stone removes it,
		// leaving only [1:1].
		Ablauf.Befehle("button Edit", "pick Feld[1:1]", "pick Stein[3:4]", "pick Stein[10:4]");
		Assert.Equal(new[] { "Stein[1:1]" }, Steine());
		Ablauf.Befehle("button Speichern");
		// Each saved level is one line, its index and ";" before the twelve hex columns, and the
		// list ends with END.
		string[] liste = Zeilen("clipboard");
		Assert.Equal("0;00,00,00,00,00,00,00,00,00,00,00,01", liste[0]);		// the stone at [1:1], as the game reads levels
		Assert.Equal("1;00,02,00,00,40,00,00,40,00,00,02,00", liste[1]);
		Assert.Equal("END", liste.Last());

		Ablauf.Befehle("button Spielen", "wait 2");
		Assert.Equal("Clear", Lesen("Logic_Token", "PR_Logic_Spiel", "Modus"));
		Assert.Equal(new[] { "Stein[1:1]" }, Steine());						// the edited level is played
		// a special stone clears the only start stone: the level is done and the editor comes back
		Ablauf.Befehle("set Logic_Token PR_Logic_Spiel Stein_Wert_ID 73", "pick Stein[1:1]", "wait 3");
		Assert.Equal("Editor", Lesen("Logic_Token", "PR_Logic_Spiel", "Modus"));
		Assert.Contains(Zeilen("screen"), z => z.EndsWith(" Edit"));

		Ablauf.Befehle("button V:");
		Assert.Contains(Zeilen("screen"), z => z.EndsWith(" M:0"));			// the level marked for moving
		Ablauf.Befehle("button Edit", "key Escape");						// Escape leaves edit mode, not the editor
		Assert.Contains(Zeilen("screen"), z => z.EndsWith(" Edit"));
		// A second Escape leaves the editor for menu screen 1.
		Ablauf.Befehle("key Escape");
		Assert.Equal("1", Lesen("GUI_Token", "PR_Menu_GUI", "Menu_Screen_ID"));
	}

	[Fact]
	public void KonverterSchreibtDieLevelAlsHexzeilen()
	{
		Ablauf.BisMenue();
		// Adding a Converter to _Main logs each level as index|columns and puts the same lines,
		// ending with END, on the clipboard.
		string ausgabe = Ablauf.Befehle("add _Main Converter");
		Assert.Contains("log 167|00,00,08,00,00,00,00,00,00,08,00,00\n", ausgabe);
		Assert.Equal(new[]
		{
			"167|00,00,08,00,00,00,00,00,00,08,00,00", "168|00,02,00,00,20,00,00,20,00,00,02,00",
			"169|81,00,00,08,00,00,00,00,08,00,00,81", "170|00,00,10,80,00,02,40,00,01,10,00,00", "END",
		}, Zeilen("clipboard"));
	}

	// an animal model (name prefix) shows, moves, and hides again within reach of one of its goals
	static void ZiehtZumZielUndVerschwindet(string modell, string ziel)
	{
		// Looks up to 60 times, two seconds apart; the name of the first visible model is kept,
		// and once none is visible, that model must be within 0.6 of an object matching the goal
		// name.
		string unterwegs = null;
		for (int i = 0; i < 60; i++)
		{
			string[] sichtbar = Zeilen("objects " + modell).Where(z => z.Contains("_Modell") && !z.EndsWith("hidden")).ToArray();
			if (sichtbar.Length > 0) unterwegs = sichtbar[0].Split(' ')[0];
			else if (unterwegs != null)
			{
				Vector3 ort = Ort(Zeilen("objects " + unterwegs)[0]);
				Assert.Contains(Zeilen("objects " + ziel), z => Vector3.Distance(Ort(z), ort) < 0.6f);
				Ablauf.Befehle("wait 1");
				Assert.EndsWith("hidden", Zeilen("objects " + unterwegs)[0]);		// and stays hidden
				return;
			}
			Ablauf.Befehle("wait 2");
		}
		Assert.Fail(modell + " did not reach a goal");
	}

	[Fact]
	public void TiereZiehenUeberDenHintergrund()
	{
		Ablauf.BisMenue();
		// Background 1 has fish; background 0, set next, has butterflies and tigers; background 5
		// has hares.
		Assert.Equal("1", Lesen("GUI_Token", "PR_Optionen", "Hintergrund"));
		ZiehtZumZielUndVerschwindet("Fisch_", "Ziel_Fisch");
		Ablauf.Befehle("set GUI_Token PR_Optionen Hintergrund 0");
		ZiehtZumZielUndVerschwindet("Schmetterling", "Ziel_Schmetterling");
		ZiehtZumZielUndVerschwindet("Tiger", "Ziel_Tiger");

		Ablauf.Befehle("set GUI_Token PR_Optionen Hintergrund 5", "wait 1");
		string vorher = Zeilen("objects Hase_Modell")[0];
		Ablauf.Befehle("wait 3");
		string nachher = Zeilen("objects Hase_Modell")[0];
		Assert.DoesNotContain("hidden", nachher);
		// Within three seconds the hare must have moved more than 2 units and still be shown.
		Assert.True(Vector3.Distance(Ort(vorher), Ort(nachher)) > 2);
		ZiehtZumZielUndVerschwindet("Hase", "Ziel_Hase");
	}

	[Fact]
	public void SchneeAnimationenAusUndGrafikstufe()
	{
		Ablauf.BisMenue();
		Ablauf.Befehle("set GUI_Token PR_Optionen Hintergrund 4");
		// Background 4 shows one SoftSnow object; turning animations off with 0 removes it.
		Assert.Single(Zeilen("objects SoftSnow"));
		Ablauf.Befehle("set GUI_Token PR_Optionen Animationen 0");
		Assert.Empty(Zeilen("objects SoftSnow"));

		Ablauf.Befehle("set GUI_Token PR_Optionen Hintergrund 0", "wait 1");
		for (int i = 0; i < 30; i++)												// hidden animals may be placed anew, none shows
		{
			Ablauf.Befehle("wait 3");
			Assert.DoesNotContain(Zeilen("objects"), z => z.Contains("_Modell") && !z.EndsWith("hidden"));
		}

		Ablauf.Befehle("set GUI_Token PR_Optionen Grafikquali 1");
		// MobileEinsparungen is called directly, with graphics quality 1, and must remove the
		// animals, their path points and the butterflies.
		Ablauf.Teil<Performance>("GUI_Token").MobileEinsparungen();
		Ablauf.Befehle("wait 0.1");
		Assert.Empty(Zeilen("objects Tiere"));
		Assert.Empty(Zeilen("objects LaufPunkte"));
		Assert.Empty(Zeilen("objects Schmetterling"));
	}

	[Fact]
	public void KlaengeZuSteinFehlerUndHilfe()
	{
		Ablauf.BisMenue();
		// SprachHilfe 0 turns the spoken help on; setting it to 1 below stops the tutorial sound,
		// as does Effekte 1 for the effects.
		Ablauf.Befehle("set GUI_Token PR_Optionen SprachHilfe 0", "button Play", "button Clear", "button Easy", "wait 2");
		// Stein_Index is zero-based, so [9, 3] is the stone named [10:4]; playing its value next
		// to it at [11:4] is a match and sounds FX_0.
		int nachbar = Ablauf.Teil<PR_Logic_Stein>("Logic_Token").Stein_Index[9, 3];		// the start stone at [10:4]
		Ablauf.Befehle("set Logic_Token PR_Logic_Spiel Stein_Wert_ID " + nachbar, "pick Feld[11:4]");
		Assert.Equal("FX_0", Lesen("FX", "AudioSource", "clip"));
		Assert.Equal("true", Lesen("FX", "AudioSource", "isPlaying"));

		Ablauf.Befehle("wait 3", "pick Feld[6:1]");										// no neighbour: a wrong field
		// A wrong field sounds FX_2 and plays help clip 5 of the Hilfe_ set, whatever two
		// characters stand in its middle.
		Assert.Equal("FX_2", Lesen("FX", "AudioSource", "clip"));
		Assert.Equal("true", Lesen("FX", "AudioSource", "isPlaying"));
		Assert.Matches("^Hilfe_.._5$", Lesen("Tutorial", "AudioSource", "clip"));
		Assert.Equal("true", Lesen("Tutorial", "AudioSource", "isPlaying"));

		Ablauf.Befehle("wait 3", "set GUI_Token PR_Optionen Effekte 1", "set GUI_Token PR_Optionen SprachHilfe 1", "pick Feld[6:2]");
		Assert.Equal("false", Lesen("FX", "AudioSource", "isPlaying"));
		Assert.Equal("false", Lesen("Tutorial", "AudioSource", "isPlaying"));
		// music is on: PR_Musik plays a track of the default set from Resources/sound
		Assert.Equal("0", Lesen("GUI_Token", "PR_Optionen", "Musik"));
		Assert.Contains(Lesen("Musik", "AudioSource", "clip"), new[] { "jammin_reggae_m", "lounge_funk_m", "thefrenchquarter_m", "tribal_blues_m" });
		Assert.Equal("true", Lesen("Musik", "AudioSource", "isPlaying"));
	}

	// a mobile build: the online check starts INetNachricht; a message date pops up once
	static string NachrichtHolen(string ordner)
	{
		// The data folder passed in is kept between calls, so a second call sees the message date
		// stored by the first; PC false takes the mobile path to the online check.
		Spieler.Starten(1, ordner);
		PR_Settings.PC = false;
		Ablauf.Befehle("wait 5", "button Demo", "button Start", "wait 1", "button Highscore", "button Online", "wait 2");
		return Lesen("_Main", "INetNachricht", "NeueNachricht");
	}

	[Fact]
	public void NachrichtKommtEinmalProDatum()
	{
		// Both starts share this folder, so the message shows on the first start and not on the
		// second.
		string ordner = Path.Combine(Path.GetTempPath(), "passage4-test-" + Guid.NewGuid().ToString("N"));
		try
		{
			Assert.Equal("true", NachrichtHolen(ordner));
			Assert.Equal("01.06.2014", Lesen("_Main", "INetNachricht", "NachrichtDatum"));
			Assert.Contains(Zeilen("screen"), z => z.EndsWith("Neue Level und die Online-Highscores sind da. Viel Spass!"));
			Assert.Equal("false", NachrichtHolen(ordner));
			Assert.DoesNotContain(Zeilen("screen"), z => z.Contains("Viel Spass"));
		}
		finally { PR_Settings.PC = true; }
	}
}
