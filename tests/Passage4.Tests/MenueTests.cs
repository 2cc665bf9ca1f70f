// The menus and online jobs of JOBS.md (9 viewing/resetting lists, 10-15), played through
// the player stand-in. The online cases need the server stand-in: .ci/run starts it and points
// http_proxy at it; by hand: `dotnet run --project stubs/Server -- 8089 &` and
// `http_proxy=http://127.0.0.1:8089 dotnet test tests/Passage4.Tests`.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenueTests
{
	static string T(int id) { return Ablauf.Teil<PR_Sprache>("GUI_Token").Text(id); }
	static string Knopf(int id) { return Ablauf.Befehle("button " + T(id)); }
	static string Bild() { return Ablauf.Befehle("screen"); }
	static PR_Menu_GUI Menue() { return Ablauf.Teil<PR_Menu_GUI>("GUI_Token"); }
	static PR_Optionen Optionen() { return Ablauf.Teil<PR_Optionen>("GUI_Token"); }

	static string Klick(Rect r)
	{
		// Clicks the centre of the rectangle. Invariant culture keeps a dot in fractional
		// coordinates.
		return Ablauf.Befehle(string.Format(CultureInfo.InvariantCulture, "click {0} {1}", r.x + r.width / 2, r.y + r.height / 2));
	}

	// a text-less button (icon, arrow, banner) of the last frame; nach: the n-th one after the label starting with that text
	static Rect Ohnetext(int n, string nach = null)
	{
		// FindIndex gives -1 when no such label exists, and Skip(-1) skips nothing, so the search
		// then starts at the top.
		int ab = nach == null ? 0 : Host.Gui.FindIndex(g => g.Kind == "Label" && g.Text.StartsWith(nach));
		// ElementAt throws if the frame has fewer than n + 1 text-less buttons.
		return Host.Gui.Skip(ab).Where(g => g.Kind.EndsWith("Button") && string.IsNullOrEmpty(g.Text)).ElementAt(n).Rect;
	}

	[Fact]
	public void LokaleListe_ZeigenUndZuruecksetzen()
	{
		Ablauf.BisMenue();
		Highscoreliste liste = Menue().highscoreelement.local[0];
		liste.WertEintragen(0, 5000, "Tester");
		liste.SpeichereHighscore();
		Knopf(23); Knopf(43); Ablauf.Befehle("button Clear " + T(42)); Knopf(70);
		string bild = Bild();
		Assert.Contains(T(73) + " Clear " + T(70), bild);
		Assert.Contains("Tester", bild);
		Assert.Contains("10.", bild);
		Knopf(7);
		// The first text-less button on this screen resets the list, as the check after it shows.
		Klick(Ohnetext(0));
		Knopf(70);
		bild = Bild();
		Assert.DoesNotContain("Tester", bild);
		Assert.Contains("puzzle vendor", bild);
	}

	[Fact]
	public void OnlineListe_VomServerUndOhneVerbindung()
	{
		Ablauf.BisMenue();
		// as PR_InGame_GUI sends a game's entry; the points grow with the clock, so a long-running
		// server's full list still takes it
		int punkte = (int)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 1700000000);
		string name = "Online" + punkte;
		Highscoreelement element = Menue().highscoreelement;
		element.StartCoroutine(element.SpeichereListeinInetText(element.inet[0], name, punkte));
		Knopf(23); Knopf(44); Ablauf.Befehle("wait 1", "button Clear " + T(42)); Knopf(70);
		string bild = Bild();
		Assert.Contains(T(74) + " Clear " + T(70), bild);
		Assert.Contains(name, bild);
		Assert.Contains(punkte.ToString(), bild);

		// Two steps back reach the screen where button 44 opens the online list again.
		Knopf(7); Knopf(7);
		Ablauf.OhneServer(() =>
		{
			Knopf(44); Ablauf.Befehle("wait 1");
			bild = Bild();
			// Without a connection, texts 27 and 26 are shown in place of the list.
			Assert.Contains(T(27), bild);
			Assert.Contains(T(26), bild);
		});
		Knopf(19);
		Assert.Contains(T(44), Bild());
	}

	[Fact]
	public void Grafikoptionen()
	{
		Ablauf.BisMenue();
		Knopf(21); Knopf(45); Ablauf.Befehle("wait 0.1");
		PR_Optionen o = Optionen();
		// the demo offers one choice ("Premium") for background and stone set; the values are saved
		Assert.Equal(o.Hintergrund, PlayerPrefs.GetInt("1", -1));
		Assert.Equal(o.Steineset, PlayerPrefs.GetInt("2", -1));
		// The first drawn texture is the preview, named background index + 1. For example,
		// background 0 uses "1".
		Assert.Equal((o.Hintergrund + 1).ToString(), Host.Gui[0].Texture.name);
		// the three preview stones of the chosen set
		Assert.Equal(3, Host.Gui.Count(g => g.Kind == "DrawTexture" && g.Texture != null && g.Texture.name.StartsWith("N_")));

		int animationen = o.Animationen;
		Klick(Ohnetext(0, T(57)));
		// The button toggles between 0 and 1.
		Assert.Equal(1 - animationen, o.Animationen);
		Assert.Equal(o.Animationen, PlayerPrefs.GetInt("3", -1));
		// The label shows T(57) followed by T(58) or T(59), depending on the new value.
		Assert.Contains(T(57) + T(58 + o.Animationen), Bild());

		Assert.Equal(2, o.Transparenz);
		Klick(Ohnetext(0, T(60)));
		Assert.Equal(1, PlayerPrefs.GetInt("5", -1));
		Assert.Contains(T(60) + T(62), Bild());
		// Transparency starts at 2. One click stores 1 and gives both floors alpha 0.8.
		Assert.Equal(0.8f, Menue().Boden1.GetComponent<Renderer>().material.color.a, 3);
		Assert.Equal(0.8f, Menue().Boden2.GetComponent<Renderer>().material.color.a, 3);
	}

	[Fact]
	public void SoundUndSprache()
	{
		Ablauf.BisMenue();
		Knopf(21); Knopf(46);
		AudioSource musik = Ablauf.Teil<AudioSource>("Musik");
		Assert.True(musik.isPlaying);
		Klick(Ohnetext(0, T(5)));
		Assert.Equal(1, Optionen().Musik);
		Assert.Equal(1, PlayerPrefs.GetInt("6", -1));
		Assert.Contains(T(6), Bild());
		Assert.False(musik.isPlaying);
		Klick(Ohnetext(0, T(6)));
		// Four seconds give the music time to start again.
		Ablauf.Befehle("wait 4");
		Assert.Equal(0, PlayerPrefs.GetInt("6", -1));
		Assert.Contains(T(5), Bild());
		Assert.True(musik.isPlaying);

		int effekte = Optionen().Effekte, hilfe = Optionen().SprachHilfe;
		// The label shows the current state, so the label's id shifts with the value.
		Klick(Ohnetext(0, T(3 + effekte)));
		Klick(Ohnetext(0, T(1 + hilfe)));
		Assert.Equal(1 - effekte, PlayerPrefs.GetInt("7", -1));
		Assert.Equal(1 - hilfe, PlayerPrefs.GetInt("8", -1));

		int sprache = Optionen().Sprache;
		string zurueck = T(7);
		Klick(Ohnetext(0, T(0)));
		Assert.NotEqual(sprache, Optionen().Sprache);
		Assert.Equal(Optionen().Sprache, PlayerPrefs.GetInt("9", -1));
		// Button text 7 changes with the language, which proves the texts were reloaded.
		Assert.NotEqual(zurueck, T(7));
		Knopf(7);
		Assert.Contains(T(45), Bild());
	}

	[Fact]
	public void Support_OeffnetDieSeite()
	{
		Ablauf.BisMenue();
		Knopf(21);
		Assert.Contains("open http://support.puzzle-vendor.example/", Knopf(48) + Ablauf.Befehle("wait 0.5"));
	}

	[Fact]
	public void Anleitung_ThemenPfeileZurueck()
	{
		// at 800 x 600 the first topic needs the arrows
		Ablauf.Start();
		Ablauf.Befehle("wait 5", "button Demo");
		// Clicks the resolution arrow at most ten times until 800 x 600 is shown.
		for (int i = 0; i < 10 && !Bild().Contains("800 x 600"); i++) Klick(Ohnetext(0, T(128)));
		Ablauf.Befehle("button " + T(131), "wait 1");
		Knopf(22);
		// These are the first text ids of the five topics behind buttons 37 to 41.
		int[] erster = { 96, 104, 106, 108, 110 };
		for (int i = 0; i < 5; i++)
		{
			Knopf(37 + i); Ablauf.Befehle("wait 0.5");
			Assert.Contains(T(erster[i]).Replace("\n", "\\n"), Bild());
			if (i == 0)
			{
				// the up arrow at the top leaves the text where it is; the down arrow stops at its end
				float y = Host.Gui.First(g => g.Kind == "Label").Rect.y;
				Rect bild = Host.Gui.First(g => g.Texture != null && g.Texture.name == "Anleitung1").Rect;
				Assert.Equal(y, bild.y + bild.height);							// the picture stands right above the text
				Klick(Ohnetext(0));
				Assert.Equal(y, Host.Gui.First(g => g.Kind == "Label").Rect.y);
				Klick(Ohnetext(1));
				// One click on the down arrow moves the text up by 20 px.
				Assert.Equal(y - 20, Host.Gui.First(g => g.Kind == "Label").Rect.y);
				// Thirty clicks are enough to reach the end of the first topic.
				for (int k = 0; k < 30; k++) Klick(Ohnetext(1));
				// scrolled by the content's height (the label's) less the view's (the frame less 4 px above and 8 below)
				Rect text = Host.Gui.First(g => g.Kind == "Label").Rect, rahmen = Host.Gui.First(g => g.Texture != null && g.Texture.name == "blank").Rect;
				// For example, a 500 px label in a 300 px frame scrolls at most 500 - 288 = 212
				// px.
				Assert.Equal(text.height - (rahmen.height - 12), y - text.y);
			}
			Knopf(7);
			Assert.Contains(T(41), Bild());
		}
	}

	[Fact]
	public void WeitereSpiele_BannerLinksSeiten()
	{
		Ablauf.BisMenue();
		Ablauf.Befehle("button Passage 4 XL", "wait 1");
		Werbung werbung = Ablauf.Teil<Werbung>("WerbeBox");
		Assert.True(werbung.fertig);
		Assert.Contains(werbung.TopWerbungName, Bild());
		// The first text-less button is the top banner, and the second is the first game banner.
		Assert.Contains("open " + werbung.TopWerbungLink, Klick(Ohnetext(0)));
		Assert.Contains("open " + werbung.spielebannerLink[0], Klick(Ohnetext(1)));

		string[] seite1 = Host.Gui.Where(g => g.Kind == "DrawTexture").Select(g => g.Texture.name).ToArray();
		Assert.Contains(werbung.spielebannerName[1], seite1);
		// The last text-less button turns to the next page. On that page the third one leads back.
		Klick(Ohnetext(-1 + Host.Gui.Count(g => g.Kind.EndsWith("Button") && string.IsNullOrEmpty(g.Text))));
		string bild = Bild();
		Assert.Contains("Pfeillinks", bild);
		Assert.DoesNotContain(werbung.spielebannerName[1], bild);
		Klick(Ohnetext(2));
		Assert.Contains(werbung.spielebannerName[1], Bild());
	}
}
