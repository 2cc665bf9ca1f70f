// Kopierschutz behind the licence screen of ResSplash - codes, block list, no server.
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test starts the game through Ablauf and reads the licence state from the Kopierschutz
/// component on GUI_Token. Buttons are found by their label from PR_Sprache rather than by fixed
/// strings.
/// </summary>
public class KopierschutzTests
{

	/// <summary>
	/// Newlines become a literal backslash-n because the screen dump is split into lines and each
	/// line is matched as one piece of text.
	/// </summary>
	static string Text(int id) { return Ablauf.Teil<PR_Sprache>("GUI_Token").Text(id).Replace("\n", "\\n"); }

	static Kopierschutz Schutz() { return Ablauf.Teil<Kopierschutz>("GUI_Token"); }

	/// <summary>
	/// The screen command returns the last frame's GUI elements, one per line as kind, rect and
	/// text, for example "Button 185 400 350 90 …".
	/// </summary>
	static string Bild() { return Ablauf.Befehle("screen"); }

	// start → licence screen → enter code, once the block list is read
	static void ZurCodeEingabe()
	{
		Ablauf.Start();
		Ablauf.Befehle("wait 5");
		// Text 149 leads from the licence screen to the code entry. The block list must already be
		// read by then, and the assertion below checks this before any code is typed.
		Ablauf.Befehle("button " + Text(149));
		Assert.True(Schutz().SperrListegelesen);
	}

	/// <summary>
	/// Types into the text field, then presses button 152. Callers search the returned output for a
	/// Lizenzserver log line to tell whether a request to the server failed.
	/// </summary>
	static string CodeEingeben(string code) { return Ablauf.Befehle("type " + code, "button " + Text(152)); }

	[Fact]
	public void AbgelehnterCodeScheitert()
	{
		ZurCodeEingabe();
		Assert.Contains("TextField", Bild());
		// The server is reachable here, so this code is sent and answered. A missing "log
		// Lizenzserver" line means the request itself did not fail.
		string aus = CodeEingeben("1234-5678");
		Assert.DoesNotContain("log Lizenzserver", aus);		// der Server hat geantwortet: nein
		Assert.Contains(Text(153), Bild());
		Assert.False(Schutz().Vollversion);
		// Assigning Vollversion directly has no effect, so only an answer from the server can
		// switch on the full version.
		Schutz().Vollversion = true;							// ohne Ja des Servers bleibt es Demo
		Assert.False(Schutz().Vollversion);
		Ablauf.Befehle("wait 6");
		Assert.Contains(Text(152), Bild());						// weiter auf dem Lizenzschirm
		// Button 7 goes back from the code entry to the screen that shows text 148.
		Ablauf.Befehle("button " + Text(7));
		Assert.Contains(Text(148), Bild());
	}

	[Fact]
	public void GesperrterOderLeererCodeScheitertOhneDenServerZuFragen()
	{
		ZurCodeEingabe();
		// danach ist der Lizenzserver weg: wer ihn fragt, schreibt "Lizenzserver: <Fehler>" ins Log
		Ablauf.OhneServer(() =>
		{
			// This code passes the local checks, so it is sent to the server, which is away inside
			// OhneServer. The failed request logs an error, and that shows the codes below were
			// turned down before any request.
			string aus = CodeEingeben("P4PC-1234-5679");
			Assert.Contains("log Lizenzserver: ", aus);
			Assert.Contains(Text(153), Bild());
			// A lower-case variant, an all-zero code and an empty string are each refused with
			// text 153 and no Lizenzserver line.
			foreach (string code in new[] { "p4pc-1234-5678", "P4PC-0000-0000", "" })
			{
				aus = CodeEingeben(code);
				Assert.DoesNotContain("Lizenzserver", aus);
				Assert.Contains(Text(153), Bild());
			}
		});
		Assert.False(Schutz().Vollversion);
	}

	[Fact]
	public void OhneServerKeineCodeEingabeAberDemo()
	{
		Ablauf.OhneServer(() =>
		{
			// Without the server the block list cannot be fetched at start. The log shows
			// "Sperrliste:", SperrCodeFehler is set and SperrListegelesen stays false.
			string aus = Ablauf.Start() + Ablauf.Befehle("wait 5");
			Assert.Contains("log Sperrliste: ", aus);
			Assert.True(Schutz().SperrCodeFehler);
			Assert.False(Schutz().SperrListegelesen);
			// ohne Sperrliste wird kein Code angenommen, der Lizenzserver nicht gefragt
			string log = string.Empty;
			// Host.Print is swapped for a collector so the output of CodePruefung can be checked
			// directly. The finally block puts the printer back even when the assertion throws.
			Action<string> print = Host.Print;
			Host.Print = zeile => log += zeile + "\n";
			try { Assert.False(Schutz().CodePruefung("1234-5678", true)); }
			finally { Host.Print = print; }
			Assert.DoesNotContain("Lizenzserver", log);
			string bild = Bild();
			Assert.Contains(Text(148), bild);
			// Without a block list the licence screen hides button 149, the way to the code entry,
			// but still offers buttons 150 and 151.
			Assert.DoesNotContain(Text(149), bild);
			Assert.Contains(Text(150), bild);
			// Button 151 still leads on to the set-up screen with its button 131 at 185,400, size
			// 350 by 90.
			Ablauf.Befehle("button " + Text(151));
			Assert.Contains("Button 185 400 350 90 " + Text(131), Bild());
		});
	}

	[Fact]
	public void CodeAusDerLizenzdateiOhneJaBleibtDemo()
	{
		// The folder name includes a new GUID, so no licence file left by another run is picked
		// up.
		string ordner = Path.Combine(Path.GetTempPath(), "passage4-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(ordner);
		// The licence file holds the code in Verschl form, the form Entschl reads back.
		File.WriteAllText(Path.Combine(ordner, "Passage4.lic"), Hilfsfunktionen.Verschl("1234-5678"));
		Spieler.Starten(1, ordner);
		Ablauf.Befehle("wait 5");
		// The code in the file is read at start, but without a yes from the server the game stays
		// in demo, and the set-up screen's button is not shown.
		Assert.True(Schutz().SperrListegelesen);
		Assert.False(Schutz().Vollversion);
		string bild = Bild();
		Assert.Contains(Text(148), bild);
		Assert.DoesNotContain("Button 185 400 350 90 " + Text(131), bild);
	}
}
