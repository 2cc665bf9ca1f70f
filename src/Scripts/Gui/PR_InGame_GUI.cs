/*
 * Draws the in-game overlay screens with Unity's immediate-mode OnGUI: a full-version popup, the
 * level-complete, game-over and win screens, and a top button bar for the level editor. OnGUI sets
 * itself up on its first call, draws only while the menu reports screen 99, and lets a positive
 * S_Version_Pop replace every other screen. The game-over and win screens first run
 * HighscorePruefung. It finds the local and online list positions once per round, shows a name
 * field until the name is confirmed, and then writes the entries. Flags carry this progress across
 * frames, and Nullstellen resets them before the next round. Buttons either change Logic_Spiel
 * directly or leave through Menu_GUI.zum_Menu followed by Letzter_Modus(false).
 */
using UnityEngine;

public class PR_InGame_GUI : MonoBehaviour
{
    private PR_Logic_Spiel Logic_Spiel;
    private PR_GUI_Token GUI_Token;
    private PR_Menu_GUI Menu_GUI;
    /// <summary>
    /// False until OnGUI has run InGame_Start once, so setup happens in the first OnGUI call rather
    /// than in a Unity start callback.
    /// </summary>
    private bool Token;
    /// <summary>
    /// Body text of the current screen; ZS_ULabel is the heading drawn above it with a font one
    /// step larger.
    /// </summary>
    private PR_Label ZS_Label;
    private PR_Label ZS_ULabel;
    private PR_Button ZS_Button;
    private PR_Button Menu_Button;
    private PR_Button Continue_Button;
    private PR_Button Neustart_Button;
    /// <summary>
    /// Name written into highscore entries. It is copied from the options one second after setup,
    /// is edited through H_Name_Eingabe, and survives Nullstellen so the next round offers it
    /// again.
    /// </summary>
    public string Spielername;
    /// <summary>
    /// True once the local list is finished for this round, either because the entry was written or
    /// because no place was reached; H_eingetragenInet is the online counterpart and is also set
    /// when the online list is unavailable.
    /// </summary>
    public bool H_eingetragen;
    public bool H_eingetragenInet;
    /// <summary>
    /// Place returned by ListenPosition, where 0 means no place; an entry is written at index
    /// HPosition - 1.
    /// </summary>
    private int HPosition;
    private int HPositionInet;
    /// <summary>
    /// Ensures the list positions are computed only once per round, even though HighscorePruefung
    /// runs every frame.
    /// </summary>
    private bool H_geprueft;
    /// <summary>
    /// While true, the name field and confirm button are shown and HighScore_eintragen writes
    /// nothing.
    /// </summary>
    private bool Warte_auf_Highscore_Namen;
    private IWTextfeld H_Name_Eingabe;

    // -1: Kein Versions PopUp
    // 1: Vollversionsbestellung
    // 2: Vollversion jetzt holen!
    public int S_Version_Pop;
    /// <summary>
    /// The left button (order the full version) and the right button (cancel or menu) share one
    /// layout in both the popup and Sieg.
    /// </summary>
    private PR_Button SVER_Button1;
    private PR_Button SVER_Button2; 
    /// <summary>
    /// Resolves the logic and GUI components through the object named "_Main" and creates the
    /// widgets. Every widget must exist before any paint method runs, which is why OnGUI calls this
    /// before anything else.
    /// </summary>
    private void InGame_Start()
    {
        S_Version_Pop = -1;
        PR_Main Main = (PR_Main)GameObject.Find("_Main").GetComponent("PR_Main");
        Logic_Spiel = (PR_Logic_Spiel)(Main.Logic_Token.GetComponent("PR_Logic_Spiel"));
        GUI_Token = (PR_GUI_Token)(Main.GUI_Token.GetComponent("PR_GUI_Token"));
        Menu_GUI = (PR_Menu_GUI)(Main.GUI_Token.GetComponent("PR_Menu_GUI"));
        ZS_Label = new PR_Label(false);
        ZS_ULabel = new PR_Label(false);
        ZS_Button = new PR_Button(false);
        Menu_Button = new PR_Button(false);
        Continue_Button = new PR_Button(false);
        Neustart_Button = new PR_Button(false);
        SVER_Button1 = new PR_Button(false);
        SVER_Button2 = new PR_Button(false);

        Warte_auf_Highscore_Namen = false;
        H_eingetragen = false;
        H_eingetragenInet = false;
        H_geprueft = false;
        HPosition = 0;
        HPositionInet = 0;
        H_Name_Eingabe = new IWTextfeld();

        // Spielername stays unset for the first second, because the name is read from the options
        // only after this delay.
        Invoke("PrefSpielername", 1.0f);
    }

    /// <summary>
    /// Runs every frame, so a font size changed in the menu takes effect on the next repaint.
    /// </summary>
    private void GUIGr()
    { 
        int schrifgr = 2;
        schrifgr = Menu_GUI.GetFontgroesse();
        ZS_Label.m_Fontgr = schrifgr;
        ZS_Label.m_Alligment = 5;
        ZS_Label.m_Farbe = 1; // yellow
        ZS_Button.m_Fontgr = schrifgr;
        ZS_ULabel.m_Fontgr = schrifgr + 1; // Unterstrichen
        ZS_ULabel.m_Alligment = 5;
        ZS_ULabel.m_Farbe = 1;
        Continue_Button.m_Fontgr = schrifgr;
        Neustart_Button.m_Fontgr = schrifgr;
    }

