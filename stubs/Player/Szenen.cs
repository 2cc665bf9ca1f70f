// Stands in for the Unity editor's four scene files of Passage 4 (VorStart, Start_Screen, Splash,
// PR_Game): each scene is one method that makes the objects, adds the components and fills the
// inspector fields the way the saved scene would hold them. Art is absent: where a script reads a
// texture, material, font or clip, a blank placeholder object with a telling name stands in.
// No game logic lives here; Awake/Start/Update are the game's own (run by stubs/UnityEngine).
using System;
using System.Reflection;
using UnityEngine;

public static class Szenen
{
	public static void Registrieren()
	{
		Host.Scene("VorStart", VorStart_Szene);
		Host.Scene("Start_Screen", Start_Screen);
		Host.Scene("Splash", Splash);
		Host.Scene("PR_Game", PR_Game);
	}

	// ---------- small helpers (what the editor does by hand) ----------

	// an object at a world position, under a parent
	static GameObject Obj(string name, GameObject eltern = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		if (eltern != null) g.transform.parent = eltern.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	// a mesh renderer with its own material (named after the object), optionally textured
	static GameObject Sichtbar(GameObject g, string textur = null, bool an = true)
	{
		Renderer r = g.AddComponent<Renderer>();
		r.material = Mat(g.name);
		if (textur != null) r.material.mainTexture = Bild(textur);
		r.enabled = an;
		return g;
	}

	static GameObject Groesse(GameObject g, float x, float y, float z)
	{
		g.transform.localScale = new Vector3(x, y, z);
		return g;
	}

	static Texture2D Bild(string name) { Texture2D t = new Texture2D(4, 4); t.name = name; return t; }
	static Material Mat(string name) { Material m = new Material(); m.name = name; return m; }
	static Font Schrift(string name) { Font f = new Font(); f.name = name; return f; }
	static AudioClip Klang(string name, float laenge) { return new AudioClip(name, laenge); }

	static Texture2D[] Bilder(string name, int anzahl)
	{
		Texture2D[] b = new Texture2D[anzahl];
		for (int i = 0; i < anzahl; i++) b[i] = Bild(name + i);
		return b;
	}

	static AudioClip[] Klaenge(string name, int anzahl, float laenge)
	{
		AudioClip[] k = new AudioClip[anzahl];
		for (int i = 0; i < anzahl; i++) k[i] = Klang(name + i, laenge);
		return k;
	}

	// the language files as the inspector links them (Resources/Sprache/*.txt)
	static void Sprachen(PR_Sprache s, PR_Optionen optionen)
	{
		s.Sp_Deutsch = (TextAsset)Resources.Load("Sprache/Deutsch");
		s.Sp_Englisch = (TextAsset)Resources.Load("Sprache/Englisch");
		s.Sp_Nederlands = (TextAsset)Resources.Load("Sprache/Nederlands");
		s.Sp_Indonesia = (TextAsset)Resources.Load("Sprache/Indonesia");
		s.Sp_Franz = (TextAsset)Resources.Load("Sprache/Franz");
		s.Sp_Italien = (TextAsset)Resources.Load("Sprache/Italien");
		s.Sp_Spanisch = (TextAsset)Resources.Load("Sprache/Spanisch");
		s.pr_Optionen = optionen;
	}

	// PR_GUI_Token's inspector: every font and texture slot holds its asset (here a placeholder
	// named after the slot), the arrays as large as the code indexes them
	static void GuiToken(PR_GUI_Token t)
	{
		foreach (FieldInfo f in typeof(PR_GUI_Token).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType == typeof(Font)) f.SetValue(t, Schrift(f.Name));
			if (f.FieldType == typeof(Texture2D)) f.SetValue(t, Bild(f.Name));
		}
		t.Grafik_Stein = Bilder("Stein_", 145);          // 1..72 are replaced from Resources/Steine at run time
		t.Ziffer_Rot = Bilder("Rot_", 10);
		t.Ziffer_Blau = Bilder("Blau_", 10);
		t.Ziffer_Gelb = Bilder("Gelb_", 10);
		t.Ziffer_Gruen = Bilder("Gruen_", 10);
		t.Icon = Bilder("Icon_", 13);                     // PR_InGame_GUI.Editor_Top uses Icon[10..12]
		t.Stein_Marerial = new Material[] { Mat("Startstein"), Mat("Stein") };
		t.Hintergrund = Bilder("Hintergrund_", 2);
	}

