// Online highscores through Highscoreelement and the server (needs the server stand-in
// behind http_proxy, as .ci/run starts it).
using System;
using System.Collections;
using System.Linq;
using Xunit;

public class ServerTests
{
	static Highscoreelement Box() { return Ablauf.Teil<Highscoreelement>("HighscoreBox"); }

	// wie das Spiel: als Coroutine der HighscoreBox, dann ein paar Bilder
	static void Laufen(IEnumerator ablauf)
	{
		// The coroutine runs on the HighscoreBox component in the scene. The 0.1 s wait lets
		// frames pass so the request finishes before the caller asserts.
		Box().StartCoroutine(ablauf);
		Ablauf.Befehle("wait 0.1");
	}

	static Highscoreliste Leer(int id, bool kleinistgut)
	{
		Highscoreliste liste = new Highscoreliste(false);
		liste.m_InetID = id;
		liste.m_kleinistgut = kleinistgut;
		// The server list for this id is first reset with an empty text, so the orders asserted
		// later depend only on entries sent in the same test.
		Laufen(Box().RestListevonInetText(liste, "", 0));
		return liste;
	}

	/// <summary>
	/// m_Rohtext holds entries separated by ; with fields separated by , and the name first. An
	/// empty text yields a single empty name.
	/// </summary>
	static string[] Namen(Highscoreliste liste) { return liste.m_Rohtext.Split(';').Select(z => z.Split(',')[0]).ToArray(); }

	[Fact]
	public void ServerlisteKommtBeimStartInDieOnlineListe()
	{
		Ablauf.BisMenue();
		Highscoreliste liste = Box().inet[8];			// id 9
		// The list is reset first, and Bert is sent before Anna, so the order seen after the
		// restart comes from the points, not from the order of arrival.
		Laufen(Box().RestListevonInetText(liste, "", 0));
		Laufen(Box().SpeichereListeinInetText(liste, "Bert", 300));
		Laufen(Box().SpeichereListeinInetText(liste, "Anna", 700));

		// ein neuer Start: StartHigh holt jede Liste (FuelleListevonInetText) und lädt sie
		Ablauf.BisMenue();
		Highscoreliste neu = Box().inet[8];
		Assert.True(neu.m_funktioniert);
		Assert.StartsWith("Anna,700,", neu.m_Rohtext);
		Assert.Equal(new[] { "Anna", "Bert" }, Namen(neu));
		// ListenPosition gives the 1-based place a score would take: 701 beats Anna, and 500 falls
		// between the two entries.
		Assert.Equal(1, neu.ListenPosition(701, false));
		Assert.Equal(2, neu.ListenPosition(500, false));
		Assert.Equal(3, neu.ListenPosition(300, false));	// Gleichstand hinter Bert, die Liste ist nicht voll
	}

	[Fact]
	public void GesendeterEintragKommtGeordnetZurueck()
	{
		Ablauf.BisMenue();
		Highscoreliste punkte = Leer(71, false);
		Laufen(Box().SpeichereListeinInetText(punkte, "Anna", 500));
		Laufen(Box().SpeichereListeinInetText(punkte, "Bert", 900));
		// FuelleListevonInetText fetches the list back into m_Rohtext already ordered, so Bert's
		// 900 comes first although he was sent second.
		Laufen(Box().FuelleListevonInetText(punkte));
		Assert.Equal(new[] { "Bert", "Anna" }, Namen(punkte));
		Laufen(Box().SpeichereListeinInetText(punkte, "Cleo", 700));
		Laufen(Box().FuelleListevonInetText(punkte));
		Assert.Equal(new[] { "Bert", "Cleo", "Anna" }, Namen(punkte));
		// LadeHighscore is called before ListenPosition so the rank is taken from the fetched
		// text: 600 falls behind 900 and 700, giving place 3.
		punkte.LadeHighscore();
		Assert.Equal(3, punkte.ListenPosition(600, false));

		// kleinistgut geht mit: der Server ordnet aufsteigend
		Highscoreliste zeit = Leer(72, true);
		Laufen(Box().SpeichereListeinInetText(zeit, "Dora", 50));
		Laufen(Box().SpeichereListeinInetText(zeit, "Emil", 30));
		Laufen(Box().FuelleListevonInetText(zeit));
		Assert.Equal(new[] { "Emil", "Dora" }, Namen(zeit));
		zeit.LadeHighscore();
		// The order is ascending here, so 40 ranks behind Emil's 30 and ahead of Dora's 50, giving
		// place 2.
		Assert.Equal(2, zeit.ListenPosition(40, false));
	}

	[Fact]
	public void OhneServerFunktioniertDieListeNicht()
	{
		Ablauf.BisMenue();
		Highscoreliste liste = Leer(73, false);
		Laufen(Box().FuelleListevonInetText(liste));
		// A successful fetch sets m_funktioniert. Inside OhneServer both the send and the fetch
		// clear it and leave a message starting with "Error: " in HListeText.
		Assert.True(liste.m_funktioniert);
		Ablauf.OhneServer(() =>
		{
			Laufen(Box().SpeichereListeinInetText(liste, "Anna", 500));
			Assert.False(liste.m_funktioniert);
			Assert.StartsWith("Error: ", Box().HListeText);
			// The flag and the message are reset by hand, so the second failure is seen on its
			// own.
			liste.m_funktioniert = true;
			Box().HListeText = string.Empty;
			Laufen(Box().FuelleListevonInetText(liste));
			Assert.False(liste.m_funktioniert);
			Assert.StartsWith("Error: ", Box().HListeText);
		});
		// A fetch after OhneServer sets m_funktioniert again, so the flag comes back with the next
		// successful request.
		Laufen(Box().FuelleListevonInetText(liste));
		Assert.True(liste.m_funktioniert);
		Assert.Equal(string.Empty, liste.m_Rohtext);			// Anna ist nie angekommen
	}
}