    /// <summary>
    /// The order matters: setup first, then the screen check, fonts, and the popup. The popup
    /// returns early, so nothing is drawn under it. The phase screen and the editor bar are tested
    /// independently and can both appear in one frame.
    /// </summary>
    void OnGUI()
    {
        if (!Token) { InGame_Start(); Token = true; }
        if (Menu_GUI.Menu_Screen_ID != 99) { return; }

        GUIGr();
        if (S_Version_Pop > 0) { PaintSPop(); return; }
        if ((Logic_Spiel.Spielphase == 7) || (Logic_Spiel.Spielphase == 8) || (Logic_Spiel.Spielphase == 9)) { Uebergang_Screen_Paint(); }
        if (Logic_Spiel.Modus == "Editor") { Editor_Top(); }
    }

    /// <summary>
    /// Sizes the dialog from the menu's base measurements. In landscape the width grows by 1.3; in
    /// portrait it grows by 1.2 only below 500 px. The height is multiplied by 4 in landscape up to
    /// 1024 px wide, and by 3 otherwise. Example: 1280x720 with a base of 400x60 gives a 520x180
    /// dialog.
    /// </summary>
    private void PaintSPop()
    {
        int Maxbreite = 0;
        int Maxhoehe = 0;
        int LabelOffset = 0;
        Menu_GUI.GetAufloesungMase(ref Maxbreite, ref Maxhoehe, ref LabelOffset);

        // Hier sind wir im PC oder Tablet
        if (Screen.width > Screen.height)
        {
            Maxbreite = (int)(Maxbreite * 1.3f);
        }
        else
        if (Screen.width < 500)
        { Maxbreite = (int)(Maxbreite * 1.2f); }
        if ((Screen.width > Screen.height) && (Screen.width <= 1024))
        {
            Maxhoehe = Maxhoehe * 4;
        }
        else { Maxhoehe = Maxhoehe * 3; }

        // Trenner is the width that lets two buttons and three gaps of Knopf_Breite fill Maxbreite
        // exactly. Example: Maxbreite 520 and Knopf_Breite 100 give Trenner 110, so the buttons
        // start at the left edge plus 100 and at the centre plus 50.
        float Knopf_Breite = 25 * GUI_Token.GU;
        float Trenner = (Maxbreite - 3 * Knopf_Breite) / 2f;
        
        ZS_Label.m_Groesse = new Rect(Screen.width / 2 - Maxbreite / 2, Screen.height / 2 - Maxhoehe / 2 + (Maxhoehe / 10), Maxbreite, Maxhoehe * 4);
        ZS_ULabel.m_Groesse = new Rect(Screen.width / 2 - Maxbreite / 2, Screen.height / 2 - Maxhoehe / 2 + (Maxhoehe / 20), Maxbreite, Maxhoehe);
        // Setting yMin and then yMax overrides the height given above. The body label ends up as
        // the heading rectangle shifted down by 2 * LabelOffset.
        ZS_Label.m_Groesse.yMin = ZS_ULabel.m_Groesse.yMin + (LabelOffset * 2);
        ZS_Label.m_Groesse.yMax = ZS_ULabel.m_Groesse.yMax + (LabelOffset * 2);

        SVER_Button1.m_Groesse = new Rect((Screen.width / 2) - (Maxbreite / 2) + (Knopf_Breite), Screen.height / 2 + (Maxhoehe / 5.5f), Trenner, Maxhoehe / 4f);
        SVER_Button1.m_klein = true;

        SVER_Button2.m_Groesse = new Rect((Screen.width / 2) + (Knopf_Breite / 2f), Screen.height / 2 + (Maxhoehe / 5.5f), Trenner, Maxhoehe / 4f);
        SVER_Button2.m_klein = true;

        Continue_Button.m_klein = true;
        // IMGUI draws in call order, so the background must come before the labels and buttons to
        // stay behind them.
        GUI.DrawTexture(new Rect(Screen.width / 2 - Maxbreite / 2, Screen.height / 2 - Maxhoehe / 2, Maxbreite, Maxhoehe), GUI_Token.Screen_BG);

        // Any other positive value leaves the label texts from the previous frame unchanged.
        switch (S_Version_Pop)
        {
            case 1: // Meldung auf Demo Versionen
                ZS_ULabel.m_Text = Menu_GUI.pr_Sprache.Text(122);
                ZS_Label.m_Text = Menu_GUI.pr_Sprache.Text(123) + "\n\n" + Menu_GUI.pr_Sprache.Text(124);
                break;
            case 2: // Meldung auf expired Versionen
                ZS_ULabel.m_Text = Menu_GUI.pr_Sprache.Text(122);
                ZS_Label.m_Text = Menu_GUI.pr_Sprache.Text(126) + "\n\n" + Menu_GUI.pr_Sprache.Text(124);
                break;
        }

        SVER_Button2.m_Text = Menu_GUI.pr_Sprache.Text(7); // Abbruch 
        SVER_Button1.m_Text = Menu_GUI.pr_Sprache.Text(125); // Vollversion bestellen

        ZS_ULabel.Paint();
        ZS_Label.Paint();

        string url = "http://www.shop.example";

        // On PC the page opened depends on whether Sprach_ID is 0. The popup stays open after the
        // page is opened.
        if (SVER_Button1.Paint())
        { 
            url = "http://www.shop.example";
            if (PR_Settings.PC) {
                if (Menu_GUI.pr_Sprache.Sprach_ID == 0)
                { url = "http://www.shop.example/bestellen.php"; }
                else
                { url = "http://www.shop.example/order.php"; }
            }

            Application.OpenURL(url);
        }
        // Setting -1 ends the popup, and the phase screen underneath is drawn again on the next
        // frame.
        if (SVER_Button2.Paint()) { S_Version_Pop = -1; }
    }

