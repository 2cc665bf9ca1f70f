// Playing the three modes end to end (JOBS.md 5-9, 20, 21) through the player stand-in,
// with seed 1. State is only written to set up a situation (a full row, an almost empty pool,
// credit, points, a special stone) - the inspector could do the same.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Whole games are driven by Ablauf commands (button, pick, set, wait, key), and the results are
/// read back from PR_Logic_Spiel and PR_Logic_Stein on Logic_Token.
/// </summary>
public class SpielTests
{
	static string T(int id) { return Ablauf.Teil<PR_Sprache>("GUI_Token").Text(id); }
	static PR_Logic_Spiel Spiel() { return Ablauf.Teil<PR_Logic_Spiel>("Logic_Token"); }
	static PR_Logic_Stein Steine() { return Ablauf.Teil<PR_Logic_Stein>("Logic_Token"); }
	static string Bild() { return Ablauf.Befehle("screen"); }
	static string Objekte(string name) { return Ablauf.Befehle("objects " + name); }

	// title menu → Play → the mode → its Easy slot
	static void Spielen(string modus)
	{
		Ablauf.BisMenue();
		// The buttons are pressed in the order the comment above gives, and the wait lets the game
		// scene settle before a test reads its state.
		Ablauf.Befehle("button " + T(20), "button " + modus, "button " + T(70), "wait 1");
	}

	// an empty field where the current plain stone (1..72: all sides colour, one symbol) fits, or one with no neighbour
	static string Feld(bool passend)
	{
		// Ids 1 to 72 pack colour and symbol in blocks of 12. For id 14 the colour is 13 / 12 + 1
		// = 2 and the symbol is 13 % 12 + 1 = 2. The same colour is passed for all four sides.
		int id = Spiel().Stein_Wert_ID, farbe = (id - 1) / 12 + 1, symbol = (id - 1) % 12 + 1;
		if (passend) Assert.InRange(id, 1, 72);	// the first stone of a game always is
		for (int x = 1; x <= 12; x++)
			for (int z = 1; z <= 8; z++)
			{
				// The test treats v.x as the number of sides without a neighbour: x == 4 is a
				// field with no neighbour at all. A fitting field needs x below 4 and the three
				// parts summing to 4.
				Vector3 v = Steine().Stein_Setzen_Ueberpruefung_Anlegbar(x, z, farbe, farbe, farbe, farbe, symbol);
				// Fields are scanned column by column from 1:1 and the first match wins, so the
				// chosen field is the same on every run with the same seed. The result is null
				// when no field qualifies.
				if (Steine().Stein_Index[x - 1, z - 1] == -1 && (passend ? v.x < 4 && v.x + v.y + v.z == 4 : v.x == 4)) return x + ":" + z;
			}
		return null;
	}

	/// <summary>
	/// pick hits the field object by name, and the two seconds let the move finish before points or
	/// the board are read.
	/// </summary>
	static void Legen(string feld) { Ablauf.Befehle("pick Feld[" + feld + "]", "wait 2"); }

	// with the server stand-in a short online list takes any score: the name is asked first
	static void NameBestaetigen() { if (Bild().Contains("TextField")) Ablauf.Befehle("button " + T(87)); }

