// Jobs 1-4: start and licence screen, set-up screen, splash, title menu - through the player.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts with Ablauf.Start or BisMenue and walks the screens by command. Scene changes
/// are checked in the command output.
/// </summary>
public class StartTests
{
	static string Text(int id) { return Ablauf.Teil<PR_Sprache>("GUI_Token").Text(id).Replace("\n", "\\n"); }

	static string Bildschirm() { return Ablauf.Befehle("screen"); }

	[Fact]
	public void StartFuehrtZumLizenzbildschirm()
	{
		string aus = Ablauf.Start() + Ablauf.Befehle("wait 5");
		Assert.Contains("scene Start_Screen", aus);
		// The licence screen opens in a 720 by 560 window before any resolution is chosen.
		Assert.Equal(720, Screen.width);
		Assert.Equal(560, Screen.height);
		string bild = Bildschirm();
		Assert.Contains(Text(148), bild);
		// The screen line ending with text 151 must be a Button, not a Label.
		Assert.Contains("Button", bild.Split('\n').First(z => z.EndsWith(Text(151))));
		Assert.Contains("open http://www.shop.example/", Ablauf.Befehle("button " + Text(150)));
		Assert.False(Ablauf.Teil<Kopierschutz>("GUI_Token").Vollversion);
	}

	[Fact]
	public void EinrichtungSchreibtAufloesungUndSpracheUndLaedtSplash()
	{
		Ablauf.Start();
		Ablauf.Befehle("wait 5");
		Ablauf.Befehle("button " + Text(151));
		string bild = Bildschirm();
		// The set-up screen starts with 1920 x 1080 and does not list 640 x 480.
		Assert.Contains(Text(128) + "1920 x 1080", bild);
		Assert.DoesNotContain("640 x 480", bild);
		string sprache = Text(0);
		// The clicks at fixed coordinates hit the back arrows of the two choosers. One step back
		// gives 1366 x 768 and another language, so Text(0) changes.
		Ablauf.Befehle("click 200 245", "click 200 145");						// Aufloesung zurueck, Sprache zurueck
		bild = Bildschirm();
		Assert.Contains(Text(128) + "1366 x 768", bild);
		Assert.NotEqual(sprache, Text(0));
		Assert.Contains("Label 185 100 350 90 " + Text(0), bild);
		Assert.Contains("Button 185 400 350 90 " + Text(131), bild);

		string aus = Ablauf.Befehle("button " + Text(131));
		Assert.Contains("scene Splash", aus);
		// Button 131 applies the chosen resolution and saves it: the width, the height, 4 under
		// resolutiona and the full-screen flag.
		Assert.Equal(1366, Screen.width);
		Assert.Equal(1366, PlayerPrefs.GetInt("prefs_widtha"));
		Assert.Equal(768, PlayerPrefs.GetInt("prefs_heighta"));
		Assert.Equal(4, PlayerPrefs.GetInt("resolutiona"));
		Assert.Equal(1, PlayerPrefs.GetInt("vollbilda"));
	}

	[Fact]
	public void SplashZeigtTitelUndLaedtDasSpiel()
	{
		Ablauf.Start();
		Ablauf.Befehle("wait 5");
		Ablauf.Befehle("button " + Text(151));
		Ablauf.Befehle("button " + Text(131));
		// On the Splash scene the texts come from the PR_Sprache on Main, not from the one on
		// GUI_Token.
		PR_Sprache sprache = Ablauf.Teil<PR_Sprache>("Main");
		Ablauf.Befehle("wait 0.1");
		string bild = Bildschirm();
		Assert.Contains(sprache.Text(117), bild);
		Assert.Contains(sprache.Text(118), bild);
		Assert.Contains("DrawTexture", bild);
		// Half a second later the command output reports the PR_Game scene.
		Assert.Contains("scene PR_Game", Ablauf.Befehle("wait 0.5"));
	}

	[Fact]
	public void TitelmenueUndBeenden()
	{
		Ablauf.BisMenue();
		string bild = Bildschirm();
		// Each of the five title entries must be drawn as a Button.
		foreach (int id in new[] { 20, 21, 22, 23, 25 }) Assert.Contains("Button", bild.Split('\n').First(z => z.EndsWith(" " + Text(id))));
		Assert.Contains("Passage 4 XL", bild);
		Assert.Contains("ver 4.1.2S_0", bild);

		// Button 25 opens the prompt with text 29, and button 18 closes it. Escape opens the
		// prompt with text 28, whose button 17 quits and sets Spieler.Beendet.
		Ablauf.Befehle("button " + Text(25));
		Assert.Contains(Text(29), Bildschirm());
		Ablauf.Befehle("button " + Text(18));
		Assert.DoesNotContain(Text(29), Bildschirm());
		Ablauf.Befehle("key Escape");
		Assert.Contains(Text(28), Bildschirm());
		Assert.Contains("quit", Ablauf.Befehle("button " + Text(17)));
		Assert.True(Spieler.Beendet);
	}
}