    /// <summary>
    /// Uses the same sizing as the popup. The single button has width Maxbreite / 1.5 and starts at
    /// centre - Maxbreite / 3, which centres it.
    /// </summary>
    private void Uebergang_Screen_Paint()
    {
        int Maxbreite = 0;
        int Maxhoehe = 0;
        int LabelOffset = 0;
        Menu_GUI.GetAufloesungMase(ref Maxbreite, ref Maxhoehe, ref LabelOffset);

        // Hier sind wir im PC oder Tablet
        if (Screen.width > Screen.height)
        {
            Maxbreite = (int)(Maxbreite * 1.3f);
        }
        else
        if (Screen.width < 500)
        { Maxbreite = (int)(Maxbreite * 1.2f); }
        if ((Screen.width > Screen.height) && (Screen.width <= 1024))
        {
            Maxhoehe = Maxhoehe * 4;
        }
        else
        {
            Maxhoehe = Maxhoehe * 3;
        }

        ZS_Label.m_Groesse = new Rect(Screen.width / 2 - Maxbreite / 2, Screen.height / 2 - Maxhoehe / 2 + (Maxhoehe / 10), Maxbreite, Maxhoehe);
        ZS_ULabel.m_Groesse = new Rect(Screen.width / 2 - Maxbreite / 2, Screen.height / 2 - Maxhoehe / 2 + (Maxhoehe / 20), Maxbreite, Maxhoehe);
        ZS_Label.m_Groesse.yMin = ZS_ULabel.m_Groesse.yMin + (LabelOffset * 2);
        ZS_Label.m_Groesse.yMax = ZS_ULabel.m_Groesse.yMax + (LabelOffset * 2);

        ZS_Button.m_Groesse = new Rect(Screen.width / 2 - Maxbreite / 3, Screen.height / 2 + (Maxhoehe / 5.5f), (Maxbreite / 1.5f), Maxhoehe / 4f);
                
        GUI.DrawTexture(new Rect(Screen.width / 2 - Maxbreite / 2, Screen.height / 2 - Maxhoehe / 2, Maxbreite, Maxhoehe),GUI_Token.Screen_BG);
        
        switch (Logic_Spiel.Spielphase)
        {
            case 7:
                // A level started from the editor skips this screen entirely and returns to menu
                // screen 98 on the same frame.
                if (Logic_Spiel.Level_Test)
                {
                    Logic_Spiel.Level_Test = false;
                    Menu_GUI.zum_Menu(98);
                    Menu_GUI.Letzter_Modus(false);
                    break;
                }
                // Jedem seine Belohung!!! Spiel fast gewonnen
                // Sagt den Spruch!
                Logic_Spiel.Warnung_gesp = false;
                Logic_Spiel.ZeitwurdeGaladen = false;
                // The level number is shown as 1 + Level_Wert_ID, so ID 0 appears as level 1.
                ZS_ULabel.m_Text = Menu_GUI.pr_Sprache.Text(77) + " " + (1 + Logic_Spiel.Level_Wert_ID) + " " +Menu_GUI.pr_Sprache.Text(78);
                ZS_Label.m_Text = Menu_GUI.pr_Sprache.Text(79) + " " + Hilfsfunktionen.FormatGTZ(Logic_Spiel.Bonus_Punkte, 0, false);
                ZS_Button.m_Text = Menu_GUI.pr_Sprache.Text(30);

                ZS_ULabel.Paint();
                ZS_Label.Paint();
                // The bonus is added only once, because the phase leaves 7 on this same click and
                // the screen is not drawn again.
                if (ZS_Button.Paint())
                {
                    Logic_Spiel.Spielphase = 0;
                    Logic_Spiel.Punkte += Logic_Spiel.Bonus_Punkte;
                    Logic_Spiel.Level_Wert_ID += 1;
                }
                break;

            case 8:
                ZS_ULabel.m_Text = Menu_GUI.pr_Sprache.Text(80);
                ZS_Label.m_Text = Menu_GUI.pr_Sprache.Text(81) + " " + Hilfsfunktionen.FormatGTZ(Logic_Spiel.Punkte, 0, false);
                // HighscorePruefung returns true while it owns the screen (name entry or Escape),
                // and only then are the GameOver buttons withheld.
                if (!HighscorePruefung(Maxbreite, Maxhoehe))
                { GameOver(Maxbreite, Maxhoehe); }
                ZS_ULabel.Paint();
                ZS_Label.Paint();
                
                break;

            case 9:

                // This phase uses a fixed 8 px offset instead of 2 * LabelOffset.
                ZS_Label.m_Groesse.yMin = ZS_ULabel.m_Groesse.yMin + 8;
                ZS_Label.m_Groesse.yMax = ZS_ULabel.m_Groesse.yMax + 8;

                // The win text depends on the Premium setting and the PC demo flag; the second
                // branch also distinguishes the "Clear" mode.
                if (PR_Settings.Premium != 2 && !PR_Settings.PC_Demo)
                {
                    ZS_ULabel.m_Text = Menu_GUI.pr_Sprache.Text(82);
                    ZS_Label.m_Text = Menu_GUI.pr_Sprache.Text(83) + " " + Hilfsfunktionen.FormatGTZ(Logic_Spiel.Punkte, 0, false);
                }
                else
                {
                    ZS_ULabel.m_Text = Menu_GUI.pr_Sprache.Text(121);
                    if(Logic_Spiel.Modus == "Clear")
                    {
                        ZS_Label.m_Text = Menu_GUI.pr_Sprache.Text(120) + " " + Hilfsfunktionen.FormatGTZ(Logic_Spiel.Punkte, 0, false);
                    }
                    else
                    {
                        ZS_Label.m_Text = Menu_GUI.pr_Sprache.Text(127) + " " + Hilfsfunktionen.FormatGTZ(Logic_Spiel.Punkte, 0, false);
                    }
                }
                // PC Korrektur
                if (Screen.width > Screen.height) {
                    ZS_Label.m_Groesse.yMin -= 12f;
                    ZS_Label.m_Groesse.yMax -= 12f;
                }
                if (!HighscorePruefung(Maxbreite, Maxhoehe))
                { Sieg(Maxbreite,Maxhoehe); }
                ZS_ULabel.Paint();
                ZS_Label.Paint();

                break;
        }
        
    }
    
