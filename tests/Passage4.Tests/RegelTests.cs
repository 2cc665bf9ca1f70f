// The rules the jobs rest on, through the game's own components in the PR_Game scene.
using UnityEngine;
using Xunit;

/// <summary>
/// The game's logic components are called directly. Each test first goes to the title menu so that
/// the PR_Game scene and Logic_Token exist.
/// </summary>
public class RegelTests
{
	static PR_Logic_Stein LeeresBrett()
	{
		Ablauf.BisMenue();
		// After Feld_Leeren the board has no stones; -1 marks an empty cell in Stein_Index.
		Ablauf.Teil<PR_Logic_Spiel>("Logic_Token").Feld_Leeren();
		return Ablauf.Teil<PR_Logic_Stein>("Logic_Token");
	}

	[Fact]
	public void SteinPasstNurWennJedeSeitePasstUndEinNachbarDaIst()
	{
		PR_Logic_Stein stein = LeeresBrett();
		// Stein_Setzen takes 1-based x and z, while Stein_Index is 0-based, so a stone placed at
		// 9,2 is read back at [8,1]. It returns the points earned, or 0 when the stone is refused.
		stein.Geziehlt_Stein_Setzen(5, 4, 1);								// Farbe 1, Symbol 1

		Assert.Equal(0, stein.Stein_Setzen(9, 2, 1));						// kein Nachbar
		Assert.Equal(-1, stein.Stein_Index[8, 1]);
		Assert.Equal(0, stein.Stein_Setzen(4, 4, 14));						// Farbe 2, Symbol 2: passt nicht
		Assert.Equal(-1, stein.Stein_Index[3, 3]);
		Assert.Equal(10, stein.Stein_Setzen(6, 4, 2));						// gleiche Farbe
		Assert.Equal(2, stein.Stein_Index[5, 3]);
		Assert.Equal(10, stein.Stein_Setzen(5, 5, 13));						// gleiches Symbol
		// Points add up per matching neighbour. Stone 14 at 6,5 meets stone 13 at 5,5 by colour
		// and stone 2 at 6,4 by symbol, giving 2 × 10.
		Assert.Equal(20, stein.Stein_Setzen(6, 5, 14));						// zwei Nachbarn: Symbol und Farbe
		Assert.Equal(10, stein.Stein_Setzen(4, 5, 25));						// Farbe 3, Symbol 1
		Assert.Equal(0, stein.Stein_Setzen(4, 4, 2));						// eine Seite passt, die andere nicht
	}

	[Fact]
	public void VolleReihenUndSpaltenGebenIhrePunkte()
	{
		PR_Logic_Stein stein = LeeresBrett();
		int reihe;
		// Fills 0-based row 2 across all 12 columns, so the check at 1-based 5,3 lies on it.
		for (int x = 0; x < 12; x++) stein.Stein_Index[x, 2] = 1;
		Assert.True(stein.Stein_Reihe_Ueberpruefung(5, 3, out reihe));
		// A full row of 12 scores 300. Once column 4 is also full, cell 5,3 lies on both lines and
		// scores 500, while 5,6 lies only on the full column of 8 and scores 200.
		Assert.Equal(300, stein.Stein_Reihe_Punkte(reihe));
		for (int z = 0; z < 8; z++) stein.Stein_Index[4, z] = 1;
		Assert.True(stein.Stein_Reihe_Ueberpruefung(5, 3, out reihe));
		Assert.Equal(500, stein.Stein_Reihe_Punkte(reihe));
		Assert.True(stein.Stein_Reihe_Ueberpruefung(5, 6, out reihe));
		Assert.Equal(200, stein.Stein_Reihe_Punkte(reihe));
		stein.Stein_Index[0, 6] = -1;
		// Cell 1,7 lies on neither a full row nor a full column, so the check reports false.
		Assert.False(stein.Stein_Reihe_Ueberpruefung(1, 7, out reihe));
	}

	[Fact]
	public void VerschluesselnUndTausenderpunkte()
	{
		string text = "Jörg Müller;1.234,Grüße";
		Assert.Equal(text, Hilfsfunktionen.Entschl(Hilfsfunktionen.Verschl(text)));
		// The encrypted text is digits only, and the round trip keeps umlauts and the ; and ,
		// separators that the lists use.
		Assert.Matches("^[0-9]+$", Hilfsfunktionen.Verschl(text));
		Assert.Equal("999", Hilfsfunktionen.FormatGTZ(999));
		// FormatGTZ groups thousands with dots, also for negative numbers, and leaves numbers
		// below 1000 as they are.
		Assert.Equal("1.234.567", Hilfsfunktionen.FormatGTZ(1234567));
		Assert.Equal("-12.345", Hilfsfunktionen.FormatGTZ(-12345));
	}

	[Fact]
	public void LevelWirdGelegtWiederGeschriebenUndGetimt()
	{
		PR_Logic_Stein stein = LeeresBrett();
		PR_Logic_Level level = Ablauf.Teil<PR_Logic_Level>("Logic_Token");
		// PC_Demo is static, and this test does not set it back.
		PR_Settings.PC_Demo = false;
		level.Level_Lesen("Clear");
		string text = level.Level[1];

		// Decodierung_Level fills Start_Steine_Index from the level string. Encodierung_Level
		// writes the board back into Level[1], and getting the original text again shows that the
		// round trip loses nothing.
		level.Decodierung_Level(text);
		Assert.Equal(1, stein.Start_Steine_Index[10, 2]);
		Assert.Equal(4, System.Linq.Enumerable.Count(System.Linq.Enumerable.Cast<int>(stein.Start_Steine_Index), i => i == 1));
		Assert.Equal(90f, level.Level_Zeit());							// zwei Spalten zu je 45
		level.Encodierung_Level(1);
		Assert.Equal(text, level.Level[1]);
	}
}