	[Fact]
	public void Clear_LegenFehlerTauschenUndLevelGeschafft()
	{
		Spielen("Clear");
		string feld = Feld(true);
		int id = Spiel().Stein_Wert_ID;
		Legen(feld);
		Assert.True(Spiel().Punkte > 0);
		// the laid stone shows its picture from Resources/Steine
		Assert.Matches(@"^Stein\[" + feld + @"\] .* N_" + id + "\n$", Objekte("Stein[" + feld + "]"));
		int credit = Spiel().Credit;
		// A field without a neighbour is refused: a Kreuz object appears and one credit is taken.
		Ablauf.Befehle("pick Feld[" + Feld(false) + "]");
		Assert.Contains("Kreuz", Objekte("Kreuz"));
		Assert.Equal(credit - 1, Spiel().Credit);
		// Right-picking the current stone swaps it. That costs three more credits, four in all
		// since the count was taken.
		Ablauf.Befehle("wait 1", "pick Aktueller_Stein right", "wait 1");
		Assert.Equal(credit - 4, Spiel().Credit);

		// the start stones, each cleared by special stone 73
		for (int i = 0; i < 96; i++)
			if (Steine().Start_Steine_Index[i / 8, i % 8] == 1)
				Ablauf.Befehle("set Logic_Token PR_Logic_Spiel Stein_Wert_ID 73", "pick Stein[" + (i / 8 + 1) + ":" + (i % 8 + 1) + "]", "wait 2");
		// Before each pick of a start stone, Stein_Wert_ID is forced to 73. With every start stone
		// gone the game reaches phase 7.
		Assert.Equal(7, Spiel().Spielphase);
		string bild = Bild();
		Assert.Contains(T(77) + " 1 " + T(78), bild);
		Assert.Contains(T(79) + " " + Spiel().Bonus_Punkte, bild);
		// Going on adds the bonus to the points, so the next level starts with their sum.
		int punkte = Spiel().Punkte + Spiel().Bonus_Punkte;
		Ablauf.Befehle("button " + T(30), "wait 1");
		Assert.Equal(1, Spiel().Level_Wert_ID);
		Assert.Equal(1, Spiel().Spielphase);
		Assert.Equal(punkte, Spiel().Punkte);
		// The next level lays new start stones, so at least one 1 is back in Start_Steine_Index.
		Assert.Contains(1, Steine().Start_Steine_Index.Cast<int>());
	}

	[Fact]
	public void Continue_VolleReiheFliegtWeg()
	{
		Spielen("Continue");
		// Eleven stones with id 74 fill columns 1 to 11 of row 1, so laying at 12:1 completes the
		// row.
		for (int x = 1; x <= 11; x++) Steine().Geziehlt_Stein_Setzen(x, 1, 74);
		int punkte = Spiel().Punkte;
		Legen("12:1");
		Ablauf.Befehle("wait 3");
		Assert.Equal(1, Spiel().Reihen_Zaehler);
		// At least 300 points are added, the value of a full row of 12 found in RegelTests.
		Assert.True(Spiel().Punkte >= punkte + 300);
		// No stone object is left in row 1 once the row has flown away.
		Assert.DoesNotContain(":1] ", Objekte("Stein["));
		Assert.EndsWith("_1", Objekte("Menge_1").Trim());
	}

	[Fact]
	public void Classic_LeererPoolGewinnt()
	{
		Spielen("Classic");
		int id = Spiel().Stein_Wert_ID;
		// Every pool count except the current stone's is set to zero, so laying that stone empties
		// the pool, and phase 9 follows.
		for (int i = 0; i < 72; i++) if (i != id - 1) Steine().Stein_Pool[i] = 0;
		Legen(Feld(true));
		Assert.Equal(9, Spiel().Spielphase);
		Assert.Contains(T(121), Bild());
		Assert.Contains(T(127) + " " + Spiel().Punkte, Bild());
		NameBestaetigen();
		Ablauf.Befehle("button " + T(8));
		// After the end screen the Classic slot shows the same text as a slot that
		// Spielstand_WeiterspielenUndLeeren has just cleared.
		Assert.Contains("  " + T(70) + ": " + T(89), Bild());
	}

	[Fact]
	public void Spielende_NameKommtInDieListe()
	{
		Spielen("Classic");
		// 5000 points top the local Classic list. With one credit left, the refused lay below ends
		// the game in phase 8 with a name entry.
		Ablauf.Befehle("set Logic_Token PR_Logic_Spiel Punkte 5000", "set Logic_Token PR_Logic_Spiel Credit 1");
		Ablauf.Befehle("pick Feld[" + Feld(false) + "]");
		Assert.Equal(8, Spiel().Spielphase);
		Assert.Contains(T(80), Bild());
		Assert.Contains("TextField", Bild());
		Ablauf.Befehle("type Siegerin", "button " + T(87), "wait 1");
		// local[6] is saved under Passage4_7, index plus one, as the prefs check below confirms.
		Highscoreliste liste = Ablauf.Teil<PR_Menu_GUI>("GUI_Token").highscoreelement.local[6];
		Assert.Equal(1, liste.ListenPosition(5001, false));
		Assert.Equal(2, liste.ListenPosition(5000, false));
		Assert.Contains("Siegerin,5000,", Hilfsfunktionen.Entschl(PlayerPrefs.GetString("Passage4_7")));
		// The typed name is also kept under prefs key "4".
		Assert.Equal("Siegerin", PlayerPrefs.GetString("4"));
	}