    /// <summary>
    /// Returns true when the caller must not draw its own buttons. The caller resets
    /// ZS_Label.m_Text every frame before calling, so the position texts appended here do not pile
    /// up.
    /// </summary>
    private bool HighscorePruefung(float Breite, float Hoehe)
    {
        if (!H_eingetragen)
        {
            // Before the local entry is settled, Escape leaves straight to the menu and abandons
            // the entry.
            if (Input.GetKeyDown(KeyCode.Escape)) { zumMenu(); return true; }
        }

        if (!H_geprueft)
        {
            // The online position is requested only when that list reports m_funktioniert;
            // otherwise it is 0, meaning no place.
            HPosition = Menu_GUI.highscoreelement.local[Menu_GUI.GetTrackNr()].ListenPosition(Logic_Spiel.Punkte, false);
            if (Menu_GUI.highscoreelement.inet[Menu_GUI.GetTrackNr()].m_funktioniert)
            { HPositionInet = Menu_GUI.highscoreelement.inet[Menu_GUI.GetTrackNr()].ListenPosition(Logic_Spiel.Punkte, false); }
            else { HPositionInet = 0; }
            H_geprueft = true;
            if (HPosition != 0 || HPositionInet != 0)
            {
                Warte_auf_Highscore_Namen = true;
            }
        }

        // Lokaler Highscore wurde veringert...
        if (HPosition != 0)
        {
            ZS_Label.m_Text += Menu_GUI.pr_Sprache.Text(84) + " " + HPosition.ToString() + Menu_GUI.pr_Sprache.Text(85);
            // Called every frame, but it writes only once: it returns while the name is pending,
            // and it then guards itself with H_eingetragen.
            HighScore_eintragen(Logic_Spiel.Punkte, false);
        }
        else { H_eingetragen = true; }

        // Without a working online list, or without a connection, the online part counts as done,
        // so waiting depends only on the local list.
        if (!Menu_GUI.highscoreelement.inet[Menu_GUI.GetTrackNr()].m_funktioniert || !Menu_GUI.Istonline)
        { H_eingetragenInet = true; }
        else
        {
            if (HPositionInet != 0)
            {
                ZS_Label.m_Text += Menu_GUI.pr_Sprache.Text(86) + " " + HPositionInet.ToString() + Menu_GUI.pr_Sprache.Text(85);
                    HighScore_eintragen(Logic_Spiel.Punkte, true);
            }
            else { H_eingetragenInet = true; }
        }
        
        // Once both lists are done, waiting ends, and the method returns false so the caller draws
        // its buttons.
        if (H_eingetragen && H_eingetragenInet)
        { 
            Warte_auf_Highscore_Namen = false;
        }

        if (Warte_auf_Highscore_Namen)
        {
            // The field is centred at three fifths of the label width and sits just above the
            // Continue button. It uses the rectangle that the button received further down on an
            // earlier frame.
            H_Name_Eingabe.m_Groesse = ZS_Label.m_Groesse;
            H_Name_Eingabe.m_Groesse.xMin += (ZS_Label.m_Groesse.width / 5);
            H_Name_Eingabe.m_Groesse.xMax -= (ZS_Label.m_Groesse.width / 5);
            H_Name_Eingabe.m_Groesse.yMin = Continue_Button.m_Groesse.yMin - Hoehe / 10f - 10;
            H_Name_Eingabe.m_Groesse.yMax = H_Name_Eingabe.m_Groesse.yMin + (Hoehe / 10f);
            H_Name_Eingabe.m_MaxZeichen = 12;
            H_Name_Eingabe.m_Fontgr = Menu_GUI.GetFontgroesse();
            H_Name_Eingabe.m_Typ = 1;
            H_Name_Eingabe.m_mitSonderzeichen = false;
            Spielername = H_Name_Eingabe.Paint(Spielername);
            float Knopf_Breite = 25 * GUI_Token.GU;
            float Trenner = (Breite - 3 * Knopf_Breite) / 2f;
            Continue_Button.m_Groesse = new Rect(Screen.width / 2 - Trenner / 2f, Screen.height / 2 + (Hoehe / 5.5f), Trenner, Hoehe / 4f);
            Continue_Button.m_klein = true;
            Continue_Button.m_Text = Menu_GUI.pr_Sprache.Text(87); // Eingabe bestätigen
            // Confirming saves the name to the options and ends the wait. From the next frame on,
            // HighScore_eintragen writes both entries under that name.
            if (Continue_Button.Paint())
            {
                SetSpielername(Spielername);
                Warte_auf_Highscore_Namen = false;
            }

            return true;
        }
        
        return false;
    }