	// ---------- VorStart: sets the window, then loads the licence screen ----------
	static void VorStart_Szene()
	{
		Obj("VorStart").AddComponent<VorStart>();
	}

	// ---------- Start_Screen: licence check, then resolution / window / language ----------
	static void Start_Screen()
	{
		GameObject gui = Obj("GUI_Token");
		PR_GUI_Token token = gui.AddComponent<PR_GUI_Token>();
		GuiToken(token);
		PR_Optionen optionen = gui.AddComponent<PR_Optionen>();
		PR_Sprache sprache = gui.AddComponent<PR_Sprache>();
		Sprachen(sprache, optionen);
		Kopierschutz ks = gui.AddComponent<Kopierschutz>();
		ResSplash res = gui.AddComponent<ResSplash>();
		res.pr_Sprache = sprache;
		res.ks = ks;
		res.BG = Bild("StartBG");
	}

	// ---------- Splash: title, logo, copyright; loads the language, then PR_Game ----------
	static void Splash()
	{
		GameObject main = Obj("Main");
		PR_Optionen optionen = main.AddComponent<PR_Optionen>();
		PR_Sprache sprache = main.AddComponent<PR_Sprache>();
		Sprachen(sprache, optionen);
		splash s = main.AddComponent<splash>();
		s.sprache = sprache;
		s.logo = Bild("logo");
		s.logonetmin = Bild("logonetmin");
		foreach (FieldInfo f in typeof(splash).GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.FieldType == typeof(Font)) f.SetValue(s, Schrift(f.Name));
	}

	// ---------- PR_Game: menus, both boards, the stones, the 3D displays, sound, animals ----------
	static void PR_Game()
	{
		// camera and background (PR_Toggle_Camera re-aims both on every new screen size)
		GameObject kamera = Obj("MainCamera", null, 9.37f, 5f, 4.49f);
		kamera.tag = "MainCamera";
		kamera.transform.eulerAngles = new Vector3(90, 0, 0);   // looks straight down; screen right = +x, up = +z
		kamera.AddComponent<Camera>();
		PR_Toggle_Camera toggle = kamera.AddComponent<PR_Toggle_Camera>();
		GameObject hintergrund = Groesse(Sichtbar(Obj("Hintergrund", null, 8.5f, -2.9f, 4.49f)), 40, 1, 30);
		toggle.Hintergrund = hintergrund;

		// the board: two layouts of 12x8 fields, only one active (PR_GameObjekt_Token.Spielbrett_Suchen):
		// "Spielbrett_Vertikal" is used when width >= height (landscape), "Spielbrett_Horizontal" otherwise.
		// Every field lies at a smaller x than the stone holder (PR_Stein.Plazieren stops at x <= field x).
		GameObject spielbrett = Obj("Spielbrett");
		GameObject quer = Obj("Spielbrett_Vertikal", spielbrett);
		GameObject hoch = Obj("Spielbrett_Horizontal", spielbrett);
		for (int x = 1; x <= 12; x++)
		{
			for (int z = 1; z <= 8; z++)
			{
				foreach (GameObject brett in new[] { quer, hoch })
				{
					Vector3 p = brett == quer ? new Vector3(x, 0.01f, z) : new Vector3(2.5f + z, 0.01f, 11 - x);
					GameObject feld = Sichtbar(Obj("Feld[" + x + ":" + z + "]", brett, p.x, p.y, p.z), "Markierung", false);
					PR_Feld f = feld.AddComponent<PR_Feld>();
					f.Position_X = x;
					f.Position_Z = z;
				}
			}
		}
		GameObject boden1 = Groesse(Sichtbar(Obj("Boden", quer, 6.5f, 0, 4.5f)), 12, 0.1f, 8);
		GameObject boden2 = Groesse(Sichtbar(Obj("Boden", hoch, 7, 0, 4.5f)), 8, 0.1f, 12);
		GameObject[] eckeQuer = new GameObject[4];
		GameObject[] eckeHoch = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			eckeQuer[i] = Sichtbar(Obj("Ecke_" + (i + 1), quer, i % 2 == 0 ? 0.5f : 14.5f, 0, i < 2 ? 0.5f : 8.5f));
			eckeQuer[i].AddComponent<PR_Ecke>();
			eckeHoch[i] = Sichtbar(Obj("Ecke_" + (i + 1), hoch, i % 2 == 0 ? 3f : 14.5f, 0, i < 2 ? -1.5f : 10.5f));
			eckeHoch[i].AddComponent<PR_Ecke>();
		}
		toggle.Vertikal_Ecke = eckeQuer;
		toggle.Horizontal_Ecke = eckeHoch;

