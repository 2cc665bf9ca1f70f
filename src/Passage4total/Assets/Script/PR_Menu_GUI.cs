/*
 * Runs the game's main menu with Unity's immediate-mode GUI: the title screen, mode selection with
 * save slots, the option screens, highscore lists, instructions, a banner page and modal pop-ups.
 * Menu_Screen_ID is the shared state. OnGUI picks the screen to paint from it, and button handlers
 * and the Escape handling in Update change it; while it is 99 a game runs and the menu paints only
 * pop-ups. Menu_Start runs on the first OnGUI call and builds every control. GUIGroessen places
 * them from the sizes GetAufloesungMase returns, and runs again whenever the screen size changes.
 * Option screens copy each control's value into a T-prefixed field and write it through
 * PR_Optionen.Config_Write only when it differs from the stored option.
 */
using System;
using System.Collections;
using UnityEngine;
/// <summary>
/// Must sit on the same GameObject as PR_Sprache, because Menu_Start fetches that component with
/// base.GetComponent rather than through PR_Main.
/// </summary>
public class PR_Menu_GUI : MonoBehaviour
{
    /// <summary>
    /// The component references below are all resolved in Menu_Start from named scene objects, so
    /// the public ones are overwritten there even when set in the inspector.
    /// </summary>
    private PR_GUI_Token GUI_Token;
    private PR_GameObjekt_Token GameObjekt_Token;
    private PR_Logic_Level Logic_Level;
    private PR_Logic_Spiel Logic_Spiel;
    public PR_Logic_Speichern Logic_Speichern;
    public PR_Optionen pr_Optionen;
    public PR_Sprache pr_Sprache;
    public PR_Musik pr_Musik;
    /// <summary>
    /// Which mode button on the game screen has its save-slot panel open; Game_Update clears the
    /// other two whenever one opens, so at most one is true after a click, and GUIGroessen pushes
    /// the buttons below an open one down by two rows plus a gap.
    /// </summary>
    private bool Clear_Ausgefahren;
    private bool Classic_Ausgefahren;
    private bool Continue_Ausgefahren;
    /// <summary>
    /// Screen selector read by OnGUI: 0 title, 1 Game_Update, 2 Optionen_Update, 3
    /// GrafikOptionen_Update, 4 SoundOptionen_Update, 6 AnleitungUeberUpdate, 7
    /// SteuerungOptionenUpdate, 8 PaintWerbeSchirm, 9 to 11 the three highscore screens, 12
    /// PaintAnleitung, 98 Level_Test, 99 a running game with no menu screen.
    /// </summary>
    public int Menu_Screen_ID;
    /// <summary>
    /// False until OnGUI has run Menu_Start once; nothing else resets it.
    /// </summary>
    private bool Token;
    /// <summary>
    /// Working copies of the stored options; each option screen paints its field, keeps the result
    /// here and saves only when it differs from the PR_Optionen value.
    /// </summary>
    private int TSteineSet;
    private int TAnimationen;
    private int TTransparenz;
    private int THintergrund;
    private int TMusik;
    private int TEffekte;
    private int TSprachHilfe;
    private int TSprache;
    private int TDoppelklick;
    private int TQual;
    private int TVibration;
    private int TDrehung;
    /// <summary>
    /// Floor objects whose material alpha follows the transparency option in AendereBodenTrans;
    /// either may be left unassigned, which AendereBodenTrans checks.
    /// </summary>
    public GameObject Boden1;
    public GameObject Boden2;
    /// <summary>
    /// Last screen size OnGUI laid out for; both start at 0, so the first OnGUI call after
    /// Menu_Start always runs GUIGroessen.
    /// </summary>
    private int altWidth;
    private int altHeight;
    private Performance pr_performance;
    private PR_Label VersionLabel;
    private string Version;
    private Werbung werbung;
    /// <summary>
    /// Index of the banner page shown by PaintWerbeSchirm; reset to 0 on resize or while banners
    /// are not ready.
    /// </summary>
    private int WerbeSeite;
    /// <summary>
    /// Separate size memory for PaintWerbeSchirm, used only to notice a resize and reset
    /// WerbeSeite.
    /// </summary>
    private int alteWidth;
    private int alteHeight;
    private WerbeScroll SLinks;
    private WerbeScroll SRechts;
    private Klickbereich MBut;
    private PR_Button Webbutton;
    private PR_Label WebLabel;
    /// <summary>
    /// Height of the back button on the loading and banner screens, copied from the first title
    /// button so both screens match the menu rows.
    /// </summary>
    private int BHohe;
    private GameObject Spielf;
    private GameObject nHighscoreBox;
    public Highscoreelement highscoreelement;
    /// <summary>
    /// Selects the list in PaintHighscoreListe, 0 to 17; even numbers pick a local list and odd
    /// numbers the online one for the same mode and difficulty.
    /// </summary>
    private int HighscoreNummer;
    private bool H_Clear_Ausgefahren;
    private bool H_Classic_Ausgefahren;
    private bool H_Continue_Ausgefahren;
    /// <summary>
    /// True when the highscore mode screen shows online lists; it is set only after a successful
    /// server check and hides the delete icons.
    /// </summary>
    private bool H_Inet;
    /// <summary>
    /// Open dialog for PaintPopUp, 1 to 7, or 0 for none; several screens stop painting their
    /// buttons while it is non-zero so clicks don't reach them.
    /// </summary>
    private int Pop_Up_Nr;
    private PR_Label PopULabel;
    private PR_Label PopLabel;
    private PR_Button PopButtonYes;
    private PR_Button PopButtonNo;
    private PR_Button PopButtonBack;
    /// <summary>
    /// True while the highscore coroutine REStartHigh runs; OnGUI then shows only a back button and
    /// a message instead of any screen.
    /// </summary>
    private bool Laden;
    private INetNachricht Nach;
    /// <summary>
    /// Set when the server message dialog is closed, so Update does not reopen it for the same
    /// NeueNachricht flag.
    /// </summary>
    private bool Nachgzeigt;
    private PR_ScrollLabel SL;
    /// <summary>
    /// Instruction topic 0 to 4 chosen on screen 6; ATextSetzen builds the scroll text from it.
    /// </summary>
    private int AnleitungWahl;
    private PR_FX pr_FX;
    private PR_Tutorial pr_Tutorial;
    /// <summary>
    /// Mode id in x and difficulty in y of the game last left with Escape; (-1, -1) means none and
    /// hides the resume button on the game screen.
    /// </summary>
    public Vector2 Letzer_Spiel = new Vector2(-1f, -1f);
    /// <summary>
    /// Index 0 to 2 are the Clear, Continue and Classic buttons, 3 resumes the last game and 4 goes
    /// back; index 4 is also reused as the back button on highscore screen 10.
    /// </summary>
    private PR_Button[] GameButton = new PR_Button[5];
    /// <summary>
    /// Small icon drawn at the right end of each mode button; its area is what CheckTabu tests.
    /// </summary>
    private PR_BildButton[] HButton = new PR_BildButton[3];
    /// <summary>
    /// Go and Delead form the three save-slot or highscore rows inside the panel under an open mode
    /// button; each Delead icon overlaps the right end of its Go row.
    /// </summary>
    private PR_Button[] Go = new PR_Button[3];
    private PR_BildButton[] Delead = new PR_BildButton[3];
    /// <summary>
    /// Six stacked rows shared by the title, options, instruction index and highscore menu screens;
    /// SFeld uses the same six rows on the option sub-screens.
    /// </summary>
    private PR_Button[] TitelButton = new PR_Button[6];
    private PR_SelektFeld[] SFeld = new PR_SelektFeld[6];
    /// <summary>
    /// Rectangles CheckTabu tests against the pointer; refilled on every call.
    /// </summary>
    private Rect[] TabuZone = new Rect[6];
    /// <summary>
    /// Panel under the open mode button, set by GUISpielWahlGr and used to place the slot rows.
    /// </summary>
    private Rect Fenster_Pos = new Rect(0f, 0f, 0f, 0f);
    /// <summary>
    /// Result of the last server check in IsConnectionToServerOk.
    /// </summary>
    public bool Istonline = true;
    /// <summary>
    /// Click areas over the banners on the banner page: index 0 for the centre banner, then one per
    /// side banner in drawing order.
    /// </summary>
    private Klickbereich[] SpieleLinks = new Klickbereich[20];
    public Texture2D BG;
    private GameObject dHintergrund;
    private PR_Button[] H_GameButton = new PR_Button[3];
    /// <summary>
    /// When true, Update forces dialog 7 every frame, and that dialog's only button quits the
    /// application.
    /// </summary>
    public bool keinOriginal;
    /// <summary>
    /// Runs once from the first OnGUI call. The scene must contain objects named Spielbrett,
    /// Hintergrund, _Main, WerbeBox, Musik and HighscoreBox, because every component is fetched
    /// from them by name. Options are read before the language is started and before any option
    /// value is copied, and language texts are fetched only after StartSprache.
    /// </summary>
    private void Menu_Start()
    {
        this.SL = new PR_ScrollLabel();
        this.Version = PR_Settings.Version;
        this.altWidth = 0;
        this.altHeight = 0;
        this.Spielf = GameObject.Find("Spielbrett");
        this.dHintergrund = GameObject.Find("Hintergrund");
        PR_Main pr_Main = (PR_Main)GameObject.Find("_Main").GetComponent("PR_Main");
        this.Logic_Spiel = (PR_Logic_Spiel)pr_Main.Logic_Token.GetComponent("PR_Logic_Spiel");
        this.GUI_Token = (PR_GUI_Token)pr_Main.GUI_Token.GetComponent("PR_GUI_Token");
        this.GameObjekt_Token = (PR_GameObjekt_Token)pr_Main.GameObjekt_Token.GetComponent("PR_GameObjekt_Token");
        this.Logic_Level = (PR_Logic_Level)pr_Main.Logic_Token.GetComponent("PR_Logic_Level");
        this.Logic_Speichern = (PR_Logic_Speichern)pr_Main.Logic_Token.GetComponent("PR_Logic_Speichern");
        this.pr_Optionen = (PR_Optionen)this.GUI_Token.GetComponent("PR_Optionen");
        this.pr_performance = (Performance)this.GUI_Token.GetComponent("Performance");
        this.werbung = (Werbung)GameObject.Find("WerbeBox").GetComponent("Werbung");
        // PC builds get no message component; Update and PruefeInet both check Nach for null
        // before using it.
        if (PR_Settings.PC)
        {
            this.Nach = null;
        }
        else
        {
            this.Nach = (INetNachricht)pr_Main.GetComponent("INetNachricht");
        }
        this.pr_Musik = (PR_Musik)GameObject.Find("Musik").GetComponent("PR_Musik");
        this.pr_Sprache = (PR_Sprache)base.GetComponent("PR_Sprache");
        this.pr_FX = (PR_FX)this.Logic_Spiel.GetComponent("PR_FX");
        this.pr_Tutorial = (PR_Tutorial)this.Logic_Spiel.GetComponent("PR_Tutorial");
        // Every control object is created here once and reused on each frame; the layout methods
        // only change their rectangles and texts.
        for (int i = 0; i < 5; i++)
        {
            this.GameButton[i] = new PR_Button(false);
        }
        for (int i = 0; i < 3; i++)
        {
            this.H_GameButton[i] = new PR_Button(false);
        }
        for (int i = 0; i < 6; i++)
        {
            this.TitelButton[i] = new PR_Button(false);
            this.SFeld[i] = new PR_SelektFeld();
        }
        for (int i = 0; i < 3; i++)
        {
            // Slot row buttons are built with true, unlike every other PR_Button here.
            this.Go[i] = new PR_Button(true);
            this.Delead[i] = new PR_BildButton();
            this.HButton[i] = new PR_BildButton();
            this.Delead[i].m_Bild = this.GUI_Token.Clear_Icon;
            this.Delead[i].m_Bild_h = this.GUI_Token.Clear_Icon_h;
            this.HButton[i].m_Bild = this.GUI_Token.HButton;
            this.HButton[i].m_Bild_h = this.GUI_Token.HButton_h;
        }
        // Config_ReadAll must run first so the option values copied below are the stored ones.
        this.pr_Optionen.Config_ReadAll();
        this.pr_Sprache.StartSprache();
        // Premium 1 pins the background to 1 before it is copied, loaded and used to pick the
        // music.
        if (PR_Settings.Premium == 1)
        {
            this.pr_Optionen.Hintergrund = 1;
        }
        this.THintergrund = this.pr_Optionen.Hintergrund;
        // Background textures live under Resources/Hintergrund, named by option plus one; option 0
        // loads "Hintergrund/1".
        this.BG = (Texture2D)Resources.Load("Hintergrund/" + (this.THintergrund + 1).ToString());
        this.pr_Musik.StarteSound(this.THintergrund);
        this.pr_FX.StartFX();
        this.pr_Tutorial.StartTutorial();
        this.pr_performance.MobileEinsparungen();
        // Premium 1 likewise pins the stone set to 2, so StarteSteineset loads folder "Steine/3".
        if (PR_Settings.Premium == 1)
        {
            this.pr_Optionen.Steineset = 2;
        }
        this.TSteineSet = this.pr_Optionen.Steineset;
        this.StarteSteineset(this.TSteineSet);
        this.TAnimationen = this.pr_Optionen.Animationen;
        this.TTransparenz = this.pr_Optionen.Transparenz;
        this.TMusik = this.pr_Optionen.Musik;
        this.TEffekte = this.pr_Optionen.Effekte;
        this.TSprachHilfe = this.pr_Optionen.SprachHilfe;
        this.TSprache = this.pr_Optionen.Sprache;
        this.TDoppelklick = this.pr_Optionen.Doppelklick;
        this.TQual = this.pr_Optionen.Grafikquali;
        this.TVibration = this.pr_Optionen.Vibration;
        this.TDrehung = this.pr_Optionen.Drehung;
        // Applies the stored transparency to the floor objects at start, as GrafikOptionen_Update
        // does after a change.
        this.AendereBodenTrans();
        // The version label is "ver " plus PR_Settings.Version plus suffixes from the build flags;
        // with Premium 0, no demo, no other flags and quality 0 it reads "ver " + Version +
        // "XL_0".
        this.VersionLabel = new PR_Label(false);
        this.VersionLabel.m_Farbe = 0;
        this.VersionLabel.m_Text = "ver " + this.Version;
        if (PR_Settings.Premium == 0)
        {
            if (PR_Settings.PC_Demo)
            {
                this.VersionLabel.m_Text += "DE";
            }
            else
            {
                this.VersionLabel.m_Text += "XL";
            }
        }
        else
        {
            // Premium values other than 0, 1 and 2 add no letter.
            if (PR_Settings.Premium == 1)
            {
                this.VersionLabel.m_Text += "M";
            }
            else
            {
                if (PR_Settings.Premium == 2)
                {
                    this.VersionLabel.m_Text += "S";
                }
            }
        }
        if (PR_Settings.Amazon)
        {
            this.VersionLabel.m_Text += "A";
        }
        if (PR_Settings.SlideMe)
        {
            this.VersionLabel.m_Text += "M";
        }
        if (PR_Settings.Weihnachten)
        {
            this.VersionLabel.m_Text += "W";
        }
        // Any quality above 0 adds "_2"; 0 or below adds "_0".
        if (this.pr_Optionen.Grafikquali > 0)
        {
            this.VersionLabel.m_Text += "_2";
        }
        else
        {
            this.VersionLabel.m_Text += "_0";
        }
        this.VersionLabel.m_Text += string.Empty;
        // Back button and message label shared by the loading screen in OnGUI and the banner page.
        this.Webbutton = new PR_Button(false);
        this.Webbutton.m_Text = this.pr_Sprache.Text(7);
        this.WebLabel = new PR_Label(false);
        this.WebLabel.m_Text = this.pr_Sprache.Text(16);
        this.WerbeSeite = 0;
        // Page arrows for the banner page; m_links marks the left one.
        this.SRechts = new WerbeScroll();
        this.SLinks = new WerbeScroll();
        this.SRechts.m_links = false;
        this.SLinks.m_links = true;
        this.MBut = new Klickbereich();
        for (int i = 0; i < this.SpieleLinks.Length; i++)
        {
            this.SpieleLinks[i] = new Klickbereich();
        }
        // The highscore component is taken from the HighscoreBox object; HighscoreNummer starts on
        // the first local list.
        this.HighscoreNummer = 0;
        this.nHighscoreBox = this.GetHighscoreObjekt();
        this.highscoreelement = (Highscoreelement)this.nHighscoreBox.GetComponent("Highscoreelement");
        // Dialog title (PopULabel) and body (PopLabel) use the same alignment and colour;
        // PaintPopUp gives the title a font one step larger.
        this.Pop_Up_Nr = 0;
        this.PopULabel = new PR_Label(false);
        this.PopULabel.m_Alligment = 5;
        this.PopULabel.m_Farbe = 1;
        this.PopLabel = new PR_Label(false);
        this.PopLabel.m_Alligment = 5;
        this.PopLabel.m_Farbe = 1;
        this.PopButtonYes = new PR_Button(false);
        this.PopButtonYes.m_Text = this.pr_Sprache.Text(17);
        this.PopButtonYes.m_klein = true;
        this.PopButtonNo = new PR_Button(false);
        this.PopButtonNo.m_Text = this.pr_Sprache.Text(18);
        this.PopButtonNo.m_klein = true;
        this.PopButtonBack = new PR_Button(false);
        this.PopButtonBack.m_Text = this.pr_Sprache.Text(19);
    }
    /// <summary>
    /// Unity calls this every frame. Dialog choice comes first: a new server message opens dialog 3
    /// until it is dismissed, and keinOriginal overrides any dialog with 7. Escape then acts as a
    /// back key.
    /// </summary>
    private void Update()
    {
        if (this.Nach != null && this.Nach.NeueNachricht && !this.Nachgzeigt)
        {
            this.Pop_Up_Nr = 3;
        }
        if (this.keinOriginal)
        {
            this.Pop_Up_Nr = 7;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // While any dialog is open Escape does nothing, so dialogs can only be left through
            // their buttons.
            if (this.Pop_Up_Nr > 0)
            {
                return;
            }
            // Escape is also ignored in game phases 8 and 9, when the phase is 0 and the screen is
            // above 11 (screen 12, 98 or a freshly started game on 99), and in an editor game.
            if (this.Logic_Spiel.Spielphase == 8 || this.Logic_Spiel.Spielphase == 9 || (this.Logic_Spiel.Spielphase == 0 && this.Menu_Screen_ID > 11) || (this.Menu_Screen_ID == 99 && this.Logic_Spiel.Modus == "Editor"))
            {
                return;
            }
            // Escape in a running game returns to the game screen: zum_Menu hides the mode object,
            // the two flags on Logic_Spiel are cleared, and Letzter_Modus records mode and
            // difficulty so the resume button appears.
            if (this.Menu_Screen_ID == 99)
            {
                this.zum_Menu(1);
                this.Logic_Spiel.Warnung_gesp = false;
                this.Logic_Spiel.ZeitwurdeGaladen = false;
                this.Letzter_Modus(true);
            }
            else
            {
                // Back navigation: Escape on the title opens the quit dialog 2; first-level
                // screens go to the title; screens 3, 4 and 7 return to the options screen 2; 10
                // returns to 9 and 11 to 10.
                switch (this.Menu_Screen_ID)
                {
                    case 0:
                        this.Pop_Up_Nr = 2;
                        break;
                    case 1:
                    case 2:
                    case 5:
                    case 6:
                    case 8:
                    case 9:
                        this.Menu_Screen_ID = 0;
                        break;
                    case 3:
                    case 4:
                    case 7:
                        this.Menu_Screen_ID = 2;
                        break;
                    case 10:
                        this.Menu_Screen_ID = 9;
                        break;
                    case 11:
                        this.Menu_Screen_ID = 10;
                        break;
                    case 98:
                        this.Menu_Screen_ID = 0;
                        break;
                    default:
                        this.Menu_Screen_ID = 0;
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Returns a font size step from the shorter side of the screen: the height in landscape, the
    /// width otherwise. Landscape gives 2 up to 320, 3 up to 640 and 4 above; portrait gives 2 up
    /// to 320, 3 up to 480 and 4 above. For example, 1280x720 gives 4, 800x480 gives 3, and
    /// 600x1024 gives 4 while a 600 high landscape screen gives 3.
    /// </summary>
    public int GetFontgroesse()
    {
        int width = Screen.width;
        int height = Screen.height;
        int result = 0;
        // Every branch below assigns result, so the initial 0 is never returned.
        if (width > height)
        {
            if (height <= 320)
            {
                result = 2;
            }
            else
            {
                if (height <= 480)
                {
                    result = 3;
                }
                else
                {
                    if (height <= 600)
                    {
                        result = 3;
                    }
                    else
                    {
                        if (height <= 640)
                        {
                            result = 3;
                        }
                        else
                        {
                            if (height <= 720)
                            {
                                result = 4;
                            }
                            else
                            {
                                if (height <= 768)
                                {
                                    result = 4;
                                }
                                else
                                {
                                    if (height <= 825)
                                    {
                                        result = 4;
                                    }
                                    else
                                    {
                                        if (height <= 960)
                                        {
                                            result = 4;
                                        }
                                        else
                                        {
                                            result = 4;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            if (width <= 320)
            {
                result = 2;
            }
            else
            {
                if (width <= 480)
                {
                    result = 3;
                }
                else
                {
                    if (width <= 600)
                    {
                        result = 4;
                    }
                    else
                    {
                        if (width <= 720)
                        {
                            result = 4;
                        }
                        else
                        {
                            if (width <= 800)
                            {
                                result = 4;
                            }
                            else
                            {
                                if (width <= 854)
                                {
                                    result = 4;
                                }
                                else
                                {
                                    if (width <= 1024)
                                    {
                                        result = 4;
                                    }
                                    else
                                    {
                                        if (width > 1024)
                                        {
                                            result = 4;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Returns button width, row height and row gap through the refs, and as a side effect sets the
    /// version label's font step. Every path replaces the starting Breite and Hoehe with a table
    /// value. HoeheAbstand keeps the value derived from the starting formula unless the height is
    /// at most 320, where it becomes 1. For 1280x720 the formula gives Hoehe 103 and a gap of 5,
    /// then the tables give Breite 440 and Hoehe 90, so the result is (440, 90, 5).
    /// </summary>
    public void GetAufloesungMase(ref int Breite, ref int Hoehe, ref int HoeheAbstand)
    {
        int width = Screen.width;
        int height = Screen.height;
        Breite = 200;
        // Only the gap survives from this formula; for a 720x1280 portrait screen it is
        // (1280-100)/6 = 196, and 196/20 = 9 in integer division.
        Hoehe = (height - 100) / 6;
        HoeheAbstand = Hoehe / 20;
        // VersionLabel must already exist, so this method may only run after Menu_Start.
        if (width > 1024 || height > 1024)
        {
            this.VersionLabel.m_Fontgr = 3;
        }
        else
        {
            if (width > 480 || height > 480)
            {
                this.VersionLabel.m_Fontgr = 2;
            }
            else
            {
                this.VersionLabel.m_Fontgr = 1;
            }
        }
        // Landscape widths: 200 up to 320, 250 up to 480, 350 up to 800, 370 up to 854, 390 up to
        // 1024, and 440 beyond.
        if (width > height)
        {
            if (width <= 320)
            {
                Breite = 200;
            }
            else
            {
                if (width <= 480)
                {
                    Breite = 250;
                }
                else
                {
                    if (width <= 800)
                    {
                        Breite = 350;
                    }
                    else
                    {
                        if (width <= 854)
                        {
                            Breite = 370;
                        }
                        else
                        {
                            if (width <= 1024)
                            {
                                Breite = 390;
                            }
                            else
                            {
                                if (width > 1024)
                                {
                                    Breite = 440;
                                }
                            }
                        }
                    }
                }
            }
            // Landscape row heights step with the screen height, from 46 at 320 or less up to 120
            // above 960.
            if (height <= 320)
            {
                Hoehe = 46;
                HoeheAbstand = 1;
            }
            else
            {
                if (height <= 480)
                {
                    Hoehe = 65;
                }
                else
                {
                    if (height <= 600)
                    {
                        Hoehe = 75;
                    }
                    else
                    {
                        if (height <= 640)
                        {
                            Hoehe = 80;
                        }
                        else
                        {
                            if (height <= 720)
                            {
                                Hoehe = 90;
                            }
                            else
                            {
                                if (height <= 768)
                                {
                                    Hoehe = 95;
                                }
                                else
                                {
                                    if (height <= 825)
                                    {
                                        Hoehe = 100;
                                    }
                                    else
                                    {
                                        if (height <= 960)
                                        {
                                            Hoehe = 110;
                                        }
                                        else
                                        {
                                            Hoehe = 120;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Portrait screens use wider buttons for the same width class: 250, 350, 510, 530, 560
            // or 620.
            if (width <= 320)
            {
                Breite = 250;
            }
            else
            {
                if (width <= 480)
                {
                    Breite = 350;
                }
                else
                {
                    if (width <= 800)
                    {
                        Breite = 510;
                    }
                    else
                    {
                        if (width <= 854)
                        {
                            Breite = 530;
                        }
                        else
                        {
                            if (width <= 1024)
                            {
                                Breite = 560;
                            }
                            else
                            {
                                if (width > 1024)
                                {
                                    Breite = 620;
                                }
                            }
                        }
                    }
                }
            }
            // Portrait row heights run from 46 up to 165 above 1280; 720x1280, for example, gives
            // 160.
            if (height <= 320)
            {
                Hoehe = 46;
                HoeheAbstand = 1;
            }
            else
            {
                if (height <= 480)
                {
                    Hoehe = 65;
                }
                else
                {
                    if (height <= 800)
                    {
                        Hoehe = 100;
                    }
                    else
                    {
                        if (height <= 854)
                        {
                            Hoehe = 105;
                        }
                        else
                        {
                            if (height <= 960)
                            {
                                Hoehe = 120;
                            }
                            else
                            {
                                if (height <= 1024)
                                {
                                    Hoehe = 126;
                                }
                                else
                                {
                                    if (height <= 1136)
                                    {
                                        Hoehe = 140;
                                    }
                                    else
                                    {
                                        if (height <= 1200)
                                        {
                                            Hoehe = 150;
                                        }
                                        else
                                        {
                                            if (height <= 1280)
                                            {
                                                Hoehe = 160;
                                            }
                                            else
                                            {
                                                Hoehe = 165;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Places every menu control for the current screen size and panel state. OnGUI calls it on
    /// resize, and the mode-selection screens call it each frame while a panel is open. Mode
    /// buttons are stacked from the top in the order Clear, Continue, Classic, and an open panel
    /// inserts 2*hoehe+abstand below its button.
    /// </summary>
    private void GUIGroessen()
    {
        float y = 0f;
        int breite = 0;
        int hoehe = 0;
        int abstand = 0;
        this.GetAufloesungMase(ref breite, ref hoehe, ref abstand);
        // The version label sits in the bottom-right corner, 30 high; with breite 440 it is 176
        // wide from x = width-176, and its own width is 176-17.6 = 158.4 to leave a right margin.
        float labelBreite = breite / 2.5f;
        this.VersionLabel.m_Groesse = new Rect(Screen.width - labelBreite, Screen.height - 30, labelBreite - labelBreite / 10f, 30f);
        this.VersionLabel.m_Alligment = 3;
        y = abstand;
        this.GameButton[0].m_Groesse = new Rect(Screen.width / 2 - breite / 2, y, breite, hoehe);
        // With hoehe 90 and abstand 5 and no panel open, the buttons land at y 5, 100 and 195 and
        // the bottom row at 290; with Clear open, Continue moves to 285, Classic to 380 and the
        // bottom row to 475.
        y += hoehe + abstand;
        if (this.Clear_Ausgefahren)
        {
            y += hoehe * 2 + abstand;
        }
        this.GameButton[1].m_Groesse = new Rect(Screen.width / 2 - breite / 2, y, breite, hoehe);
        // The Continue gap is added after button 1 is placed, so an open Continue panel only moves
        // Classic and the rows below it.
        if (this.Continue_Ausgefahren)
        {
            y += hoehe * 2 + abstand;
        }
        y += hoehe + abstand;
        this.GameButton[2].m_Groesse = new Rect(Screen.width / 2 - breite / 2, y, breite, hoehe);
        if (this.Classic_Ausgefahren)
        {
            y += hoehe * 2 + abstand;
        }
        // Each H icon is a square inset by a quarter of the button height at the button's right
        // end; a 90 high button gives a 45 square at x = xMax-90, y+22.5.
        float knopfHoehe = this.GameButton[0].m_Groesse.height;
        float rand = this.GameButton[0].m_Groesse.height / 4f;
        this.HButton[0].m_Groesse = new Rect(this.GameButton[0].m_Groesse.xMax - knopfHoehe, this.GameButton[0].m_Groesse.yMin + rand, knopfHoehe - rand * 2f, knopfHoehe - rand * 2f);
        this.HButton[1].m_Groesse = new Rect(this.GameButton[1].m_Groesse.xMax - knopfHoehe, this.GameButton[1].m_Groesse.yMin + rand, knopfHoehe - rand * 2f, knopfHoehe - rand * 2f);
        this.HButton[2].m_Groesse = new Rect(this.GameButton[2].m_Groesse.xMax - knopfHoehe, this.GameButton[2].m_Groesse.yMin + rand, knopfHoehe - rand * 2f, knopfHoehe - rand * 2f);
        y += hoehe + abstand;
        // With a remembered game, the bottom row is split into a resume half and a back half with
        // small text; otherwise the back button takes the whole width.
        if (this.Letzer_Spiel != new Vector2(-1f, -1f))
        {
            this.GameButton[3].m_klein = true;
            this.GameButton[3].m_Groesse = new Rect(Screen.width / 2 - breite / 2, y, breite / 2, hoehe);
            this.GameButton[4].m_klein = true;
            this.GameButton[4].m_Groesse = new Rect(Screen.width / 2, y, breite / 2, hoehe);
        }
        else
        {
            this.GameButton[4].m_klein = false;
            this.GameButton[4].m_Groesse = new Rect(Screen.width / 2 - breite / 2, y, breite, hoehe);
        }
        // Title buttons and selection fields share six fixed rows from the top, each hoehe+abstand
        // below the last, independent of the mode panels.
        y = abstand;
        for (int i = 0; i < this.TitelButton.Length; i++)
        {
            this.TitelButton[i].m_klein = false;
            this.TitelButton[i].m_Groesse = new Rect(Screen.width / 2 - breite / 2, y, breite, hoehe);
            this.SFeld[i].m_Groesse = new Rect(Screen.width / 2 - breite / 2, y, breite, hoehe);
            y += hoehe + abstand;
        }
        // On the highscore screens (9 and above) the H_ buttons are stacked the same way, and
        // GameButton[4] is moved under them, overriding its game-screen position.
        if (this.Menu_Screen_ID >= 9)
        {
            y = abstand;
            this.H_GameButton[0].m_Groesse = new Rect(Screen.width / 2 - breite / 2, y, breite, hoehe);
            y += hoehe + abstand;
            if (this.H_Clear_Ausgefahren)
            {
                y += hoehe * 2 + abstand;
            }
            this.H_GameButton[1].m_Groesse = new Rect(Screen.width / 2 - breite / 2, y, breite, hoehe);
            if (this.H_Continue_Ausgefahren)
            {
                y += hoehe * 2 + abstand;
            }
            y += hoehe + abstand;
            this.H_GameButton[2].m_Groesse = new Rect(Screen.width / 2 - breite / 2, y, breite, hoehe);
            if (this.H_Classic_Ausgefahren)
            {
                y += hoehe * 2 + abstand;
            }
            y += hoehe + abstand;
            this.GameButton[4].m_klein = false;
            this.GameButton[4].m_Groesse = new Rect(Screen.width / 2 - breite / 2, y, breite, hoehe);
        }
    }
    /// <summary>
    /// Sets Fenster_Pos to the panel just below the open mode button and splits it into three slot
    /// rows. The y offsets match GUIGroessen's stacking: Clear (0) sits one row down, Continue (3)
    /// two and Classic (2) three, each step hoehe+abstand. Any other id leaves the previous panel
    /// position.
    /// </summary>
    private void GUISpielWahlGr(int Modus_ID)
    {
        int breite = 0;
        int hoehe = 0;
        int abstand = 0;
        this.GetAufloesungMase(ref breite, ref hoehe, ref abstand);
        if (breite < 200)
        {
            breite = 200;
        }
        switch (Modus_ID)
        {
            case 0:
                this.Fenster_Pos = new Rect(Screen.width / 2 - breite / 2, hoehe + abstand, breite, hoehe * 2);
                break;
            case 2:
                this.Fenster_Pos = new Rect(Screen.width / 2 - breite / 2, hoehe * 3 + abstand * 3, breite, hoehe * 2);
                break;
            case 3:
                this.Fenster_Pos = new Rect(Screen.width / 2 - breite / 2, hoehe * 2 + abstand * 2, breite, hoehe * 2);
                break;
        }
        for (int i = 0; i < 3; i++)
        {
            // Rows are inset by breite/20 on each side and are panel/3.2 high with a 3% gap; a 180
            // high panel gives rows of 56.25 at offsets 0, 61.65 and 123.3, the last ending at
            // 179.55.
            Rect m_Groesse = new Rect(this.Fenster_Pos.x + breite / 20, this.Fenster_Pos.y + i * this.Fenster_Pos.height / 3.2f + i * (this.Fenster_Pos.height * 0.03f), breite - breite / 10, this.Fenster_Pos.height / 3.2f);
            this.Go[i].m_klein = true;
            this.Go[i].m_Groesse = m_Groesse;
            this.Go[i].m_Alligment = 2;
            // The delete icon is a square the height of the row, flush with the row's right end.
            this.Delead[i].m_Groesse = new Rect(m_Groesse.x + (m_Groesse.width - m_Groesse.height), m_Groesse.y, m_Groesse.height, m_Groesse.height);
        }
    }
    /// <summary>
    /// Unity may call this several times per frame, once per GUI event. The first call builds
    /// everything through Menu_Start. A call that sees a new screen size only redoes the layout and
    /// the instruction size and paints nothing that time.
    /// </summary>
    private void OnGUI()
    {
        if (!this.Token)
        {
            this.Menu_Start();
            this.Token = true;
        }
        if (Screen.width != this.altWidth || Screen.height != this.altHeight)
        {
            this.altWidth = Screen.width;
            this.altHeight = Screen.height;
            this.GUIGroessen();
            this.AnleitungGr();
        }
        else
        {
            // The menu background is painted behind every screen except during a game (99), where
            // the game scene shows instead.
            if (this.Menu_Screen_ID != 99)
            {
                GUI.DrawTexture(new Rect(
                    0f,
                    0f,
                    Screen.width,
                    Screen.height), this.BG, ScaleMode.ScaleAndCrop);
            }
            // While highscores are loading only the back button and a message are shown. Back
            // jumps to the title, but Laden stays true until the coroutine in
            // IsConnectionToServerOk finishes, so this loading view stays up until then.
            if (this.Laden)
            {
                this.BHohe = (int)this.TitelButton[0].m_Groesse.height;
                this.Webbutton.m_Groesse = new Rect(this.TitelButton[0].m_Groesse.left, 5f, this.TitelButton[0].m_Groesse.width, this.BHohe);
                this.Webbutton.m_Text = this.pr_Sprache.Text(7);
                this.WebLabel.m_Fontgr = this.Webbutton.m_Fontgr;
                this.WebLabel.m_Groesse = this.Webbutton.m_Groesse;
                // The message label starts half a button height below the back button and is 1.5
                // button heights tall.
                this.WebLabel.m_Groesse.yMin = this.Webbutton.m_Groesse.yMax + this.Webbutton.m_Groesse.height / 2f;
                this.WebLabel.m_Groesse.yMax = this.WebLabel.m_Groesse.yMin + this.Webbutton.m_Groesse.height * 1.5f;
                if (this.Webbutton.Paint())
                {
                    this.Menu_Screen_ID = 0;
                }
                else
                {
                    GUI.DrawTexture(this.WebLabel.m_Groesse, this.GUI_Token.blank);
                    this.WebLabel.m_Text = this.pr_Sprache.Text(15);
                    this.WebLabel.Paint();
                }
            }
            else
            {
                switch (this.Menu_Screen_ID)
                {
                    case 0:
                        this.Titel_Update();
                        // The version label gets a blank backing 20 pixels wider than itself,
                        // painted on the title screen only.
                        GUI.DrawTexture(new Rect(this.VersionLabel.m_Groesse.xMin, this.VersionLabel.m_Groesse.yMin, this.VersionLabel.m_Groesse.width + 20f, this.VersionLabel.m_Groesse.height), this.GUI_Token.blank);
                        this.VersionLabel.Paint();
                        break;
                    case 1:
                        this.Game_Update();
                        break;
                    case 2:
                        this.Optionen_Update();
                        break;
                    case 3:
                        this.GrafikOptionen_Update();
                        break;
                    case 4:
                        this.SoundOptionen_Update();
                        break;
                    case 6:
                        this.AnleitungUeberUpdate();
                        break;
                    case 7:
                        this.SteuerungOptionenUpdate();
                        break;
                    case 8:
                        this.PaintWerbeSchirm();
                        break;
                    case 9:
                        this.PaintHighscoreMenue();
                        break;
                    case 10:
                        this.PaintHighscoreMenue1();
                        break;
                    case 11:
                        this.PaintHighscoreListe();
                        break;
                    case 12:
                        this.PaintAnleitung();
                        break;
                    case 98:
                        this.Level_Test();
                        break;
                }
                // Dialogs are painted after the screen so they lie on top of it.
                if (this.Pop_Up_Nr > 0)
                {
                    this.PaintPopUp(this.Pop_Up_Nr);
                }
            }
        }
    }
    /// <summary>
    /// Starts a game in mode Modus_ID (0 Clear, 1 Editor, 2 Classic, 3 Continue) with Stufe as
    /// difficulty and save slot. It loads the slot list for that mode, then either restores the
    /// slot's saved game (phase 1) or resets to a fresh game (phase 0). Level tests always start
    /// fresh. Stufe indexes Speicherstand_Aufbau and Modus_ID indexes Spiel_Modus, so both must be
    /// within those arrays.
    /// </summary>
    private void Modus_Laden(int Modus_ID, int Stufe)
    {
        string modus = string.Empty;
        switch (Modus_ID)
        {
            case 0:
                modus = "Clear";
                if (!this.Logic_Spiel.Level_Test)
                {
                    this.Logic_Spiel.Level_Wert_ID = 0;
                }
                break;
            case 1:
                modus = "Editor";
                break;
            case 2:
                modus = "Classic";
                break;
            case 3:
                modus = "Continue";
                break;
        }
        // Speicherstaende_Laden must run before Speicherstand_Aufbau is read, since it fills the
        // slot data for the chosen mode.
        this.Logic_Spiel.ZeitwurdeGaladen = false;
        this.Logic_Speichern.Speicherstaende_Laden(modus);
        this.Logic_Spiel.Modus = modus;
        this.Logic_Spiel.Modus_ID = Modus_ID;
        this.Logic_Spiel.Schwierigkeitsstufe = Stufe;
        // A non-empty slot string counts as a saved game; Zuruecksetzen runs before
        // Spielstand_Laden so the restored state is applied to a cleared game.
        if (this.Logic_Speichern.Speicherstand_Aufbau[Stufe] != string.Empty && !this.Logic_Spiel.Level_Test)
        {
            this.Logic_Spiel.Zuruecksetzen();
            this.Logic_Speichern.Spielstand_Laden(modus, this.Logic_Speichern.Speicherstand_Aufbau[Stufe]);
            this.Logic_Spiel.Spielphase = 1;
        }
        else
        {
            this.Logic_Spiel.Zuruecksetzen();
            this.Logic_Spiel.Spielphase = 0;
        }
        this.Logic_Spiel.InGame = true;
        // Showing the mode's object and switching to 99 hands control to the game; zum_Menu
        // reverses both.
        this.GameObjekt_Token.Spiel_Modus[Modus_ID].SetActive(true);
        this.Menu_Screen_ID = 99;
    }
    /// <summary>
    /// Paints the title screen buttons and routes their clicks. Nothing is painted while a dialog
    /// is open, so presses meant for the dialog cannot fall through. Level_Wert_ID is reset to 0 on
    /// every call.
    /// </summary>
    private void Titel_Update()
    {
        if (this.Pop_Up_Nr > 0)
        {
            return;
        }
        this.TitelButton[0].m_Text = this.pr_Sprache.Text(20);
        this.TitelButton[1].m_Text = this.pr_Sprache.Text(21);
        this.TitelButton[2].m_Text = this.pr_Sprache.Text(22);
        this.TitelButton[3].m_Text = this.pr_Sprache.Text(23);
        if (!PR_Settings.PC)
        {
            this.TitelButton[4].m_Text = this.pr_Sprache.Text(24);
        }
        else
        {
            // PC demo builds get a fixed label on button 4; a full PC build leaves it unset and
            // skips it in the loop below.
            if (PR_Settings.PC_Demo)
            {
                this.TitelButton[4].m_Text = "Passage 4 XL";
            }
        }
        this.TitelButton[5].m_Text = this.pr_Sprache.Text(25);
        this.Logic_Spiel.Level_Wert_ID = 0;
        for (int i = 0; i < this.TitelButton.Length; i++)
        {
            // On a full PC build index 4 is skipped by jumping to 5, so that pass paints button 5
            // and the loop then ends.
            if (PR_Settings.PC && i == 4)
            {
                if (!PR_Settings.PC_Demo)
                {
                    i = 5;
                }
            }
            if (this.TitelButton[i].Paint())
            {
                switch (i)
                {
                    case 0:
                        this.Menu_Screen_ID = 1;
                        break;
                    case 1:
                        this.Menu_Screen_ID = 2;
                        break;
                    case 2:
                        this.Menu_Screen_ID = 6;
                        break;
                    case 3:
                        this.Menu_Screen_ID = 9;
                        break;
                    case 4:
                        // Button 4 opens the banner page: if banners are not loaded yet,
                        // PruefeInet(1) checks the server first and opens screen 8 only on
                        // success; otherwise loading restarts and the page opens at once.
                        if ((PR_Settings.PC_Demo || !PR_Settings.PC) && this.Pop_Up_Nr == 0)
                        {
                            if (!this.werbung.fertig)
                            {
                                this.PruefeInet(1);
                            }
                            else
                            {
                                base.StartCoroutine(this.werbung.StartWerbung());
                                this.Menu_Screen_ID = 8;
                            }
                        }
                        break;
                    case 5:
                        this.Pop_Up_Nr = 2;
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Paints dialog welches over the whole screen and handles its buttons. Sizes come from
    /// GetAufloesungMase with the row height multiplied to a box height. On 1280x720, hoehe 90
    /// becomes 360 and breite is 440, so the labels are 440-88 = 352 wide and the box is 414 high
    /// starting at y = 360-189.5.
    /// </summary>
    private void PaintPopUp(int welches)
    {
        int breite = 0;
        int hoehe = 0;
        int abstand = 0;
        this.GetAufloesungMase(ref breite, ref hoehe, ref abstand);
        // Landscape screens up to 1280 wide get a four-row box; all others get three rows.
        if (Screen.width > Screen.height && Screen.width <= 1280)
        {
            hoehe *= 4;
        }
        else
        {
            hoehe *= 3;
        }
        int fontgroesse = this.GetFontgroesse();
        this.PopLabel.m_Fontgr = fontgroesse;
        this.PopButtonYes.m_Fontgr = fontgroesse;
        this.PopButtonNo.m_Fontgr = fontgroesse;
        this.PopButtonBack.m_Fontgr = fontgroesse;
        this.PopULabel.m_Fontgr = fontgroesse + 1;
        int rand = (int)(breite / 5f);
        this.PopLabel.m_Groesse = new Rect(Screen.width / 2 - breite / 2 + rand / 2, Screen.height / 2 - hoehe / 2 + hoehe / 10, breite - rand, hoehe * 1.3f);
        this.PopULabel.m_Groesse = new Rect(Screen.width / 2 - breite / 2 + rand / 2, Screen.height / 2 - hoehe / 2 + hoehe / 18, breite - rand, hoehe * 1.3f);
        // The body label is shifted hoehe/14 below the title label, so the title's first line
        // stays visible above the body.
        this.PopLabel.m_Groesse.yMin = this.PopULabel.m_Groesse.yMin + hoehe / 14;
        this.PopLabel.m_Groesse.yMax = this.PopULabel.m_Groesse.yMax + hoehe / 14;
        // The gap scales with GUI_Token.GU. Yes spans from left edge+gap to centre-gap/2, and No
        // from centre+gap/2 to right edge-gap, so both are equal and a full gap apart.
        float luecke = 25f * this.GUI_Token.GU;
        float knopfBreite = (breite - 3f * luecke) / 2f;
        this.PopButtonYes.m_Groesse = new Rect(Screen.width / 2 - breite / 2 + luecke, Screen.height / 2 + hoehe / 3.5f, knopfBreite, hoehe / 4f);
        this.PopButtonNo.m_Groesse = new Rect(Screen.width / 2 + luecke / 2f, Screen.height / 2 + hoehe / 3.5f, knopfBreite, hoehe / 4f);
        // The single back button is centred: breite/1.5 wide starting breite/3 left of centre.
        this.PopButtonBack.m_Groesse = new Rect(Screen.width / 2 - breite / 3, Screen.height / 2 + hoehe / 3.5f, breite / 1.5f, hoehe / 4f);
        this.PopButtonBack.m_Repeat = false;
        // A full-screen blank texture goes down first so the screen behind the dialog is covered
        // before the box is drawn.
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.GUI_Token.blank);
        GUI.DrawTexture(new Rect(Screen.width / 2 - breite / 2, Screen.height / 2 - hoehe / 1.9f, breite, hoehe * 1.15f), this.GUI_Token.Screen_BG);
        // Yes/No texts are reset on every call because dialogs 4 to 6 overwrite them with other
        // texts.
        this.PopButtonYes.m_Text = this.pr_Sprache.Text(17);
        this.PopButtonNo.m_Text = this.pr_Sprache.Text(18);
        switch (welches)
        {
            case 1:
                this.PopLabel.m_Text = this.pr_Sprache.Text(26);
                this.PopULabel.m_Text = this.pr_Sprache.Text(27);
                this.PopULabel.Paint();
                this.PopLabel.Paint();
                if (this.PopButtonBack.Paint())
                {
                    this.Pop_Up_Nr = 0;
                }
                break;
            case 2:
                this.PopLabel.m_Text = this.pr_Sprache.Text(28);
                this.PopULabel.m_Text = this.pr_Sprache.Text(29);
                this.PopULabel.Paint();
                this.PopLabel.Paint();
                // Dialog 2 is the quit question; Yes ends the application and No only closes the
                // dialog.
                if (this.PopButtonYes.Paint())
                {
                    Application.Quit();
                }
                else if (this.PopButtonNo.Paint())
                {
                    this.Pop_Up_Nr = 0;
                }
                break;
            case 3:
                // Dialog 3 shows the server message; Update only selects it when Nach is set, so
                // Nach is non-null here.
                this.PopLabel.m_Text = "\n" + this.Nach.NachrichtText;
                this.PopULabel.m_Text = this.Nach.NachrichtU;
                this.PopULabel.Paint();
                this.PopLabel.Paint();
                if (this.PopButtonBack.Paint())
                {
                    this.Pop_Up_Nr = 0;
                    this.Nachgzeigt = true;
                }
                break;
            // Dialogs 4 to 6 are raised by the three mode buttons in Game_Update when the press
            // falls on an H icon; Yes opens the instruction index (6) and No just closes.
            case 4:
                this.PopULabel.m_Text = this.pr_Sprache.Text(34);
                this.PopLabel.m_Text = this.pr_Sprache.Text(93);
                this.PopULabel.Paint();
                this.PopLabel.Paint();
                this.PopButtonYes.m_Text = this.pr_Sprache.Text(22);
                this.PopButtonNo.m_Text = this.pr_Sprache.Text(30);
                if (this.PopButtonYes.Paint())
                {
                    this.Pop_Up_Nr = 0;
                    this.Menu_Screen_ID = 6;
                }
                if (this.PopButtonNo.Paint())
                {
                    this.Pop_Up_Nr = 0;
                }
                break;
            case 5:
                this.PopULabel.m_Text = this.pr_Sprache.Text(35);
                this.PopLabel.m_Text = this.pr_Sprache.Text(94);
                this.PopULabel.Paint();
                this.PopLabel.Paint();
                this.PopButtonYes.m_Text = this.pr_Sprache.Text(22);
                this.PopButtonNo.m_Text = this.pr_Sprache.Text(30);
                if (this.PopButtonYes.Paint())
                {
                    this.Pop_Up_Nr = 0;
                    this.Menu_Screen_ID = 6;
                }
                if (this.PopButtonNo.Paint())
                {
                    this.Pop_Up_Nr = 0;
                }
                break;
            case 6:
                this.PopULabel.m_Text = this.pr_Sprache.Text(36);
                this.PopLabel.m_Text = this.pr_Sprache.Text(95);
                this.PopULabel.Paint();
                this.PopLabel.Paint();
                this.PopButtonYes.m_Text = this.pr_Sprache.Text(22);
                this.PopButtonNo.m_Text = this.pr_Sprache.Text(30);
                if (this.PopButtonYes.Paint())
                {
                    this.Pop_Up_Nr = 0;
                    this.Menu_Screen_ID = 6;
                }
                if (this.PopButtonNo.Paint())
                {
                    this.Pop_Up_Nr = 0;
                }
                break;
            // Dialog 7 has only one button and it quits; Update keeps reselecting 7 while
            // keinOriginal is true.
            case 7:
                this.PopULabel.m_Text = this.pr_Sprache.Text(133);
                this.PopLabel.m_Text = this.pr_Sprache.Text(134);
                this.PopULabel.Paint();
                this.PopLabel.Paint();
                if (this.PopButtonBack.Paint())
                {
                    Application.Quit();
                }
                break;
        }
    }
    /// <summary>
    /// Instruction index: buttons 0 to 4 choose a topic, reset the scroll to the top, resize
    /// through AnleitungGr (which schedules the text) and open screen 12; button 5 returns to the
    /// title.
    /// </summary>
    private void AnleitungUeberUpdate()
    {
        this.TitelButton[0].m_Text = this.pr_Sprache.Text(37);
        this.TitelButton[1].m_Text = this.pr_Sprache.Text(38);
        this.TitelButton[2].m_Text = this.pr_Sprache.Text(39);
        this.TitelButton[3].m_Text = this.pr_Sprache.Text(40);
        this.TitelButton[4].m_Text = this.pr_Sprache.Text(41);
        this.TitelButton[5].m_Text = this.pr_Sprache.Text(7);
        this.Logic_Spiel.Level_Wert_ID = 0;
        for (int i = 0; i < 6; i++)
        {
            if (this.TitelButton[i].Paint())
            {
                switch (i)
                {
                    case 0:
                        this.AnleitungWahl = 0;
                        break;
                    case 1:
                        this.AnleitungWahl = 1;
                        break;
                    case 2:
                        this.AnleitungWahl = 2;
                        break;
                    case 3:
                        this.AnleitungWahl = 3;
                        break;
                    case 4:
                        this.AnleitungWahl = 4;
                        break;
                    case 5:
                        this.Menu_Screen_ID = 0;
                        break;
                }
                // Only the five topic buttons open screen 12; index 5 has already switched to the
                // title.
                if (i < 5)
                {
                    this.AnleitungGr();
                    this.SL.scrollPosition = new Vector2(0f, 0f);
                    this.Menu_Screen_ID = 12;
                }
            }
        }
    }
    /// <summary>
    /// Highscore mode screen, laid out like Game_Update but with the H_ buttons. An open mode shows
    /// its three difficulty rows through H_Auswahl_Fenster, and the back button returns to 9.
    /// </summary>
    private void PaintHighscoreMenue1()
    {
        this.H_GameButton[0].m_Text = "Clear " + this.pr_Sprache.Text(42);
        this.H_GameButton[1].m_Text = "Continue " + this.pr_Sprache.Text(42);
        this.H_GameButton[2].m_Text = "Classic " + this.pr_Sprache.Text(42);
        this.GameButton[4].m_Text = this.pr_Sprache.Text(7);
        if (this.GameButton[4].Paint())
        {
            this.Menu_Screen_ID = 9;
        }
        if (this.H_Clear_Ausgefahren)
        {
            // The panel is painted and the layout redone each frame while open, because
            // GUIGroessen places the H_ buttons around the open panel.
            this.H_Auswahl_Fenster(0);
            this.GUIGroessen();
            this.H_GameButton[0].m_selektiert = true;
        }
        else
        {
            this.H_GameButton[0].m_selektiert = false;
        }
        if (this.H_Classic_Ausgefahren)
        {
            this.H_Auswahl_Fenster(2);
            this.GUIGroessen();
            this.H_GameButton[2].m_selektiert = true;
        }
        else
        {
            this.H_GameButton[2].m_selektiert = false;
        }
        if (this.H_Continue_Ausgefahren)
        {
            // Button 1 is Continue and uses mode id 3 for its panel, matching the slot order in
            // H_Auswahl_Fenster and GUISpielWahlGr.
            this.H_Auswahl_Fenster(3);
            this.GUIGroessen();
            this.H_GameButton[1].m_selektiert = true;
        }
        else
        {
            this.H_GameButton[1].m_selektiert = false;
        }
        for (int i = 0; i < 3; i++)
        {
            if (this.H_GameButton[i].Paint())
            {
                switch (i)
                {
                    case 0:
                        // Each toggle redoes the layout, and opening one panel closes the other
                        // two, so only one list of rows is shown.
                        this.H_Clear_Ausgefahren = !this.H_Clear_Ausgefahren;
                        this.GUIGroessen();
                        if (this.H_Clear_Ausgefahren)
                        {
                            this.H_Classic_Ausgefahren = false;
                            this.H_Continue_Ausgefahren = false;
                        }
                        break;
                    case 1:
                        this.H_Continue_Ausgefahren = !this.H_Continue_Ausgefahren;
                        this.GUIGroessen();
                        if (this.H_Continue_Ausgefahren)
                        {
                            this.H_Clear_Ausgefahren = false;
                            this.H_Classic_Ausgefahren = false;
                        }
                        break;
                    case 2:
                        this.H_Classic_Ausgefahren = !this.H_Classic_Ausgefahren;
                        this.GUIGroessen();
                        if (this.H_Classic_Ausgefahren)
                        {
                            this.H_Clear_Ausgefahren = false;
                            this.H_Continue_Ausgefahren = false;
                        }
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Highscore menu: button 0 shows local lists directly on screen 10; button 1 first checks the
    /// server, and the coroutine loads the online lists and opens 10 itself. Button 5 returns to
    /// the title.
    /// </summary>
    private void PaintHighscoreMenue()
    {
        if (this.Pop_Up_Nr > 0)
        {
            return;
        }
        this.TitelButton[0].m_Text = this.pr_Sprache.Text(43);
        this.TitelButton[1].m_Text = this.pr_Sprache.Text(44);
        this.TitelButton[5].m_Text = this.pr_Sprache.Text(7);
        for (int i = 0; i < 2; i++)
        {
            if (this.TitelButton[i].Paint())
            {
                switch (i)
                {
                    case 0:
                        this.GUIGroessen();
                        this.H_Inet = false;
                        this.Menu_Screen_ID = 10;
                        break;
                    case 1:
                        this.PruefeInet(0);
                        break;
                }
            }
        }
        if (this.TitelButton[5].Paint())
        {
            this.Menu_Screen_ID = 0;
        }
    }
    /// <summary>
    /// Options menu. Each button prepares the shared selection fields for the sub-screen it opens
    /// (text count, texts and current value), then switches to it, because SFeld objects are reused
    /// across screens. Button 3 checks the server and then opens the support page.
    /// </summary>
    private void Optionen_Update()
    {
        this.TitelButton[0].m_Text = this.pr_Sprache.Text(45);
        this.TitelButton[1].m_Text = this.pr_Sprache.Text(46);
        if (!PR_Settings.PC)
        {
            this.TitelButton[2].m_Text = this.pr_Sprache.Text(47);
        }
        this.TitelButton[3].m_Text = this.pr_Sprache.Text(48);
        this.TitelButton[5].m_Text = this.pr_Sprache.Text(7);
        this.Logic_Spiel.Level_Wert_ID = 0;
        for (int i = 0; i < 4; i++)
        {
            // On PC builds index 2 is skipped by advancing i, so that pass paints button 3 and the
            // loop then ends.
            if (PR_Settings.PC && i == 2)
            {
                i++;
            }
            if (this.TitelButton[i].Paint())
            {
                switch (i)
                {
                    case 0:
                        this.SFeld[0].m_Typ = 1;
                        // Premium 0 offers six backgrounds and seven stone sets; other builds get
                        // a single fixed entry, matching the values Menu_Start pins for Premium 1.
                        if (PR_Settings.Premium == 0)
                        {
                            this.SFeld[0].m_TextAnzahl = 6;
                            this.SFeld[0].m_Text[0] = this.pr_Sprache.Text(49) + this.pr_Sprache.Text(50);
                            this.SFeld[0].m_Text[1] = this.pr_Sprache.Text(49) + this.pr_Sprache.Text(51);
                            this.SFeld[0].m_Text[2] = this.pr_Sprache.Text(49) + this.pr_Sprache.Text(52);
                            this.SFeld[0].m_Text[3] = this.pr_Sprache.Text(49) + this.pr_Sprache.Text(132);
                            this.SFeld[0].m_Text[4] = this.pr_Sprache.Text(49) + this.pr_Sprache.Text(145);
                            this.SFeld[0].m_Text[5] = this.pr_Sprache.Text(49) + this.pr_Sprache.Text(155);
                        }
                        else
                        {
                            this.SFeld[0].m_TextAnzahl = 1;
                            this.SFeld[0].m_Text[0] = this.pr_Sprache.Text(49) + "\n" + this.pr_Sprache.Text(135);
                        }
                        this.SFeld[0].m_Wert = this.THintergrund;
                        this.SFeld[1].m_Typ = 1;
                        if (PR_Settings.Premium == 0)
                        {
                            this.SFeld[1].m_TextAnzahl = 7;
                            this.SFeld[1].m_Text[0] = this.pr_Sprache.Text(53) + this.pr_Sprache.Text(54);
                            this.SFeld[1].m_Text[1] = this.pr_Sprache.Text(53) + this.pr_Sprache.Text(55);
                            this.SFeld[1].m_Text[2] = this.pr_Sprache.Text(53) + this.pr_Sprache.Text(56);
                            this.SFeld[1].m_Text[3] = this.pr_Sprache.Text(53) + this.pr_Sprache.Text(143);
                            this.SFeld[1].m_Text[4] = this.pr_Sprache.Text(53) + this.pr_Sprache.Text(144);
                            this.SFeld[1].m_Text[5] = this.pr_Sprache.Text(53) + this.pr_Sprache.Text(145);
                            this.SFeld[1].m_Text[6] = this.pr_Sprache.Text(53) + this.pr_Sprache.Text(155);
                        }
                        else
                        {
                            this.SFeld[1].m_TextAnzahl = 1;
                            this.SFeld[1].m_Text[0] = this.pr_Sprache.Text(53) + "\n" + this.pr_Sprache.Text(119);
                        }
                        this.SFeld[1].m_Wert = this.TSteineSet;
                        // SFeld[2] is not set here because the graphics screen paints only fields
                        // 0, 1, 3 and 4.
                        this.SFeld[3].m_Typ = 1;
                        this.SFeld[3].m_TextAnzahl = 2;
                        this.SFeld[3].m_Text[0] = this.pr_Sprache.Text(57) + this.pr_Sprache.Text(58);
                        this.SFeld[3].m_Text[1] = this.pr_Sprache.Text(57) + this.pr_Sprache.Text(59);
                        this.SFeld[3].m_Wert = this.TAnimationen;
                        this.SFeld[4].m_Typ = 1;
                        this.SFeld[4].m_TextAnzahl = 6;
                        this.SFeld[4].m_Text[0] = this.pr_Sprache.Text(60) + this.pr_Sprache.Text(61);
                        this.SFeld[4].m_Text[1] = this.pr_Sprache.Text(60) + this.pr_Sprache.Text(62);
                        this.SFeld[4].m_Text[2] = this.pr_Sprache.Text(60) + this.pr_Sprache.Text(63);
                        this.SFeld[4].m_Text[3] = this.pr_Sprache.Text(60) + this.pr_Sprache.Text(64);
                        this.SFeld[4].m_Text[4] = this.pr_Sprache.Text(60) + this.pr_Sprache.Text(65);
                        this.SFeld[4].m_Text[5] = this.pr_Sprache.Text(60) + this.pr_Sprache.Text(66);
                        this.SFeld[4].m_Wert = this.TTransparenz;
                        this.Menu_Screen_ID = 3;
                        break;
                    case 1:
                        this.SFeld[0].m_Typ = 1;
                        this.SFeld[0].m_TextAnzahl = 2;
                        this.SFeld[0].m_Text[0] = this.pr_Sprache.Text(5);
                        this.SFeld[0].m_Text[1] = this.pr_Sprache.Text(6);
                        this.SFeld[0].m_Wert = this.TMusik;
                        this.SFeld[1].m_Typ = 1;
                        this.SFeld[1].m_TextAnzahl = 2;
                        this.SFeld[1].m_Text[0] = this.pr_Sprache.Text(3);
                        this.SFeld[1].m_Text[1] = this.pr_Sprache.Text(4);
                        this.SFeld[1].m_Wert = this.TEffekte;
                        this.SFeld[2].m_Typ = 1;
                        this.SFeld[2].m_TextAnzahl = 2;
                        this.SFeld[2].m_Text[0] = this.pr_Sprache.Text(1);
                        this.SFeld[2].m_Text[1] = this.pr_Sprache.Text(2);
                        this.SFeld[2].m_Wert = this.TSprachHilfe;
                        this.SFeld[3].m_Typ = 1;
                        // All seven language entries get the same Text(0) string;
                        // SoundOptionen_Update refreshes them after a language change.
                        this.SFeld[3].m_TextAnzahl = 7;
                        this.SFeld[3].m_Text[0] = this.pr_Sprache.Text(0);
                        this.SFeld[3].m_Text[1] = this.pr_Sprache.Text(0);
                        this.SFeld[3].m_Text[2] = this.pr_Sprache.Text(0);
                        this.SFeld[3].m_Text[3] = this.pr_Sprache.Text(0);
                        this.SFeld[3].m_Text[4] = this.pr_Sprache.Text(0);
                        this.SFeld[3].m_Text[5] = this.pr_Sprache.Text(0);
                        this.SFeld[3].m_Text[6] = this.pr_Sprache.Text(0);
                        this.SFeld[3].m_Wert = this.TSprache;
                        this.Menu_Screen_ID = 4;
                        break;
                    case 2:
                        this.SFeld[0].m_Typ = 1;
                        this.SFeld[0].m_TextAnzahl = 2;
                        this.SFeld[0].m_Text[0] = this.pr_Sprache.Text(67);
                        this.SFeld[0].m_Text[1] = this.pr_Sprache.Text(68);
                        this.SFeld[0].m_Wert = this.TDoppelklick;
                        this.SFeld[1].m_Typ = 1;
                        this.SFeld[1].m_TextAnzahl = 2;
                        this.SFeld[1].m_Text[0] = this.pr_Sprache.Text(136);
                        this.SFeld[1].m_Text[1] = this.pr_Sprache.Text(137);
                        this.SFeld[1].m_Wert = this.TVibration;
                        this.SFeld[2].m_Typ = 1;
                        this.SFeld[2].m_TextAnzahl = 5;
                        this.SFeld[2].m_Text[0] = this.pr_Sprache.Text(138);
                        this.SFeld[2].m_Text[1] = this.pr_Sprache.Text(139);
                        this.SFeld[2].m_Text[2] = this.pr_Sprache.Text(140);
                        this.SFeld[2].m_Text[3] = this.pr_Sprache.Text(141);
                        this.SFeld[2].m_Text[4] = this.pr_Sprache.Text(142);
                        this.SFeld[2].m_Wert = this.TDrehung;
                        this.SFeld[3].m_Typ = 1;
                        this.SFeld[3].m_TextAnzahl = 2;
                        this.SFeld[3].m_Text[0] = this.pr_Sprache.Text(69);
                        this.SFeld[3].m_Text[1] = this.pr_Sprache.Text(92);
                        // Any positive quality value is halved for the two-entry field, so a
                        // stored 2 shows entry 1 and 0 stays 0.
                        if (this.TQual > 0)
                        {
                            this.SFeld[3].m_Wert = this.TQual / 2;
                        }
                        else
                        {
                            this.SFeld[3].m_Wert = this.TQual;
                        }
                        this.Menu_Screen_ID = 7;
                        break;
                    case 3:
                        this.PruefeInet(2);
                        break;
                }
            }
        }
        if (this.TitelButton[5].Paint())
        {
            this.Menu_Screen_ID = 0;
        }
    }
    /// <summary>
    /// Graphics options. Each field is painted, its value compared with the stored option, and only
    /// a change is saved under the option's Config_Write key (0 background, 1 stone set, 2
    /// animations, 4 transparency). A three-stone preview of the current set is drawn under the
    /// stone-set field.
    /// </summary>
    private void GrafikOptionen_Update()
    {
        this.TitelButton[5].m_Text = this.pr_Sprache.Text(7);
        this.Logic_Spiel.Level_Wert_ID = 0;
        // Premium 1 paints both fields but keeps background 1 and stone set 2, so nothing is
        // changed or saved.
        if (PR_Settings.Premium == 1)
        {
            this.THintergrund = 1;
            this.SFeld[0].Paint();
            this.TSteineSet = 2;
            this.SFeld[1].Paint();
        }
        else
        {
            this.THintergrund = this.SFeld[0].Paint();
            if (this.pr_Optionen.Hintergrund != this.THintergrund)
            {
                // The music is restarted only when the switch involves background 4 or 5, as the
                // music depends on that choice.
                if (this.THintergrund == 4 || this.pr_Optionen.Hintergrund == 4 || this.THintergrund == 5 || this.pr_Optionen.Hintergrund == 5)
                {
                    this.pr_Musik.StopSounds();
                    this.pr_Musik.StarteSound(this.THintergrund);
                }
                this.pr_Optionen.Hintergrund = this.THintergrund;
                // Unused assets are freed before the new background is loaded; the 3D background
                // material loses its texture.
                Resources.UnloadUnusedAssets();
                this.BG = (Texture2D)Resources.Load("Hintergrund/" + (this.THintergrund + 1).ToString());
                this.dHintergrund.GetComponent<Renderer>().material.mainTexture = null;
                this.pr_Optionen.Config_Write(0);
            }
            this.TSteineSet = this.SFeld[1].Paint();
            if (this.pr_Optionen.Steineset != this.TSteineSet)
            {
                this.pr_Optionen.Steineset = this.TSteineSet;
                Resources.UnloadUnusedAssets();
                this.pr_Optionen.Config_Write(1);
                this.StarteSteineset(this.TSteineSet);
            }
        }
        // The preview row is one field height below the stone-set field, narrowed by abstand top
        // and bottom, with three square tiles abstand apart. For a 90 high field, abstand is 4,
        // tiles are 82 wide, and they start 129 left of the field's centre: c-129, c-43, c+43.
        Rect m_Groesse = this.SFeld[1].m_Groesse;
        int hoehe = (int)m_Groesse.height;
        int abstand = hoehe / 20;
        if (hoehe > 128)
        {
            hoehe = 128;
        }
        m_Groesse.yMin += this.SFeld[1].m_Groesse.height;
        m_Groesse.yMax += this.SFeld[1].m_Groesse.height;
        GUI.DrawTexture(new Rect(m_Groesse.left, m_Groesse.top + abstand / 4, m_Groesse.width, m_Groesse.height + abstand / 2), this.GUI_Token.Fenster);
        m_Groesse.yMin += abstand;
        m_Groesse.yMax -= abstand;
        m_Groesse.xMin = this.SFeld[1].m_Groesse.xMin + this.SFeld[1].m_Groesse.width / 2f;
        m_Groesse.xMin -= m_Groesse.height + abstand;
        m_Groesse.xMin -= (m_Groesse.height + abstand) / 2f;
        m_Groesse.xMax = m_Groesse.xMin + m_Groesse.height;
        // The preview stones depend on the set: sets 0 and 3 show stones 1, 40 and 27; sets 1, 2,
        // 4, 5 and 6 show 1, 14 and 27; other sets show no stones.
        switch (this.pr_Optionen.Steineset)
        {
            case 0:
            case 3:
                GUI.DrawTexture(m_Groesse, this.GUI_Token.Grafik_Stein[1]);
                m_Groesse.xMin += m_Groesse.height + abstand;
                m_Groesse.xMax = m_Groesse.xMin + m_Groesse.height;
                GUI.DrawTexture(m_Groesse, this.GUI_Token.Grafik_Stein[40]);
                m_Groesse.xMin += m_Groesse.height + abstand;
                m_Groesse.xMax = m_Groesse.xMin + m_Groesse.height;
                GUI.DrawTexture(m_Groesse, this.GUI_Token.Grafik_Stein[27]);
                break;
            case 1:
            case 4:
                GUI.DrawTexture(m_Groesse, this.GUI_Token.Grafik_Stein[1]);
                m_Groesse.xMin += m_Groesse.height + abstand;
                m_Groesse.xMax = m_Groesse.xMin + m_Groesse.height;
                GUI.DrawTexture(m_Groesse, this.GUI_Token.Grafik_Stein[14]);
                m_Groesse.xMin += m_Groesse.height + abstand;
                m_Groesse.xMax = m_Groesse.xMin + m_Groesse.height;
                GUI.DrawTexture(m_Groesse, this.GUI_Token.Grafik_Stein[27]);
                break;
            case 2:
            case 5:
            case 6:
                GUI.DrawTexture(m_Groesse, this.GUI_Token.Grafik_Stein[1]);
                m_Groesse.xMin += m_Groesse.height + abstand;
                m_Groesse.xMax = m_Groesse.xMin + m_Groesse.height;
                GUI.DrawTexture(m_Groesse, this.GUI_Token.Grafik_Stein[14]);
                m_Groesse.xMin += m_Groesse.height + abstand;
                m_Groesse.xMax = m_Groesse.xMin + m_Groesse.height;
                GUI.DrawTexture(m_Groesse, this.GUI_Token.Grafik_Stein[27]);
                break;
        }
        // The animation field is offered only at quality 0 or below; above that the value is
        // forced to 0 and saved if it differs.
        if (this.pr_Optionen.Grafikquali < 1)
        {
            this.TAnimationen = this.SFeld[3].Paint();
        }
        else
        {
            this.TAnimationen = 0;
        }
        if (this.pr_Optionen.Animationen != this.TAnimationen)
        {
            this.pr_Optionen.Animationen = this.TAnimationen;
            this.pr_Optionen.Config_Write(2);
        }
        // A transparency change is saved and immediately applied to the floor materials.
        this.TTransparenz = this.SFeld[4].Paint();
        if (this.pr_Optionen.Transparenz != this.TTransparenz)
        {
            this.pr_Optionen.Transparenz = this.TTransparenz;
            this.pr_Optionen.Config_Write(4);
            this.AendereBodenTrans();
        }
        if (this.TitelButton[5].Paint())
        {
            this.Menu_Screen_ID = 2;
        }
    }
    /// <summary>
    /// Controls options: the double-click field is painted and a change is saved under key 9; back
    /// returns to options.
    /// </summary>
    private void SteuerungOptionenUpdate()
    {
        this.TitelButton[5].m_Text = this.pr_Sprache.Text(7);
        this.Logic_Spiel.Level_Wert_ID = 0;
        this.TDoppelklick = this.SFeld[0].Paint();
        if (this.pr_Optionen.Doppelklick != this.TDoppelklick)
        {
            this.pr_Optionen.Doppelklick = this.TDoppelklick;
            this.pr_Optionen.Config_Write(9);
        }
        if (this.TitelButton[5].Paint())
        {
            this.Menu_Screen_ID = 2;
        }
    }
    /// <summary>
    /// Sound and language options. Music value 0 starts the sounds and 1 stops them; music, effects
    /// and SprachHilfe are saved under keys 5, 6 and 7.
    /// </summary>
    private void SoundOptionen_Update()
    {
        this.TitelButton[5].m_Text = this.pr_Sprache.Text(7);
        this.Logic_Spiel.Level_Wert_ID = 0;
        this.TMusik = this.SFeld[0].Paint();
        if (this.pr_Optionen.Musik != this.TMusik)
        {
            this.pr_Optionen.Musik = this.TMusik;
            if (this.TMusik == 0)
            {
                this.pr_Musik.StarteSounds();
            }
            else
            {
                if (this.TMusik == 1)
                {
                    this.pr_Musik.StopSounds();
                }
            }
            this.pr_Optionen.Config_Write(5);
        }
        this.TEffekte = this.SFeld[1].Paint();
        if (this.pr_Optionen.Effekte != this.TEffekte)
        {
            this.pr_Optionen.Effekte = this.TEffekte;
            this.pr_Optionen.Config_Write(6);
        }
        this.TSprachHilfe = this.SFeld[2].Paint();
        if (this.pr_Optionen.SprachHilfe != this.TSprachHilfe)
        {
            this.pr_Optionen.SprachHilfe = this.TSprachHilfe;
            this.pr_Optionen.Config_Write(7);
        }

        // A language change switches PR_Sprache first, then rewrites every field text on this
        // screen in the new language. werbung.fertig is cleared so the banner page is loaded again
        // before it is next shown.
        this.TSprache = this.SFeld[3].Paint();
        if (this.pr_Optionen.Sprache != this.TSprache)
        {
            this.pr_Optionen.Sprache = this.TSprache;
            this.pr_Sprache.Sprache_Aendern(this.TSprache);
            this.SFeld[3].m_Text[0] = this.pr_Sprache.Text(0);
            this.SFeld[3].m_Text[1] = this.pr_Sprache.Text(0);
            this.SFeld[3].m_Text[2] = this.pr_Sprache.Text(0);
            this.SFeld[3].m_Text[3] = this.pr_Sprache.Text(0);
            this.SFeld[3].m_Text[4] = this.pr_Sprache.Text(0);
            this.SFeld[3].m_Text[5] = this.pr_Sprache.Text(0);
            this.SFeld[3].m_Text[6] = this.pr_Sprache.Text(0);
            this.SFeld[0].m_Text[0] = this.pr_Sprache.Text(5);
            this.SFeld[0].m_Text[1] = this.pr_Sprache.Text(6);
            this.SFeld[1].m_Text[0] = this.pr_Sprache.Text(3);
            this.SFeld[1].m_Text[1] = this.pr_Sprache.Text(4);
            this.SFeld[2].m_Text[0] = this.pr_Sprache.Text(1);
            this.SFeld[2].m_Text[1] = this.pr_Sprache.Text(2);
            this.TitelButton[5].m_Text = this.pr_Sprache.Text(7);
            this.werbung.fertig = false;
        }
        if (this.TitelButton[5].Paint())
        {
            this.Menu_Screen_ID = 2;
        }
    }
    /// <summary>
    /// Mode selection screen: three mode buttons with expandable save-slot panels, a resume button
    /// when a last game is known, and a back button. Texts are set before the dialog check so the
    /// labels stay current. The screen paints nothing while a dialog is open.
    /// </summary>
    private void Game_Update()
    {
        this.GameButton[0].m_Text = "Clear";
        this.GameButton[1].m_Text = "Continue";
        this.GameButton[2].m_Text = "Classic";
        this.GameButton[4].m_Text = this.pr_Sprache.Text(8);
        if (this.Pop_Up_Nr > 0)
        {
            return;
        }
        if (this.GameButton[4].Paint())
        {
            this.Menu_Screen_ID = 0;
        }
        if (this.Letzer_Spiel != new Vector2(-1f, -1f))
        {
            this.GameButton[3].m_Text = this.pr_Sprache.Text(9);
            if (this.GameButton[3].Paint())
            {
                // The stored mode and difficulty are floats and are rounded back to ints; (2, 1)
                // resumes Classic at difficulty 1 through Modus_Laden.
                int modus_ID = Mathf.RoundToInt(this.Letzer_Spiel.x);
                int stufe = Mathf.RoundToInt(this.Letzer_Spiel.y);
                this.Modus_Laden(modus_ID, stufe);
            }
        }
        if (this.Clear_Ausgefahren)
        {
            // An open panel's rows are painted and the layout refreshed each frame so the buttons
            // below stay clear of the panel.
            this.Auswahl_Fenster(0);
            this.GUIGroessen();
            this.GameButton[0].m_selektiert = true;
        }
        else
        {
            this.GameButton[0].m_selektiert = false;
        }
        if (this.Classic_Ausgefahren)
        {
            this.Auswahl_Fenster(2);
            this.GUIGroessen();
            this.GameButton[2].m_selektiert = true;
        }
        else
        {
            this.GameButton[2].m_selektiert = false;
        }
        if (this.Continue_Ausgefahren)
        {
            this.Auswahl_Fenster(3);
            this.GUIGroessen();
            this.GameButton[1].m_selektiert = true;
        }
        else
        {
            this.GameButton[1].m_selektiert = false;
        }
        for (int i = 0; i < 3; i++)
        {
            if (this.GameButton[i].Paint())
            {
                switch (i)
                {
                    case 0:
                        // A press on the H icon at a button's right end also lands on the mode
                        // button; CheckTabu detects that and opens the matching dialog (4, 5 or 6)
                        // instead of toggling the panel.
                        if (this.CheckTabu())
                        {
                            this.Pop_Up_Nr = 4;
                        }
                        else
                        {
                            // Opening a panel loads that mode's slot descriptions so
                            // Auswahl_Fenster shows current data, and closes the other panels.
                            this.Clear_Ausgefahren = !this.Clear_Ausgefahren;
                            this.GUIGroessen();
                            if (this.Clear_Ausgefahren)
                            {
                                this.Classic_Ausgefahren = false;
                                this.Continue_Ausgefahren = false;
                                this.Logic_Speichern.Speicherstaende_Laden("Clear");
                            }
                        }
                        break;
                    case 1:
                        if (this.CheckTabu())
                        {
                            this.Pop_Up_Nr = 5;
                        }
                        else
                        {
                            this.Continue_Ausgefahren = !this.Continue_Ausgefahren;
                            this.GUIGroessen();
                            if (this.Continue_Ausgefahren)
                            {
                                this.Clear_Ausgefahren = false;
                                this.Classic_Ausgefahren = false;
                                this.Logic_Speichern.Speicherstaende_Laden("Continue");
                            }
                        }
                        break;
                    case 2:
                        if (this.CheckTabu())
                        {
                            this.Pop_Up_Nr = 6;
                        }
                        else
                        {
                            this.Classic_Ausgefahren = !this.Classic_Ausgefahren;
                            this.GUIGroessen();
                            if (this.Classic_Ausgefahren)
                            {
                                this.Clear_Ausgefahren = false;
                                this.Continue_Ausgefahren = false;
                                this.Logic_Speichern.Speicherstaende_Laden("Classic");
                            }
                        }
                        break;
                }
            }
            // The H icons are painted after their mode buttons; their presses are acted on through
            // CheckTabu above.
            if (this.HButton[i].Paint())
            {
            }
        }
    }
    /// <summary>
    /// Paints the three save-slot rows for mode Modus_ID inside the panel set by GUISpielWahlGr.
    /// Each row is labelled with its difficulty text; an empty slot ("--") shows a fixed text,
    /// otherwise a mode-specific caption and the saved description. Delete empties the slot through
    /// Speicher_Leeren, and the row button starts that slot with Modus_Laden.
    /// </summary>
    public void Auswahl_Fenster(int Modus_ID)
    {
        string pref_name = string.Empty;
        string beschriftung = string.Empty;
        this.GUISpielWahlGr(Modus_ID);
        switch (Modus_ID)
        {
            case 0:
                pref_name = "Clear";
                break;
            case 1:
                pref_name = "Editor";
                break;
            case 2:
                pref_name = "Classic";
                break;
            case 3:
                pref_name = "Continue";
                break;
        }
        for (int i = 0; i < 3; i++)
        {
            switch (i)
            {
                case 0:
                    beschriftung = string.Empty + this.pr_Sprache.Text(70) + ": ";
                    break;
                case 1:
                    beschriftung = string.Empty + this.pr_Sprache.Text(71) + ": ";
                    break;
                case 2:
                    beschriftung = string.Empty + this.pr_Sprache.Text(72) + ": ";
                    break;
            }
            // Speicherstand_Beschreibung must already hold this mode's slots; Game_Update loads
            // them when the panel opens.
            if (this.Logic_Speichern.Speicherstand_Beschreibung[i] == "--")
            {
                this.Go[i].m_Text = "  " + beschriftung + this.pr_Sprache.Text(89);
            }
            else
            {
                switch (Modus_ID)
                {
                    case 0:
                        // The caption text is fetched through Logic_Spiel.Menu_GUI rather than
                        // this object's own pr_Sprache field.
                        beschriftung += this.Logic_Spiel.Menu_GUI.pr_Sprache.Text(77) + ": ";
                        break;
                    case 2:
                        beschriftung += this.Logic_Spiel.Menu_GUI.pr_Sprache.Text(91) + ": ";
                        break;
                    case 3:
                        beschriftung += this.Logic_Spiel.Menu_GUI.pr_Sprache.Text(90) + ": ";
                        break;
                }
                this.Go[i].m_Text = "  " + beschriftung + this.Logic_Speichern.Speicherstand_Beschreibung[i];
            }
            // The delete icon lies over the right end of the row button and is painted both before
            // and after it.
            if (this.Delead[i].Paint())
            {
                this.Logic_Speichern.Speicher_Leeren(pref_name, i);
            }
            if (this.Go[i].Paint())
            {
                this.Modus_Laden(Modus_ID, i);
            }
            this.Delead[i].Paint();
        }
    }
    /// <summary>
    /// Paints the three difficulty rows for mode Modus_ID on the highscore mode screen; a row press
    /// sets HighscoreNummer and opens the list screen 11. Local lists are grouped per mode: Clear 0
    /// to 2, Continue 3 to 5, Classic 6 to 8. HighscoreNummer is ersteNummer + 2*i, plus 1 for
    /// online, so Continue difficulty 2 online gives 6+1+4 = 11.
    /// </summary>
    public void H_Auswahl_Fenster(int Modus_ID)
    {
        string pref_name = string.Empty;
        this.GUISpielWahlGr(Modus_ID);
        int ersteNummer = 0;
        int ersteListe = 0;
        switch (Modus_ID)
        {
            case 0:
                pref_name = "Clear";
                ersteNummer = 0;
                ersteListe = 0;
                break;
            case 1:
                pref_name = "Editor";
                break;
            case 2:
                pref_name = "Classic";
                ersteNummer = 12;
                ersteListe = 6;
                break;
            case 3:
                pref_name = "Continue";
                ersteNummer = 6;
                ersteListe = 3;
                break;
        }
        this.Go[0].m_Text = "   " + this.pr_Sprache.Text(70);
        this.Go[1].m_Text = "   " + this.pr_Sprache.Text(71);
        this.Go[2].m_Text = "   " + this.pr_Sprache.Text(72);
        for (int i = 0; i < 3; i++)
        {
            // Delete icons appear only for local lists; resetting stores the emptied list in
            // PlayerPrefs and reloads it so the list screen shows the cleared state.
            if (!this.H_Inet)
            {
                if (this.Delead[i].Paint())
                {
                    this.highscoreelement.local[ersteListe + i].ResetListeinPlayerPrefs(100, "puzzle vendor");
                    this.highscoreelement.local[ersteListe + i].LadeHighscore();
                }
            }
            if (this.Go[i].Paint())
            {
                if (!this.H_Inet)
                {
                    this.HighscoreNummer = ersteNummer + i * 2;
                }
                else
                {
                    this.HighscoreNummer = ersteNummer + 1 + i * 2;
                }
                this.Menu_Screen_ID = 11;
            }
            if (!this.H_Inet)
            {
                this.Delead[i].Paint();
            }
        }
    }
    /// <summary>
    /// Maps the current mode and difficulty to 0 to 8: Clear 0 to 2, Continue 3 to 5, Classic 6 to
    /// 8, the same order as the local highscore lists. Any other mode or difficulty gives 0.
    /// </summary>
    public int GetTrackNr()
    {
        if (this.Logic_Spiel.Modus == "Clear")
        {
            if (this.Logic_Spiel.Schwierigkeitsstufe == 0)
            {
                return 0;
            }
            if (this.Logic_Spiel.Schwierigkeitsstufe == 1)
            {
                return 1;
            }
            if (this.Logic_Spiel.Schwierigkeitsstufe == 2)
            {
                return 2;
            }
        }
        if (this.Logic_Spiel.Modus == "Continue")
        {
            if (this.Logic_Spiel.Schwierigkeitsstufe == 0)
            {
                return 3;
            }
            if (this.Logic_Spiel.Schwierigkeitsstufe == 1)
            {
                return 4;
            }
            if (this.Logic_Spiel.Schwierigkeitsstufe == 2)
            {
                return 5;
            }
        }
        if (this.Logic_Spiel.Modus == "Classic")
        {
            if (this.Logic_Spiel.Schwierigkeitsstufe == 0)
            {
                return 6;
            }
            if (this.Logic_Spiel.Schwierigkeitsstufe == 1)
            {
                return 7;
            }
            if (this.Logic_Spiel.Schwierigkeitsstufe == 2)
            {
                return 8;
            }
        }
        return 0;
    }
    /// <summary>
    /// Picks the highscore list for HighscoreNummer: even n takes local[n/2] and odd n takes
    /// inet[n/2], and gives it a header of source, mode and difficulty texts; 9, for example, is
    /// inet[4], Continue difficulty 71. The list's Paint returning true goes back to screen 10.
    /// </summary>
    private void PaintHighscoreListe()
    {
        Highscoreliste highscoreliste = null;
        switch (this.HighscoreNummer)
        {
            case 0:
                highscoreliste = this.highscoreelement.local[0];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(73) + " Clear " + this.pr_Sprache.Text(70) + " " + this.pr_Sprache.Text(75);
                break;
            case 1:
                highscoreliste = this.highscoreelement.inet[0];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(74) + " Clear " + this.pr_Sprache.Text(70) + " " + this.pr_Sprache.Text(76);
                break;
            case 2:
                highscoreliste = this.highscoreelement.local[1];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(73) + " Clear " + this.pr_Sprache.Text(71) + " " + this.pr_Sprache.Text(75);
                break;
            case 3:
                highscoreliste = this.highscoreelement.inet[1];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(74) + " Clear " + this.pr_Sprache.Text(71) + " " + this.pr_Sprache.Text(76);
                break;
            case 4:
                highscoreliste = this.highscoreelement.local[2];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(73) + " Clear " + this.pr_Sprache.Text(72) + " " + this.pr_Sprache.Text(75);
                break;
            case 5:
                highscoreliste = this.highscoreelement.inet[2];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(74) + " Clear " + this.pr_Sprache.Text(72) + " " + this.pr_Sprache.Text(76);
                break;
            case 6:
                highscoreliste = this.highscoreelement.local[3];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(73) + " Continue " + this.pr_Sprache.Text(70) + " " + this.pr_Sprache.Text(75);
                break;
            case 7:
                highscoreliste = this.highscoreelement.inet[3];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(74) + " Continue " + this.pr_Sprache.Text(70) + " " + this.pr_Sprache.Text(76);
                break;
            case 8:
                highscoreliste = this.highscoreelement.local[4];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(73) + " Continue " + this.pr_Sprache.Text(71) + " " + this.pr_Sprache.Text(75);
                break;
            case 9:
                highscoreliste = this.highscoreelement.inet[4];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(74) + " Continue " + this.pr_Sprache.Text(71) + " " + this.pr_Sprache.Text(76);
                break;
            case 10:
                highscoreliste = this.highscoreelement.local[5];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(73) + " Continue " + this.pr_Sprache.Text(72) + " " + this.pr_Sprache.Text(75);
                break;
            case 11:
                highscoreliste = this.highscoreelement.inet[5];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(74) + " Continue " + this.pr_Sprache.Text(72) + " " + this.pr_Sprache.Text(76);
                break;
            case 12:
                highscoreliste = this.highscoreelement.local[6];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(73) + " Classic " + this.pr_Sprache.Text(70) + " " + this.pr_Sprache.Text(75);
                break;
            case 13:
                highscoreliste = this.highscoreelement.inet[6];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(74) + " Classic " + this.pr_Sprache.Text(70) + " " + this.pr_Sprache.Text(76);
                break;
            case 14:
                highscoreliste = this.highscoreelement.local[7];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(73) + " Classic " + this.pr_Sprache.Text(71) + " " + this.pr_Sprache.Text(75);
                break;
            case 15:
                highscoreliste = this.highscoreelement.inet[7];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(74) + " Classic " + this.pr_Sprache.Text(71) + " " + this.pr_Sprache.Text(76);
                break;
            case 16:
                highscoreliste = this.highscoreelement.local[8];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(73) + " Classic " + this.pr_Sprache.Text(72) + " " + this.pr_Sprache.Text(75);
                break;
            case 17:
                highscoreliste = this.highscoreelement.inet[8];
                highscoreliste.m_Uebertext = this.pr_Sprache.Text(74) + " Classic " + this.pr_Sprache.Text(72) + " " + this.pr_Sprache.Text(76);
                break;
        }
        this.HighListeGr(highscoreliste);
        if (highscoreliste.Paint())
        {
            this.Menu_Screen_ID = 10;
        }
    }
    /// <summary>
    /// Sizes a highscore list for the screen and sorts it; PaintHighscoreListe calls it every
    /// frame. It shows ten entries, is widened by 1.3 in landscape or 1.2 on portrait screens under
    /// 500 wide, and is six rows high. On 1280x720 the width is 440*1.3 = 572, and the margin is
    /// 5/2 = 2, raised to the minimum of 4.
    /// </summary>
    private void HighListeGr(Highscoreliste dListe)
    {
        dListe.m_AnzeigeAnzahl = 10;
        dListe.SetzeFontGr(this.GetFontgroesse());
        int breite = 0;
        int hoehe = 0;
        int abstand = 0;
        this.GetAufloesungMase(ref breite, ref hoehe, ref abstand);
        if (Screen.width > Screen.height)
        {
            breite = (int)(breite * 1.3f);
        }
        else
        {
            if (Screen.width < 500)
            {
                breite = (int)(breite * 1.2f);
            }
        }
        abstand /= 2;
        if (abstand < 4)
        {
            abstand = 4;
        }
        dListe.m_Groesse = new Rect(Screen.width / 2 - breite / 2, abstand, breite, hoehe * 6);
        dListe.SortiereListe(false);
    }
    /// <summary>
    /// Screen 98 starts a game immediately: a level test opens Clear at difficulty 1, which
    /// Modus_Laden always starts fresh; otherwise the editor opens with slot 0.
    /// </summary>
    private void Level_Test()
    {
        if (this.Logic_Spiel.Level_Test)
        {
            this.Modus_Laden(0, 1);
        }
        else
        {
            this.Modus_Laden(1, 0);
        }
    }
    /// <summary>
    /// Leaves the running game for menu screen ID and hides the mode object chosen by
    /// Logic_Spiel.Modus_ID, so that id must still be the mode that was started.
    /// </summary>
    public void zum_Menu(int ID)
    {
        this.Logic_Spiel.InGame = false;
        this.Menu_Screen_ID = ID;
        this.GameObjekt_Token.Spiel_Modus[this.Logic_Spiel.Modus_ID].SetActive(false);
    }
    /// <summary>
    /// Records the running mode and difficulty for the resume button, or clears them to (-1, -1) so
    /// the button disappears.
    /// </summary>
    public void Letzter_Modus(bool Weiter)
    {
        if (Weiter)
        {
            this.Letzer_Spiel.x = this.Logic_Spiel.Modus_ID;
            this.Letzer_Spiel.y = this.Logic_Spiel.Schwierigkeitsstufe;
        }
        else
        {
            this.Letzer_Spiel = new Vector2(-1f, -1f);
        }
    }
    /// <summary>
    /// Sets the floor materials to dark grey with alpha from the transparency option: 0 gives 1.0,
    /// and each step lowers it by 0.2 down to 0 at 5, so 2 gives 0.6. A value outside 0 to 5 leaves
    /// alpha at 0.
    /// </summary>
    public void AendereBodenTrans()
    {
        float a = 0f;
        if (this.Boden1 != null)
        {
            switch (this.pr_Optionen.Transparenz)
            {
                case 5:
                    a = 0f;
                    break;
                case 4:
                    a = 0.2f;
                    break;
                case 3:
                    a = 0.4f;
                    break;
                case 2:
                    a = 0.6f;
                    break;
                case 1:
                    a = 0.8f;
                    break;
                case 0:
                    a = 1f;
                    break;
            }
            this.Boden1.GetComponent<Renderer>().material.color = new Color(0.1f, 0.1f, 0.1f, a);
        }
        if (this.Boden2 != null)
        {
            switch (this.pr_Optionen.Transparenz)
            {
                case 5:
                    a = 0f;
                    break;
                case 4:
                    a = 0.2f;
                    break;
                case 3:
                    a = 0.4f;
                    break;
                case 2:
                    a = 0.6f;
                    break;
                case 1:
                    a = 0.8f;
                    break;
                case 0:
                    a = 1f;
                    break;
            }
            this.Boden2.GetComponent<Renderer>().material.color = new Color(0.1f, 0.1f, 0.1f, a);
        }
    }
    /// <summary>
    /// Starts the server message fetch once if it has not started, then checks the connection; fall
    /// says what to do on success (0 online highscores, 1 banner page, 2 support page).
    /// </summary>
    private void PruefeInet(int fall)
    {
        if (this.Nach != null && !this.Nach.Ngestartet)
        {
            this.Nach.StartNachricht();
        }
        base.StartCoroutine(this.IsConnectionToServerOk(fall));
    }
    /// <summary>
    /// Requests a server page and waits for it. On error the menu is marked offline and dialog 1
    /// opens unless another dialog is showing. On success the step for fall runs.
    /// </summary>
    private IEnumerator IsConnectionToServerOk(int fall)
    {
        string URL = "http://www.puzzle-vendor.example/HandySpiele/IstOnline.php";
        WWW www = new WWW(URL);
        yield return www;
        
        if (www.error != null)
        {
            Debug.Log(www.error);
            this.Istonline = false;
            if (this.Pop_Up_Nr == 0)
            {
                this.Pop_Up_Nr = 1;
            }
        }
        else
        {
            if (!this.Istonline)
            {
            }
            this.Istonline = true;
            switch (fall)
            {
                case 0:
                    this.Laden = true;
                    // Laden stays true while this waits for the highscore component's REStartHigh
                    // coroutine; only afterwards are the online lists laid out and screen 10
                    // opened with H_Inet set.
                    yield return this.highscoreelement.StartCoroutine("REStartHigh");
                    this.Laden = false;
                    this.GUIGroessen();
                    this.H_Inet = true;
                    this.Menu_Screen_ID = 10;
                    break;
                case 1:
                    // Unused assets are freed before the banner download starts, then the banner
                    // page opens and shows its waiting message until werbung.fertig is set.
                    Resources.UnloadUnusedAssets();
                    base.StartCoroutine(this.werbung.StartWerbung());
                    this.Menu_Screen_ID = 8;
                    break;
                case 2:
                    Application.OpenURL("http://support.puzzle-vendor.example/support/support.php");
                    break;
            }
        }
    }
    /// <summary>
    /// Banner page: a back button at the top, a large top image that opens its link, and a row of
    /// game banners paged with arrows. The top image keeps a 1024:500 ratio and banners keep
    /// 180:120. Both shrink by 5% steps until enough height remains. Until werbung.fertig is set,
    /// only a waiting message is shown.
    /// </summary>
    private void PaintWerbeSchirm()
    {
        if (this.Pop_Up_Nr > 0)
        {
            return;
        }
        this.BHohe = (int)this.TitelButton[0].m_Groesse.height;
        this.Webbutton.m_Groesse = new Rect(this.TitelButton[0].m_Groesse.left, 5f, this.TitelButton[0].m_Groesse.width, this.BHohe);
        this.Webbutton.m_Text = this.pr_Sprache.Text(7);
        this.WebLabel.m_Fontgr = this.Webbutton.m_Fontgr;
        this.WebLabel.m_Groesse = this.Webbutton.m_Groesse;
        this.WebLabel.m_Groesse.yMin = this.Webbutton.m_Groesse.yMax + this.Webbutton.m_Groesse.height / 2f;
        this.WebLabel.m_Groesse.yMax = this.WebLabel.m_Groesse.yMin + this.Webbutton.m_Groesse.height * 1.5f;
        if (this.Webbutton.Paint())
        {
            this.Menu_Screen_ID = 0;
            return;
        }
        if (this.werbung.fertig)
        {
            // A resize sends the page back to 0, since the number of banners per page depends on
            // the width.
            if (Screen.width != this.alteWidth || Screen.height != this.alteHeight)
            {
                this.WerbeSeite = 0;
                this.alteWidth = Screen.width;
                this.alteHeight = Screen.height;
            }
            int breite = 1024;
            int restHoehe = Screen.height;

            if (Screen.width < breite)
            {
                breite = Screen.width;
                breite -= 20;
            }
            // Remaining height after back button, top image and margins; on 720x1280 with BHohe
            // 100, breite is 700 and the image 341 high, leaving 1280-(100+2+341+60) = 777, so no
            // shrinking is needed.
            restHoehe -= this.BHohe + 2 + 500 * breite / 1024 + 60;
            while (restHoehe < 100)
            {
                breite = 95 * breite / 100;
                restHoehe = Screen.height;
                restHoehe -= this.BHohe + 2 + 500 * breite / 1024 + 60;
            }
            this.MBut.m_Groesse = new Rect(Screen.width / 2 - breite / 2, this.BHohe + 6, breite, 500 * breite / 1024);
            GUI.DrawTexture(this.MBut.m_Groesse, this.werbung.TopWerbung);
            if (this.MBut.Paint())
            {
                Application.OpenURL(this.werbung.TopWerbungLink);
            }
            int bannerY = this.BHohe + 4 + 500 * breite / 1024;
            bannerY += 10;
            restHoehe -= 10;
            int verfuegbar = restHoehe;
            int bannerHoehe = 120;
            // Banner height is 120 in landscape, 80 on portrait screens under 800 wide and 90
            // otherwise, then shrunk by 5% steps until at least 5 pixels remain.
            if (Screen.width >= Screen.height)
            {
                bannerHoehe = 120;
                restHoehe -= 120;
            }
            else
            {
                if (Screen.width < 800)
                {
                    bannerHoehe = 80;
                    restHoehe -= 80;
                }
                else
                {
                    bannerHoehe = 90;
                    restHoehe -= 90;
                }
            }
            while (restHoehe < 5)
            {
                bannerHoehe = 95 * bannerHoehe / 100;
                restHoehe = verfuegbar;
                restHoehe -= bannerHoehe;
            }
            int mitteLinks = Screen.width / 2 - 180 * bannerHoehe / 120 / 2;
            int bannerBreite = 180 * bannerHoehe / 120;
            // The number of banners per side is computed in integers, so partial space is dropped.
            // For 720 wide with 80 high banners, width is 120, mitteLinks 300, and (300-60)/120
            // gives 2 per side, so 5 per page and ceil(TAnzahl/5) pages.
            float proSeite = (mitteLinks - 60) / bannerBreite;
            int anzahlNeben = (int)proSeite;
            proSeite *= 2f;
            proSeite += 1f;
            int seitenAnzahl = (int)Math.Ceiling(this.werbung.TAnzahl / proSeite);
            int linkerRand = mitteLinks - 5;
            int rechterRand = Screen.width / 2 + 180 * bannerHoehe / 120 / 2 + 5;
            // The centre banner of page p is p*(2n+1), where n is the count per side; the side
            // banners follow it alternately left and right, so page 0 with n=2 shows 0, 1, 2, 3,
            // 4.
            int mitteIndex = this.WerbeSeite * (anzahlNeben * 2 + 1);
            GUI.DrawTexture(new Rect(Screen.width / 2 - 180 * bannerHoehe / 120 / 2, bannerY, 180 * bannerHoehe / 120, bannerHoehe), this.werbung.spielebanner[mitteIndex]);
            this.SpieleLinks[0].m_Groesse = new Rect(Screen.width / 2 - 180 * bannerHoehe / 120 / 2, bannerY, 180 * bannerHoehe / 120, bannerHoehe);
            if (this.SpieleLinks[0].Paint())
            {
                Application.OpenURL(this.werbung.spielebannerLink[mitteIndex]);
            }
            if (proSeite > 0f)
            {
                int spalte = 0;
                int linkIndex = 1;
                int bannerIndex = this.WerbeSeite * (anzahlNeben * 2 + 1) + 1;
                for (int i = this.WerbeSeite * anzahlNeben; i < this.WerbeSeite * anzahlNeben + anzahlNeben; i++)
                {
                    int bannerX = Screen.width / 2 - bannerBreite / 2 - (bannerBreite + 5) * (spalte + 1);
                    // Side banners past TAnzahl are skipped, but the index still advances so left
                    // and right stay paired.
                    if (bannerIndex < this.werbung.TAnzahl)
                    {
                        GUI.DrawTexture(new Rect(bannerX, bannerY, bannerBreite, bannerHoehe), this.werbung.spielebanner[bannerIndex]);
                        this.SpieleLinks[linkIndex].m_Groesse = new Rect(bannerX, bannerY, bannerBreite, bannerHoehe);
                        if (this.SpieleLinks[linkIndex].Paint())
                        {
                            Application.OpenURL(this.werbung.spielebannerLink[bannerIndex]);
                        }
                        linkIndex++;
                    }
                    bannerIndex++;
                    // The outermost banner edges, 5 pixels out, are kept so the page arrows are
                    // drawn just beyond them.
                    linkerRand = bannerX - 5;
                    bannerX = Screen.width / 2 + bannerBreite / 2 + 5 + (bannerBreite + 5) * spalte;
                    if (bannerIndex < this.werbung.TAnzahl)
                    {
                        GUI.DrawTexture(new Rect(bannerX, bannerY, bannerBreite, bannerHoehe), this.werbung.spielebanner[bannerIndex]);
                        this.SpieleLinks[linkIndex].m_Groesse = new Rect(bannerX, bannerY, bannerBreite, bannerHoehe);
                        if (this.SpieleLinks[linkIndex].Paint())
                        {
                            Application.OpenURL(this.werbung.spielebannerLink[bannerIndex]);
                        }
                        linkIndex++;
                    }
                    rechterRand = bannerX + bannerBreite + 5;
                    bannerIndex++;
                    spalte++;
                }
            }
            // Arrows are 52:120 of the banner height and appear only when a next or previous page
            // exists.
            if (seitenAnzahl > 1)
            {
                if (this.WerbeSeite + 1 < seitenAnzahl)
                {
                    this.SRechts.m_Groesse = new Rect(rechterRand, bannerY, 52 * bannerHoehe / 120, bannerHoehe);
                    if (this.SRechts.Paint())
                    {
                        this.WerbeSeite++;
                    }
                }
                if (this.WerbeSeite > 0)
                {
                    this.SLinks.m_Groesse = new Rect(linkerRand - 52 * bannerHoehe / 120, bannerY, 52 * bannerHoehe / 120, bannerHoehe);
                    if (this.SLinks.Paint())
                    {
                        this.WerbeSeite--;
                    }
                }
            }
        }
        else
        {
            GUI.DrawTexture(this.WebLabel.m_Groesse, this.GUI_Token.blank);
            this.WebLabel.m_Text = this.pr_Sprache.Text(10);
            this.WebLabel.Paint();
            this.WerbeSeite = 0;
        }
    }
    /// <summary>
    /// Reports whether the pointer is over a protected area: on the game screen the three H icons,
    /// on the title with a dialog open the six title buttons, otherwise nothing. Zones are rebuilt
    /// on each call from the current control rectangles; Hilfsfunktionen.MausRectohne does the
    /// actual test.
    /// </summary>
    private bool CheckTabu()
    {
        if (this.Menu_Screen_ID == 1)
        {
            this.TabuZone[0] = this.HButton[0].m_Groesse;
            this.TabuZone[1] = this.HButton[1].m_Groesse;
            this.TabuZone[2] = this.HButton[2].m_Groesse;
            this.TabuZone[3] = new Rect(0f, 0f, 0f, 0f);
            this.TabuZone[4] = new Rect(0f, 0f, 0f, 0f);
            this.TabuZone[5] = new Rect(0f, 0f, 0f, 0f);
        }
        else
        {
            if (this.Menu_Screen_ID == 0 && this.Pop_Up_Nr > 0)
            {
                this.TabuZone[0] = this.TitelButton[0].m_Groesse;
                this.TabuZone[1] = this.TitelButton[1].m_Groesse;
                this.TabuZone[2] = this.TitelButton[2].m_Groesse;
                this.TabuZone[3] = this.TitelButton[3].m_Groesse;
                this.TabuZone[4] = this.TitelButton[4].m_Groesse;
                this.TabuZone[5] = this.TitelButton[5].m_Groesse;
            }
            else
            {
                this.TabuZone[0] = new Rect(0f, 0f, 0f, 0f);
                this.TabuZone[1] = new Rect(0f, 0f, 0f, 0f);
                this.TabuZone[2] = new Rect(0f, 0f, 0f, 0f);
                this.TabuZone[3] = new Rect(0f, 0f, 0f, 0f);
                this.TabuZone[4] = new Rect(0f, 0f, 0f, 0f);
                this.TabuZone[5] = new Rect(0f, 0f, 0f, 0f);
            }
        }
        for (int i = 0; i < 6; i++)
        {
            if (Hilfsfunktionen.MausRectohne(this.TabuZone[i]))
            {
                return true;
            }
        }
        return false;
    }
    private GameObject GetHighscoreObjekt()
    {
        return GameObject.Find("HighscoreBox");
    }
    /// <summary>
    /// Sizes the instruction scroll label with the same width rule as HighListeGr, then schedules
    /// ATextSetzen after 0.3 seconds through Invoke. On screens under 1024 in both directions the
    /// height is six rows minus 30, or 5.5 rows minus 30 for Premium 2 on small landscape screens.
    /// PC builds always get seven rows.
    /// </summary>
    private void AnleitungGr()
    {
        int fontgroesse = this.GetFontgroesse();
        int breite = 0;
        int hoehe = 0;
        int abstand = 0;
        this.GetAufloesungMase(ref breite, ref hoehe, ref abstand);
        if (Screen.width > Screen.height)
        {
            breite = (int)(breite * 1.3f);
        }
        else
        {
            if (Screen.width < 500)
            {
                breite = (int)(breite * 1.2f);
            }
        }
        abstand /= 2;
        if (abstand < 4)
        {
            abstand = 4;
        }
        if (Screen.width < 1024 && Screen.height < 1024)
        {
            if (PR_Settings.Premium == 2 && Screen.width > Screen.height && (Screen.width <= 480 || Screen.height <= 480))
            {
                this.SL.m_Groesse = new Rect(Screen.width / 2 - breite / 2, abstand, breite, hoehe * 5.5f - 30f);
            }
            else
            {
                this.SL.m_Groesse = new Rect(Screen.width / 2 - breite / 2, abstand, breite, hoehe * 6 - 30);
            }
        }
        else
        {
            this.SL.m_Groesse = new Rect(Screen.width / 2 - breite / 2, abstand, breite, hoehe * 6);
        }
        if (PR_Settings.PC)
        {
            this.SL.m_Groesse = new Rect(Screen.width / 2 - breite / 2, abstand, breite, hoehe * 7);
        }
        this.SL.m_Fontgr = fontgroesse;
        base.Invoke("ATextSetzen", 0.3f);
    }
    /// <summary>
    /// Builds the text for AnleitungWahl from consecutive language entries; topics 0 and 1 also get
    /// a 180 high picture, the others none. The text height is then measured with the "Label" style
    /// at the label's inner width and stored in m_Hoehe for scrolling. PaintAnleitung calls it
    /// every frame, so language changes show at once.
    /// </summary>
    private void ATextSetzen()
    {
        switch (this.AnleitungWahl)
        {
            case 0:
                this.SL.m_Bildhohe = 180;
                this.SL.m_Bild = this.GUI_Token.Anleitung1;
                this.SL.m_Text = this.pr_Sprache.Text(96);
                this.SL.m_Text += this.pr_Sprache.Text(97);
                this.SL.m_Text += this.pr_Sprache.Text(98);
                this.SL.m_Text += this.pr_Sprache.Text(99);
                this.SL.m_Text += this.pr_Sprache.Text(100);
                this.SL.m_Text += this.pr_Sprache.Text(101);
                this.SL.m_Text += this.pr_Sprache.Text(102);
                this.SL.m_Text += this.pr_Sprache.Text(103);
                break;
            case 1:
                this.SL.m_Bildhohe = 180;
                this.SL.m_Bild = this.GUI_Token.Anleitung2;
                this.SL.m_Text = this.pr_Sprache.Text(104);
                this.SL.m_Text += this.pr_Sprache.Text(105);
                break;
            case 2:
                this.SL.m_Bildhohe = 0;
                this.SL.m_Bild = null;
                this.SL.m_Text = this.pr_Sprache.Text(106);
                this.SL.m_Text += this.pr_Sprache.Text(107);
                break;
            case 3:
                this.SL.m_Bildhohe = 0;
                this.SL.m_Bild = null;
                this.SL.m_Text = this.pr_Sprache.Text(108);
                this.SL.m_Text += this.pr_Sprache.Text(109);
                break;
            case 4:
                this.SL.m_Bildhohe = 0;
                this.SL.m_Bild = null;
                this.SL.m_Text = this.pr_Sprache.Text(110);
                this.SL.m_Text += this.pr_Sprache.Text(111);
                this.SL.m_Text += this.pr_Sprache.Text(112);
                this.SL.m_Text += this.pr_Sprache.Text(113);
                this.SL.m_Text += this.pr_Sprache.Text(114);
                this.SL.m_Text += this.pr_Sprache.Text(115);
                this.SL.m_Text += this.pr_Sprache.Text(116);
                break;
        }
        GUIStyle labelStil = "Label";
        this.SL.m_Hoehe = (int)labelStil.CalcHeight(new GUIContent(this.SL.m_Text), this.SL.m_InnerGroesse.width);
    }
    /// <summary>
    /// Shows the instruction text; the scroll label's Paint returning true goes back to the
    /// instruction index.
    /// </summary>
    private void PaintAnleitung()
    {
        this.ATextSetzen();
        if (this.SL.Paint())
        {
            this.Menu_Screen_ID = 6;
        }
    }
    /// <summary>
    /// Loads stone textures 1 to 72 of set welches from Resources into GUI_Token.Grafik_Stein,
    /// leaving index 0 untouched. All 72 slots are cleared before any is loaded, so a missing file
    /// leaves null rather than the old set's texture. Set 2, for example, loads "Steine/3/N_1" to
    /// "Steine/3/N_72".
    /// </summary>
    private void StarteSteineset(int welches)
    {
        string ordner = (welches + 1).ToString();
        for (int i = 0; i < 72; i++)
        {
            this.GUI_Token.Grafik_Stein[i + 1] = null;
        }
        for (int i = 0; i < 72; i++)
        {
            this.GUI_Token.Grafik_Stein[i + 1] = (Texture2D)Resources.Load("Steine/" + ordner + "/N_" + (i + 1).ToString());
        }
    }
}