    /// <summary>
    /// Sets the done flag before writing, so later frames do not add the entry twice. The local
    /// list is saved on the spot, while the online save runs as a coroutine on this component.
    /// </summary>
    private void HighScore_eintragen(int T_Score, bool Internet)
    {
        if (Warte_auf_Highscore_Namen) { return; }
        if (!Internet)
        {
            if (!H_eingetragen)
            {
                H_eingetragen = true;
                Menu_GUI.highscoreelement.local[Menu_GUI.GetTrackNr()].WertEintragen(HPosition - 1, T_Score, Spielername);
                Menu_GUI.highscoreelement.local[Menu_GUI.GetTrackNr()].SpeichereHighscore();
            }
        }
        else
        {
            if (!H_eingetragenInet)
            {
                H_eingetragenInet = true;
                Menu_GUI.highscoreelement.inet[Menu_GUI.GetTrackNr()].WertEintragen(HPositionInet - 1, T_Score, Spielername);
                StartCoroutine(Menu_GUI.highscoreelement.SpeichereListeinInetText(Menu_GUI.highscoreelement.inet[Menu_GUI.GetTrackNr()], Spielername, T_Score));
            }
        }
    }

    /// <summary>
    /// Waiting is switched on again so that no entry can be written before the next round's
    /// positions are computed. HPosition and HPositionInet are recomputed because H_geprueft is
    /// cleared.
    /// </summary>
    private void Nullstellen()
    {
        // Den name behalten wir natürlich, sonst kommt man beim zweiten Spielen ins grübeln
        Warte_auf_Highscore_Namen = true;
        H_eingetragen = false;
        H_eingetragenInet = false;
        H_geprueft = false;

        Logic_Spiel.Warnung_gesp = false;
        Logic_Spiel.ZeitwurdeGaladen = false;

        S_Version_Pop = -1;
    }

    /// <summary>
    /// With Premium 0 and no PC demo, a single centred Menu button is shown, with Escape as an
    /// alternative. Otherwise the order and menu buttons appear side by side. Both exits clear the
    /// saved game for the current mode and difficulty.
    /// </summary>
    private void Sieg(float Breite, float Hoehe)
    {
        if (PR_Settings.Premium == 0 && !PR_Settings.PC_Demo)
        {
            Menu_Button.m_Text = Menu_GUI.pr_Sprache.Text(8); // Menu
            Menu_Button.m_Groesse = new Rect(Screen.width / 2 - Breite / 3, (Screen.height / 2 + (Hoehe / 5.5f)), (Breite / 1.5f), Hoehe / 4f);
        
            ZS_ULabel.Paint();
            ZS_Label.Paint();
            
            if (Menu_Button.Paint() || Input.GetKeyDown(KeyCode.Escape))
            {
                // A level test returns to menu screen 98; a normal game returns to screen 1.
                if (Logic_Spiel.Level_Test)
                {
                    Logic_Spiel.Level_Test = false;
                    Menu_GUI.zum_Menu(98);
                    Menu_GUI.Letzter_Modus(false);
                }
                else
                {
                    Menu_GUI.zum_Menu(1);
                    Menu_GUI.Letzter_Modus(false);
                }
                Nullstellen();
                Menu_GUI.Logic_Speichern.Speicher_Leeren(Logic_Spiel.Modus,Logic_Spiel.Schwierigkeitsstufe);
            }
        }
        else
        {
            float Knopf_Breite = 25 * GUI_Token.GU;
            float Trenner = (Breite - 3 * Knopf_Breite) / 2f;
            SVER_Button1.m_Groesse = new Rect(Screen.width / 2 - (Breite / 2f) + (Knopf_Breite), Screen.height / 2 + (Hoehe / 5.5f), Trenner, Hoehe / 4f);
            SVER_Button1.m_klein = true;

            SVER_Button2.m_Groesse = new Rect(Screen.width / 2 + (Knopf_Breite / 2f), Screen.height / 2 + (Hoehe / 5.5f), Trenner, Hoehe / 4f);
            SVER_Button2.m_klein = true;
            SVER_Button2.m_Text = Menu_GUI.pr_Sprache.Text(8); // Menu
            SVER_Button1.m_Text = Menu_GUI.pr_Sprache.Text(125); // Vollversion bestellen

            string url = "http://www.shop.example";

            if (SVER_Button1.Paint())
            {
                url = "http://www.shop.example";
                if (PR_Settings.PC)
                {
                    if (Menu_GUI.pr_Sprache.Sprach_ID == 0)
                    { url = "http://www.shop.example/bestellen.php"; }
                    else
                    { url = "http://www.shop.example/order.php"; }
                }

                Application.OpenURL(url);
            }

            ZS_ULabel.Paint();
            ZS_Label.Paint();

            if (SVER_Button2.Paint() || Input.GetKeyDown(KeyCode.Escape))
            {
                Menu_GUI.zum_Menu(1);
                Menu_GUI.Letzter_Modus(false);
                Nullstellen();
                Menu_GUI.Logic_Speichern.Speicher_Leeren(Logic_Spiel.Modus, Logic_Spiel.Schwierigkeitsstufe);
            }

        }
    }