		// the stone holder and what the player clicks beside the board
		GameObject halterung = Obj("Halterung", spielbrett, 14.5f, 0, 4.5f);
		Groesse(Sichtbar(Obj("Aktueller_Steinbereich", spielbrett, 14.5f, 0.01f, 4.5f), "Steinbereich"), 1.4f, 0.05f, 1.4f);
		GameObject wechselIcon = Sichtbar(Obj("WechselIcon", spielbrett, 14.5f, 0.01f, 2.8f));
		Sichtbar(Obj("AktionButton", spielbrett, 14.5f, 0.01f, 7.5f), "AktionButton");

		// the 3D displays above the board; digit 1 is the last one (ones), made last so a listing reads left to right
		GameObject anzeige = Obj("Anzeige", spielbrett);
		GameObject[] leben = new GameObject[3];
		GameObject[] menge = new GameObject[3];
		GameObject[] punkte = new GameObject[9];
		GameObject[] zeit = new GameObject[4];
		for (int i = 2; i >= 0; i--) leben[i] = Sichtbar(Obj("Leben_" + (i + 1), anzeige, 1.6f - 0.5f * i, 0.02f, 9.4f));
		for (int i = 2; i >= 0; i--) menge[i] = Sichtbar(Obj("Menge_" + (i + 1), anzeige, 3.6f - 0.5f * i, 0.02f, 9.4f));
		for (int i = 8; i >= 0; i--) punkte[i] = Sichtbar(Obj("Punkte_" + (i + 1), anzeige, 9f - 0.5f * i, 0.02f, 9.4f));
		for (int i = 3; i >= 0; i--) zeit[i] = Sichtbar(Obj("Zeit_" + (i + 1), anzeige, 12.1f - 0.5f * i, 0.02f, 9.4f));
		GameObject balken = Groesse(Sichtbar(Obj("Balken", anzeige, 6.5f, 0.02f, 0)), 12, 0.05f, 0.2f);
		GameObject balkenBG = Groesse(Sichtbar(Obj("Balken_BG", anzeige, 6.5f, 0.03f, 0.001f)), 12, 0.05f, 0.2f);

		// the parent of all laid stones
		Obj("Stein");

		// prefabs: the stone (with its pivot child "Bewegung"), the cross of a wrong move, the points
		GameObject prefStein = Host.Prefab("Stein");
		Groesse(Sichtbar(prefStein), 0.9f, 0.2f, 0.9f);
		prefStein.AddComponent<PR_Stein>();
		new GameObject("Bewegung").transform.parent = prefStein.transform;
		GameObject prefKreuz = Host.Prefab("Kreuz");
		Sichtbar(prefKreuz, "Kreuz");
		prefKreuz.AddComponent<PR_Kreuz>();
		GameObject prefPunkte = Host.Prefab("Punkte");
		Sichtbar(prefPunkte);
		prefPunkte.AddComponent<TextMesh>();
		prefPunkte.AddComponent<PR_Punkte>();

		// sound: music, effects, voice help
		GameObject musik = Obj("Musik");
		PR_Musik prMusik = musik.AddComponent<PR_Musik>();
		prMusik.asource = musik.AddComponent<AudioSource>();
		Obj("FX").AddComponent<AudioSource>();
		Obj("Tutorial").AddComponent<AudioSource>();

