// The local Highscoreliste - rank, insert, save to the PlayerPrefs, load again.
using System.Linq;
using UnityEngine;
using Xunit;

public class HighscorelisteTests
{
	static Highscoreelement Box() { return Ablauf.Teil<Highscoreelement>("HighscoreBox"); }

	/// <summary>
	/// Stored lists are text encrypted with Verschl, one entry per ';'-separated part.
	/// </summary>
	static string[] Gespeichert(string name) { return Hilfsfunktionen.Entschl(PlayerPrefs.GetString(name)).Split(';'); }

	static void WeiterBisMenue() { Ablauf.Befehle("wait 5", "button Demo", "button Start", "wait 1"); }

	[Fact]
	public void PlatzEintragenSpeichernUndNachNeustartLaden()
	{
		Ablauf.BisMenue();
		// persistentDataPath is this test's own folder, which the restart below reuses.
		string ordner = Application.persistentDataPath;
		Highscoreliste liste = Box().local[0];
		// nie gespeichert: zehnmal 100; gleich viel oder weniger als der letzte kommt nicht hinein
		Assert.Equal(0, liste.ListenPosition(100, false));
		Assert.Equal(0, liste.ListenPosition(99, false));
		// wie PR_InGame_GUI: Platz holen, an Platz - 1 eintragen, speichern
		int platz = liste.ListenPosition(150, false);
		// ListenPosition gives a 1-based place, with 0 meaning "not in the list". WertEintragen
		// takes a 0-based index.
		Assert.Equal(1, platz);
		liste.WertEintragen(platz - 1, 150, "Anna");
		liste.SpeichereHighscore();
		platz = liste.ListenPosition(120, false);
		Assert.Equal(2, platz);
		liste.WertEintragen(platz - 1, 120, "Bert");
		liste.SpeichereHighscore();

		// ein neuer Start mit demselben Datenordner: StartHigh lädt Passage4_1 aus den PlayerPrefs
		Spieler.Starten(1, ordner);
		WeiterBisMenue();
		Highscoreliste neu = Box().local[0];
		// The restart builds new objects, so the values below can only have come from PlayerPrefs.
		Assert.NotSame(liste, neu);
		Assert.Equal(1, neu.ListenPosition(151, false));
		Assert.Equal(2, neu.ListenPosition(150, false));		// Gleichstand: der ältere bleibt vorn
		Assert.Equal(3, neu.ListenPosition(101, false));
		Assert.Equal(0, neu.ListenPosition(100, false));		// weiter zehn Einträge
		string[] zeilen = Gespeichert("Passage4_1");
		Assert.Equal(10, zeilen.Length);
		Assert.StartsWith("Anna,150,", zeilen[0]);
		Assert.StartsWith("Bert,120,", zeilen[1]);
		// Two inserted entries pushed two defaults out, which leaves the default "puzzle
		// vendor,100" in tenth place.
		Assert.StartsWith("puzzle vendor,100,", zeilen[9]);
		// local[1] was never touched and still holds ten defaults of 100.
		Assert.Equal(1, Box().local[1].ListenPosition(101, false));	// die anderen Listen bleiben
	}

	[Fact]
	public void KaputteOderLeereGespeicherteListeWirdZurueckgesetzt()
	{
		Ablauf.Start();
		// Key Passage4_(i + 1) belongs to local[i]. One value cannot be decrypted, and the other
		// decrypts to text with no entries.
		PlayerPrefs.SetString("Passage4_2", "kaputt");
		PlayerPrefs.SetString("Passage4_3", Hilfsfunktionen.Verschl("kein Eintrag"));
		WeiterBisMenue();
		foreach (int i in new[] { 1, 2 })
		{
			Assert.Equal(1, Box().local[i].ListenPosition(101, false));
			Assert.Equal(0, Box().local[i].ListenPosition(100, false));
			string[] zeilen = Gespeichert("Passage4_" + (i + 1));
			Assert.Equal(10, zeilen.Length);
			// Both are reset to ten default entries and saved again.
			Assert.All(zeilen, z => Assert.StartsWith("puzzle vendor,100,", z));
		}
	}

	[Fact]
	public void KleinIstGutDrehtDieReihenfolgeUm()
	{
		Ablauf.Start();
		Ablauf.Befehle("wait 5");				// die Einträge zeichnen mit dem GUI_Token
		Highscoreliste zeit = new Highscoreliste(true);
		zeit.m_Name = "P4Test_Zeit";
		zeit.m_kleinistgut = true;
		zeit.LadeHighscore();
		// With kleinistgut, 150 is worse than every default of 100.
		Assert.Equal(0, zeit.ListenPosition(150, false));
		int platz = zeit.ListenPosition(60, false);
		Assert.Equal(1, platz);
		zeit.WertEintragen(platz - 1, 60, "Eva");
		zeit.SpeichereHighscore();

		Highscoreliste neu = new Highscoreliste(true);
		neu.m_Name = "P4Test_Zeit";
		neu.m_kleinistgut = true;
		neu.LadeHighscore();
		Assert.Equal(1, neu.ListenPosition(59, false));
		// A tie with Eva's 60 goes behind her.
		Assert.Equal(2, neu.ListenPosition(60, false));
		Assert.Equal(0, neu.ListenPosition(100, false));

		// dieselben Daten in einer Liste, bei der viel gut ist: beim Laden neu sortiert, Eva ist Letzte
		Highscoreliste punkte = new Highscoreliste(true);
		punkte.m_Name = "P4Test_Zeit";
		punkte.LadeHighscore();
		// In this order Eva's 60 is the lowest of ten. 61 beats only her (place 10), and 60 ties
		// her in a full list (0).
		Assert.Equal(10, punkte.ListenPosition(61, false));
		Assert.Equal(0, punkte.ListenPosition(60, false));
	}
}