    /// <summary>
    /// In "Clear" mode, Continue keeps the level and resets credit, score and phase. When Premium
    /// is not 0 or in the PC demo, Continue opens popup 1 instead and returns before the Menu
    /// button is drawn. Other modes offer a restart that resets the start time, score and phase.
    /// </summary>
    private void GameOver(float Breite, float Hoehe)
    {
        Menu_Button.m_Text = Menu_GUI.pr_Sprache.Text(8); // Menu

        // Wir sind im Clear Modus... da darf man nur äußerst selten Nochmal spielen...
        if (Logic_Spiel.Modus == "Clear")
        {
            float Knopf_Breite = 25 * GUI_Token.GU;
            float Trenner = (Breite - 3 * Knopf_Breite) / 2f;
            Continue_Button.m_Groesse = new Rect(Screen.width / 2 - (Breite / 2f) + (Knopf_Breite), Screen.height / 2 + (Hoehe / 5.5f), Trenner, Hoehe / 4f);
            Continue_Button.m_klein = true;
            
            if (PR_Settings.Premium == 0 && !PR_Settings.PC_Demo)
            {

                Continue_Button.m_Text = Menu_GUI.pr_Sprache.Text(88); // Weiter spielen
                if (Continue_Button.Paint())
                {
                    Logic_Spiel.Credit = Logic_Spiel.Anfangs_Credit(); Logic_Spiel.Punkte = 0; Logic_Spiel.Spielphase = 0;
                    Nullstellen();
                }
            }
            else
            {
                Continue_Button.m_Text = Menu_GUI.pr_Sprache.Text(88); // Weiter spielen
                if (Continue_Button.Paint())
                {
                    S_Version_Pop = 1;
                    return;
                }
            }

            Menu_Button.m_Groesse = new Rect(Screen.width / 2 + (Knopf_Breite / 2f), Screen.height / 2 + (Hoehe / 5.5f), Trenner, Hoehe / 4f);
            Menu_Button.m_klein = true;
        }
        else
        {
            float Knopf_Breite = 25 * GUI_Token.GU;
            float Trenner = (Breite - 3 * Knopf_Breite) / 2f;
            Neustart_Button.m_Groesse = new Rect(Screen.width / 2 - (Breite / 2f) + (Knopf_Breite), Screen.height / 2 + (Hoehe / 5.5f),Trenner, Hoehe / 4f);
            Neustart_Button.m_klein = true;
            Neustart_Button.m_Text = Menu_GUI.pr_Sprache.Text(89); // Neustart
            Menu_Button.m_Groesse = new Rect(Screen.width / 2 + (Knopf_Breite / 2f), Screen.height / 2 + (Hoehe / 5.5f), Trenner, Hoehe / 4f);
            Menu_Button.m_klein = true;

            if (Neustart_Button.Paint())
            {
                Logic_Spiel.Anfangszeit = Time.time; Logic_Spiel.Punkte = 0; Logic_Spiel.Spielphase = 0;
                Nullstellen();
            }
        }

        
        // Menu and Escape both reset the start time before leaving through zumMenu.
        if (Menu_Button.Paint() || Input.GetKeyDown(KeyCode.Escape))
        {
            Logic_Spiel.Anfangszeit = Time.time;
            zumMenu();
        }
    }