		// the tokens
		GameObject gui = Obj("GUI_Token");
		PR_GUI_Token guiT = gui.AddComponent<PR_GUI_Token>();
		GuiToken(guiT);
		PR_Optionen optionen = gui.AddComponent<PR_Optionen>();
		PR_Sprache sprache = gui.AddComponent<PR_Sprache>();
		Sprachen(sprache, optionen);
		PR_Menu_GUI menu = gui.AddComponent<PR_Menu_GUI>();
		menu.Boden1 = boden1;
		menu.Boden2 = boden2;
		gui.AddComponent<PR_InGame_GUI>();
		gui.AddComponent<Performance>();
		GameObject schnee = Obj("SoftSnow", null, 8.5f, 6, 4.5f);
		schnee.AddComponent<ParticleEmitter>();
		schnee.SetActive(false);
		gui.AddComponent<PR_3D_GUI>().SoftSnow = schnee;

		GameObject logic = Obj("Logic_Token");
		logic.AddComponent<PR_Logic_Stein>();
		logic.AddComponent<PR_Logic_Spiel>();
		logic.AddComponent<PR_Logic_Level>();
		logic.AddComponent<PR_Logic_Speichern>();
		PR_FX fx = logic.AddComponent<PR_FX>();
		// 0 laid, 1 row, 2 wrong, 3 time out, 4 too slow, 5 special stone, 6 level done, 7 game over
		fx.Sounds = Klaenge("FX_", 8, 1f);
		PR_Tutorial tutorial = logic.AddComponent<PR_Tutorial>();
		tutorial.SoundDE = Klaenge("Hilfe_DE_", 7, 2f);
		tutorial.SoundEN = Klaenge("Hilfe_EN_", 7, 2f);
		tutorial.SoundNL = Klaenge("Hilfe_NL_", 7, 2f);

		// the game modes, switched on by PR_Menu_GUI.Modus_Laden (Spiel_Modus[Modus_ID]); "Editor" is found by name.
		// Made after GUI_Token: PR_Menu_GUI answers Escape in a game (one screen back) before the mode's own Update.
		GameObject clear = Obj("Clear");
		clear.AddComponent<PR_Clear_Gamelogic>();
		GameObject editor = Obj("Editor");
		editor.AddComponent<PR_Editor_Gamelogic>();
		GameObject classic = Obj("Classic");
		classic.AddComponent<PR_Classic_Gamelogic>();
		GameObject weiter = Obj("Continue");
		weiter.AddComponent<PR_Continue_Gamelogic>();
		foreach (GameObject m in new[] { clear, editor, classic, weiter }) m.SetActive(false);

		GameObject objektToken = Obj("GameObjekt_Token");
		PR_GameObjekt_Token got = objektToken.AddComponent<PR_GameObjekt_Token>();
		got.Pref_Stein = prefStein;
		got.Pref_Kreuz = prefKreuz;
		got.Pref_Punkte = prefPunkte;
		got.Spielbrett_Horizontal = hoch;
		got.Spielbrett_Vertikal = quer;
		got.Spiel_Modus = new[] { clear, editor, classic, weiter };
		got.Spielbrett_Boden = boden1;
		got.Spielbrett_Halterung_Stein = halterung;
		got.Ausgebe_Balken = balken;
		got.Ausgebe_Balken_BG = balkenBG;
		got.Ausgabe_Leben = leben;
		got.Ausgabe_Zeit = zeit;
		got.Ausgabe_Menge = menge;
		got.Ausgabe_Punkte = punkte;
		got.WechselIcon = wechselIcon;
		got.WechselIconTexture = new[] { Bild("Wechsel_Clear"), Bild("Wechsel_Classic"), Bild("Wechsel_Continue") };

		GameObject main = Obj("_Main");
		PR_Main prMain = main.AddComponent<PR_Main>();
		prMain.Main_Camera = kamera;
		prMain.Logic_Token = logic;
		prMain.GUI_Token = gui;
		prMain.GameObjekt_Token = objektToken;
		prMain.GameObjekt_T = got;
		prMain.Toggle_Camera = toggle;
		prMain.GUI_T = guiT;
		main.AddComponent<INetNachricht>().sprache = sprache;

		// ads and highscores
		Werbung werbung = Obj("WerbeBox").AddComponent<Werbung>();
		werbung.Pfeillinks = Bild("Pfeillinks");
		werbung.Pfeilrechts = Bild("Pfeilrechts");
		Obj("HighscoreBox").AddComponent<Highscoreelement>();