	[Fact]
	public void Spielstand_WeiterspielenUndLeeren()
	{
		Spielen("Clear");
		Legen(Feld(true));
		// The board is dumped as text before leaving, so it can be compared after resuming.
		string brett = Ablauf.Befehle("get Logic_Token PR_Logic_Stein Stein_Index");
		int punkte = Spiel().Punkte;
		Ablauf.Befehle("key Escape");
		string slot = "  " + T(70) + ": " + T(77) + ": 1 / " + punkte;
		// After Escape the slot line carries level 1 and the current points.
		Assert.Contains(slot, Bild());
		Ablauf.Befehle("button " + T(9), "wait 1");
		Assert.Equal(1, Spiel().Spielphase);
		Assert.Equal(punkte, Spiel().Punkte);
		Assert.Equal(brett, Ablauf.Befehle("get Logic_Token PR_Logic_Stein Stein_Index"));
		Ablauf.Befehle("key Escape");
		// The slot's icon is the GUI element drawn just before the slot's text in the last frame,
		// so it is found by index.
		int go = Host.Gui.FindIndex(g => g.Text == slot);
		Rect icon = Host.Gui[go - 1].Rect;
		Ablauf.Befehle("click " + (icon.x + icon.width / 2) + " " + (icon.y + icon.height / 2));
		Assert.Contains("  " + T(70) + ": " + T(89), Bild());
		// The saved game under Highscore_Aufbau_Clear is split on ~. An empty first part shows the
		// slot was cleared.
		Assert.Equal("", Hilfsfunktionen.Entschl(PlayerPrefs.GetString("Highscore_Aufbau_Clear")).Split('~')[0]);
	}

	[Fact]
	public void Demo_ZeitlimitUndWeiterspielen()
	{
		Spielen("Classic");
		Ablauf.Befehle("wait 421");
		// After the long wait S_Version_Pop is 2 and text 126 shows. Button 125 opens the shop
		// page and button 7 closes the pop-up.
		Assert.Equal(2, Ablauf.Teil<PR_InGame_GUI>("GUI_Token").S_Version_Pop);
		Assert.Contains(T(126), Bild());
		Assert.Contains("open http://www.shop.example/", Ablauf.Befehle("button " + T(125)));
		Ablauf.Befehle("button " + T(7));
		Assert.DoesNotContain(T(126), Bild());

		Spielen("Clear");
		// In a new Clear game the last credit is spent on a field with no neighbour, which ends
		// the game. Button 88 then sets S_Version_Pop to 1 and shows text 123.
		Ablauf.Befehle("set Logic_Token PR_Logic_Spiel Credit 1", "pick Feld[" + Feld(false) + "]");
		Assert.Contains(T(80), Bild());
		NameBestaetigen();
		Ablauf.Befehle("button " + T(88));
		Assert.Equal(1, Ablauf.Teil<PR_InGame_GUI>("GUI_Token").S_Version_Pop);
		Assert.Contains(T(123), Bild());
	}

	[Fact]
	public void Fenster_HochformatDrehtDasBrett()
	{
		Spielen("Clear");
		Legen(Feld(true));
		// the user drags the window upright (portrait board), then back
		foreach (bool hoch in new[] { true, false })
		{
			// A tall window swaps the board object to Spielbrett_Horizontal, and a wide one brings
			// back Spielbrett_Vertikal.
			Ablauf.Befehle(hoch ? "resize 800 1280" : "resize 1280 800");
			Assert.Matches("^Spielbrett_" + (hoch ? "Horizontal" : "Vertikal") + " [^\n]*\n$", Objekte("Spielbrett_"));
			foreach (GameObject stein in Host.Objects().Where(g => g.name.StartsWith("Stein[")).ToList())
			{
				// Each laid stone must still stand over its own field. Only x and z are compared,
				// since y is the height.
				Vector3 s = stein.transform.position, f = GameObject.Find(stein.name.Replace("Stein", "Feld")).transform.position;
				Assert.Equal((f.x, f.z), (s.x, s.z));
			}
			// The camera's shown position differs between the two orientations.
			Assert.StartsWith(hoch ? "MainCamera 6.60 " : "MainCamera 8.30 ", Objekte("MainCamera"));
		}
		int punkte = Spiel().Punkte;
		// Laying another stone after turning back still scores points.
		Legen(Feld(true));
		Assert.True(Spiel().Punkte > punkte);
	}
}