    /// <summary>
    /// Three exits. A level test goes back to menu screen 98. With Premium 0 in "Clear" mode
    /// outside the PC demo, the game keeps its level and gets fresh credit and a score of 0, and is
    /// saved. All other cases fall through to menu screen 1.
    /// </summary>
    private void zumMenu()
    {
        // Im Level-Test-Modus gehts direkt zurück in den Editor.
        if (Logic_Spiel.Level_Test)
        {
            Logic_Spiel.Level_Test = false;
            Menu_GUI.zum_Menu(98);
            Menu_GUI.Letzter_Modus(false);
            Nullstellen();
        }
        else
        {
            if (PR_Settings.Premium == 0)
            {
                if (Logic_Spiel.Modus == "Clear" && !PR_Settings.PC_Demo)
                {
                    string schwierigkeitsstufe = string.Empty;
                    // A difficulty outside 0..2 leaves the difficulty text empty.
                    switch (Logic_Spiel.Schwierigkeitsstufe)
                    {
                        case 0: schwierigkeitsstufe = Menu_GUI.pr_Sprache.Text(70); break;
                        case 1: schwierigkeitsstufe = Menu_GUI.pr_Sprache.Text(71); break;
                        case 2: schwierigkeitsstufe = Menu_GUI.pr_Sprache.Text(72); break;
                    }
                    Menu_GUI.Logic_Speichern.Speicherstand_Beschreibung[Logic_Spiel.Schwierigkeitsstufe] = string.Empty + schwierigkeitsstufe + ": " + Menu_GUI.pr_Sprache.Text(77) + ": " + (Logic_Spiel.Level_Wert_ID + 1) + " / " + 0;
                    Logic_Spiel.Credit = Logic_Spiel.Anfangs_Credit(); Logic_Spiel.Punkte = 0; Logic_Spiel.Spielphase = 0;
                    Menu_GUI.Logic_Speichern.Spielstand_Speichern(Logic_Spiel.Modus, Logic_Spiel.Schwierigkeitsstufe);
                    // All three slot descriptions are joined with "~", encoded by Verschl, and
                    // stored under a key per mode.
                    PlayerPrefs.SetString("Highscore_Beschreibung_" + Logic_Spiel.Modus, Hilfsfunktionen.Verschl(Menu_GUI.Logic_Speichern.Speicherstand_Beschreibung[0] + "~" + Menu_GUI.Logic_Speichern.Speicherstand_Beschreibung[1] + "~" + Menu_GUI.Logic_Speichern.Speicherstand_Beschreibung[2]));
                    PlayerPrefs.Save();

                    // Kleine Pause
                    Invoke("Beenden", 0.2f);
                    return;
                }
            }
            else
            {
                // Clear muss auf das erste Level wenn du wieder kommst...
                Logic_Spiel.Level_Wert_ID = 0;
                Logic_Spiel.Punkte = 0;
                Menu_GUI.Logic_Speichern.Speicher_Leeren(Logic_Spiel.Modus,Logic_Spiel.Schwierigkeitsstufe);
            }
            Menu_GUI.zum_Menu(1);
            Menu_GUI.Letzter_Modus(false);
            Nullstellen();

        }

    }

    /// <summary>
    /// Called only through the delayed Invoke in zumMenu. It closes any popup and finishes the menu
    /// switch.
    /// </summary>
    private void Beenden()
    {
        S_Version_Pop = -1;
        Menu_GUI.zum_Menu(1);
        Menu_GUI.Letzter_Modus(false);
        Nullstellen();
    }