		// the camp fire that burns stones away (ScaleF scales its five emitters)
		GameObject feuer = Obj("Camp_Fire", null, 6.5f, -100, 4.5f);
		ScaleF scaleF = feuer.AddComponent<ScaleF>();
		scaleF.Feuer = feuer;
		for (int i = 0; i < 5; i++)
		{
			ParticleEmitter e = Obj("Feuer_" + (i + 1), feuer, 6.5f, -100 + 0.1f * i, 4.5f).AddComponent<ParticleEmitter>();
			e.minSize = 0.1f;
			e.maxSize = 0.3f;
			e.localVelocity = new Vector3(0, 0.5f, 0);
			e.rndVelocity = new Vector3(0.1f, 0.1f, 0.1f);
			scaleF.particleEmitters[i] = e;
		}

		// background life: the way points, then the animals that walk, fly and swim between them
		GameObject laufPunkte = Obj("LaufPunkte");
		Func<string, GameObject[]> ziele = name => new[]
		{
			Obj(name + "_1", laufPunkte, -3, 0.3f, 1), Obj(name + "_2", laufPunkte, 18, 0.3f, 8),
			Obj(name + "_3", laufPunkte, -3, 0.3f, 8), Obj(name + "_4", laufPunkte, 18, 0.3f, 1),
		};
		GameObject tiere = Obj("Tiere");
		PR_Tiere_Steuerung steuerung = tiere.AddComponent<PR_Tiere_Steuerung>();
		steuerung.pr_Optionen = optionen;

		GameObject falter = Obj("Schmetterling", tiere, -3, 0.3f, 1);
		PR_Butterfly butterfly = falter.AddComponent<PR_Butterfly>();
		butterfly.Schmetterling = Sichtbar(Obj("Schmetterling_Modell", falter, -3, 0.3f, 1), "Schmetterling", false);
		butterfly.Ziele = ziele("Ziel_Schmetterling");
		butterfly.Arten = new Material[3];
		for (int i = 0; i < 3; i++)
		{
			butterfly.Arten[i] = Mat("Falter_" + (i + 1));
			butterfly.Arten[i].mainTexture = Bild("Falter_" + (i + 1));
		}
		steuerung.Schmetterling = butterfly;

		GameObject tiger = Obj("Tiger", tiere, -3, 0.1f, 1);
		PR_Tiger prTiger = tiger.AddComponent<PR_Tiger>();
		GameObject tigerModell = Sichtbar(Obj("Tiger_Modell", tiger, -3, 0.1f, 1), "Tiger", false);
		prTiger.Tiger = tigerModell;
		prTiger.Anim = tigerModell.AddComponent<Animation>();
		prTiger.Ziele = ziele("Ziel_Tiger");
		prTiger.PausePunkt = Obj("Pause_Tiger", laufPunkte, 16, 0.1f, 4.5f);
		steuerung.Tiger = prTiger;

		GameObject hase = Obj("Hase", tiere, -3, 0.1f, 8);
		PR_Hase prHase = hase.AddComponent<PR_Hase>();
		GameObject haseModell = Sichtbar(Obj("Hase_Modell", hase, -3, 0.1f, 8), "Hase", false);
		prHase.Hase = haseModell;
		prHase.animator = haseModell.AddComponent<Animator>();
		prHase.Ziele = ziele("Ziel_Hase");
		prHase.PausePunkt = Obj("Pause_Hase", laufPunkte, 16, 0.1f, 6);
		hase.AddComponent<PR_HaseHide>().pr_Optionen = optionen;
		steuerung.Hase = prHase;

		GameObject[] fischZiele = ziele("Ziel_Fisch");
		steuerung.Fische = new PR_Fish[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject fisch = Obj("Fisch_" + (i + 1), tiere, -3, 0.3f, 1 + i);
			PR_Fish prFish = fisch.AddComponent<PR_Fish>();
			prFish.Fisch = Sichtbar(Obj("Fisch_" + (i + 1) + "_Modell", fisch, -3, 0.3f, 1 + i), "Fisch_" + (i + 1), false);
			prFish.Ziele = fischZiele;
			prFish.pSchwimm = i >= 3;
			steuerung.Fische[i] = prFish;
		}
	}
}