    /// <summary>
    /// Rebuilds every button on each call, so text set on a button after a click lasts only for
    /// that frame. Edit mode shows play, clear, reload, save and back; browse mode shows previous,
    /// next, edit, move and back in the same slots.
    /// </summary>
    private void Editor_Top()
    {
        PR_Editor_Gamelogic Editor = (PR_Editor_Gamelogic)GameObject.Find("Editor").GetComponent("PR_Editor_Gamelogic");
        PR_Logic_Level Logic_Level = (PR_Logic_Level)GameObject.Find("Logic_Token").GetComponent("PR_Logic_Level");
        PR_Logic_Spiel Logic_Spiel = (PR_Logic_Spiel)GameObject.Find("Logic_Token").GetComponent("PR_Logic_Spiel");
        // Trenner is half of the standard width minus the centre button, in GU units. Example:
        // Standard_Breite 100, GGO 20 and GU 1 give 40. The five slots then span from centre - 50
        // to centre + 50, which is the whole standard width.
        float Trenner = GUI_Token.Standard_Breite / 2f * GUI_Token.GU - GUI_Token.GGO / 2f * GUI_Token.GU;
        
        // Vorheriges Level
        PR_BildButton PrevL = new PR_BildButton();
        PrevL.m_Bild = GUI_Token.Icon[10];
        PrevL.m_Groesse = new Rect(Screen.width / 2 - GUI_Token.GGO / 2f * GUI_Token.GU - Trenner, 0, Trenner / 2f, GUI_Token.GGO * GUI_Token.GU);

        // Naechstes Level
        PR_BildButton NextL = new PR_BildButton();
        NextL.m_Bild = GUI_Token.Icon[11];
        NextL.m_Groesse = new Rect(Screen.width / 2 - GUI_Token.GGO / 2f * GUI_Token.GU - Trenner / 2f, 0, Trenner / 2f, GUI_Token.GGO * GUI_Token.GU);

        // Editor anzeigen...
        PR_BildButton Edit = new PR_BildButton();
        Edit.m_Bild = GUI_Token.Icon[12];
        Edit.m_Groesse = new Rect(Screen.width / 2 - GUI_Token.GGO * GUI_Token.GU / 2, 0, GUI_Token.GGO * GUI_Token.GU, GUI_Token.GGO * GUI_Token.GU);
        Edit.m_Text = "Edit";
        PR_BildButton Verschieben = new PR_BildButton();
        Verschieben.m_Bild = GUI_Token.Icon[12];
        Verschieben.m_Groesse = new Rect(Screen.width / 2 + GUI_Token.GGO / 2f * GUI_Token.GU, 0, Trenner / 2f, GUI_Token.GGO * GUI_Token.GU);
        Verschieben.m_Text = Logic_Level.Verschieben ? "M:" + Logic_Level.Verschieben_ID : "V: ";

        PR_BildButton Menu_Botton = new PR_BildButton();
        Menu_Botton.m_Bild = GUI_Token.Icon[12];
        Menu_Botton.m_Groesse = new Rect(Screen.width / 2 + GUI_Token.GGO / 2f * GUI_Token.GU + Trenner / 2f, 0, Trenner / 2f, GUI_Token.GGO * GUI_Token.GU);
        Menu_Botton.m_Text = "Back";

        PR_BildButton Menu_Spielen = new PR_BildButton();
        Menu_Spielen.m_Bild = GUI_Token.Icon[12];
        Menu_Spielen.m_Groesse = new Rect(Screen.width / 2 - GUI_Token.GGO / 2f * GUI_Token.GU - Trenner, 0, Trenner / 2f, GUI_Token.GGO * GUI_Token.GU);
        Menu_Spielen.m_Text = "Spielen";

        // Level Feld leeren...
        PR_BildButton Feld_Leeren = new PR_BildButton();
        Feld_Leeren.m_Bild = GUI_Token.Icon[12];
        Feld_Leeren.m_Groesse = new Rect(Screen.width / 2 - GUI_Token.GGO / 2f * GUI_Token.GU - Trenner / 2f, 0, Trenner / 2f, GUI_Token.GGO * GUI_Token.GU);
        Feld_Leeren.m_Text = "Loeschen";

        // Alte originallevel laden...
        PR_BildButton Level_Reload = new PR_BildButton();
        Level_Reload.m_Bild = GUI_Token.Icon[12];
        Level_Reload.m_Groesse = new Rect(Screen.width / 2 - GUI_Token.GGO * GUI_Token.GU / 2f, 0, GUI_Token.GGO * GUI_Token.GU, GUI_Token.GGO * GUI_Token.GU);
        Level_Reload.m_Text = "Neuladen";

        // Level Speichern... // Button_Lv_Speichern
        PR_BildButton Level_Save = new PR_BildButton();
        Level_Save.m_Bild = GUI_Token.Icon[12];
        Level_Save.m_Groesse = new Rect(Screen.width / 2 + GUI_Token.GGO / 2f * GUI_Token.GU, 0, Trenner / 2f, GUI_Token.GGO * GUI_Token.GU);
        Level_Save.m_Text = "Speichern";


        if (Editor.Editieren)
        {
            if (Menu_Spielen.Paint())
            {
                // Spielen...
                Logic_Spiel.Level_Test = true;
                Editor.Editieren = false;
                Menu_GUI.zum_Menu(98);
                Menu_GUI.Letzter_Modus(false);
            }

            if (Feld_Leeren.Paint())
            {
                Logic_Spiel.Feld_Leeren();
            }

            if (Level_Reload.Paint())
            {
                Editor.Level_Laden(Logic_Spiel.Level_Wert_ID);

            }

            if (Level_Save.Paint())
            {
                // Level Encodieren = erst mal für das aktuelle Level typisch
                Logic_Level.Encodierung_Level(Logic_Spiel.Level_Wert_ID);
                // Level speichern
                Editor.Speichern();
            }

            // Edit mode reacts to Escape on key release, while browse mode reacts on the press.
            // One press therefore leaves edit mode without also firing the browse-mode Back on the
            // same frame.
            if (Menu_Botton.Paint() || Input.GetKeyUp(KeyCode.Escape))
            {
                Editor.Editieren = false;
            }
        }
        else
        {
            if (PrevL.Paint())
            {
                // Level 0 is the lower bound, and pressing Previous there does nothing.
                if (Logic_Spiel.Level_Wert_ID != 0)
                {
                    Logic_Spiel.Level_Wert_ID--;
                    Editor.Level_Laden(Logic_Spiel.Level_Wert_ID);
                }
            }

            if (NextL.Paint())
            {
                Logic_Spiel.Level_Wert_ID++;
                Editor.Level_Laden(Logic_Spiel.Level_Wert_ID);
            }

            if (Edit.Paint())
            {
                Editor.Editieren = true;
            }

            if (Verschieben.Paint())
            {
                // The first click marks the current level as the source. A click on a different
                // level moves the source there, reloads, clears the mark and saves. A click on the
                // marked level itself marks it again.
                if (Logic_Level.Verschieben && Logic_Spiel.Level_Wert_ID != Logic_Level.Verschieben_ID)
                {
                    // Level_Verschieben
                    Logic_Level.Level_Verschieben(Logic_Level.Verschieben_ID, Logic_Spiel.Level_Wert_ID);
                    Editor.Level_Laden(Logic_Spiel.Level_Wert_ID);
                    Logic_Level.Verschieben_ID = -1;
                    Logic_Level.Verschieben = false;
                    Verschieben.m_Text = "V:";
                    Editor.Speichern();
                }
                else
                {
                    Logic_Level.Verschieben_ID = Logic_Spiel.Level_Wert_ID;
                    Logic_Level.Verschieben = true;
                    Verschieben.m_Text = "M:" + Logic_Spiel.Level_Wert_ID;
                }
            }

            if (Menu_Botton.Paint() || Input.GetKeyDown(KeyCode.Escape))
            {
                // Zurück zum Menu 
                Menu_GUI.zum_Menu(1);
                Menu_GUI.Letzter_Modus(false);
                Nullstellen();
            }
        }
    }

    private void PrefSpielername()
    {
        Spielername = Menu_GUI.pr_Optionen.Name;
    }

    private void SetSpielername(string name)
    {
        Spielername = name;
        // The name is stored in the options and written through Config_Write, so it is offered
        // again in later sessions.
        Menu_GUI.pr_Optionen.Name = Spielername;
        Menu_GUI.pr_Optionen.Config_Write(3);
    }
}
