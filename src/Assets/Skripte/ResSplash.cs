/*
 * Draws the start screen through OnGUI. If ks reports an unsupported system, only a message is
 * shown. Without a full version or demo mode, a licence screen appears first: Schirm 0 offers code
 * entry, the order page or demo mode, and Schirm 1 takes the code. Otherwise it shows selectors
 * for language, resolution and full screen. Start builds the widgets, then ReadPPrefs, then
 * GetStarRes, which fills the resolution list and sets fertig. The start button saves the choices,
 * applies the resolution and loads "Splash".
 */
using UnityEngine;

public class ResSplash : MonoBehaviour {

	
	private PR_SelektFeld AusflSel;
	private PR_SelektFeld FullScrSel;
	private PR_SelektFeld Sprache;
	private PR_Label Text1;
	private PR_Label Text2;
	private PR_Label Text3;
	
	private PR_Button StartButton;
	private string[] myRes;
	private Resolution[] myResReso;
	/// <summary>
	/// Index into myResReso; -1 means none selected.
	/// </summary>
	private int selRes=-1;
	private int selVollbild;
	
	private int prefs_width;
	private int prefs_height;
	private int prefs_vollbild;
	
	private bool fertig=false;
	
	private int dSprache;
	
	public PR_Sprache pr_Sprache;
	
	public Kopierschutz ks;
	
	private PR_Label OSText;
	
	private PR_Button[] KS_Button=new PR_Button[3];
	
	private IWTextfeld KS_Textfeld;
	
	private string Code=string.Empty;

	/// <summary>
	/// 0 is the licence menu and 1 is code entry.
	/// </summary>
	int Schirm;

	private bool freigeschaltet;
	
	public Texture2D BG;
	
	private void Awake()
	{
		pr_Sprache.StartSprache();
		QualitySettings.currentLevel=QualityLevel.Fantastic;
		OSText=new PR_Label(false);
	}
	
	private void aufl()
	{
	Resolution resDummy;
	resDummy=new Resolution();
		resDummy.width=720;
		resDummy.height=560;
		Screen.SetResolution(resDummy.width,resDummy.height,false);
	}	
	
	void Start () {
		fertig=false;
		AusflSel=new PR_SelektFeld();
		AusflSel.m_Groesse=new Rect( 185, 200, 350,90);
		
		AusflSel.m_Fontgr++;
		
		FullScrSel=new PR_SelektFeld();
		FullScrSel.m_Groesse=new Rect( 185, 300, 350,90);
		FullScrSel.m_Fontgr++;
		
		Sprache=new PR_SelektFeld();
		Sprache.m_Groesse=new Rect( 185, 100, 350,90);
		Sprache.m_Fontgr++;
		
		
		Text1=new PR_Label(false);


		Text2=new PR_Label(false);
		
		Text3=new PR_Label(false);
		
		
		StartButton=new PR_Button(false);
		StartButton.m_Groesse=new Rect( 185, 400,350,90);
		StartButton.m_Fontgr++;
		
		
		OSText.m_Fontgr=Sprache.m_Fontgr;
		OSText.m_Farbe=0;
		OSText.m_Alligment=5;
		OSText.m_Groesse=Sprache.m_Groesse;
		// Stretches the message area 400 units down, from y 100–190 to y 100–590.
		OSText.m_Groesse.yMax+=400;
		
		
		KS_Button[0]=new PR_Button(false);
		// Rect is a struct, so each licence button takes a copy of a selector's slot and shows in
		// the same place.
		KS_Button[0].m_Groesse=AusflSel.m_Groesse;
		
		KS_Button[1]=new PR_Button(false);
		KS_Button[1].m_Groesse=FullScrSel.m_Groesse;
		
		KS_Button[2]=new PR_Button(false);
		KS_Button[2].m_Groesse=StartButton.m_Groesse;
		
		KS_Textfeld=new IWTextfeld();
		
		Code=pr_Sprache.Text(146);
		
		// Must come before GetStarRes, which matches the stored width and height against the
		// available resolutions.
		ReadPPrefs();
		
		GetStarRes();
	}
	
	private void Texte_festlegen()
	{

		StartButton.m_Text=pr_Sprache.Text(131);
		
		Sprache.m_Text[0]=pr_Sprache.Text(0);
		Sprache.m_Text[1]=pr_Sprache.Text(0);
		
		Sprache.m_Text[2]=pr_Sprache.Text(0);
		Sprache.m_Text[3]=pr_Sprache.Text(0);
		Sprache.m_Text[4]=pr_Sprache.Text(0);
		Sprache.m_Text[5]=pr_Sprache.Text(0);
		Sprache.m_Text[6]=pr_Sprache.Text(0);
		
		FullScrSel.m_Text[0]=pr_Sprache.Text(130);
		FullScrSel.m_Text[1]=pr_Sprache.Text(129);
		
		for(int n=0;n<AusflSel.m_TextAnzahl;n++)
		{
			AusflSel.m_Text[n]=pr_Sprache.Text(128)+myResReso[n].width+" x "+ myResReso[n].height;
		}
	}
	
	private void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),BG);
		
		if(!ks.OSOK)
		{
			OSText.m_Text=pr_Sprache.Text(147)+"\n"+ks.OS+"\n\n";
			OSText.Paint();
			return;
		}
		// The licence screen is shown only if the version is neither full nor demo; the method
		// returns before the settings UI is drawn.
		if(!ks.Vollversion &! PR_Settings.PC_Demo)
		{
			if(Schirm==0)
			{
				OSText.m_Fontgr=5;
				OSText.m_Text=pr_Sprache.Text(148);
				OSText.Paint();
				
				KS_Button[0].m_Text=pr_Sprache.Text(149);
				KS_Button[1].m_Text=pr_Sprache.Text(150);
				KS_Button[2].m_Text=pr_Sprache.Text(151);
				
				// The code-entry button is drawn only once the block list has been read without
				// error.
				if(ks.SperrListegelesen &! ks.SperrCodeFehler)
				{
					if(KS_Button[0].Paint())
					{
						Schirm=1;
						OSText.m_Text=pr_Sprache.Text(148);
						
					}
				}
				if(KS_Button[1].Paint())
				{
					string Url=string.Empty;
					// Url stays empty unless PR_Settings.PC is set.
					if(PR_Settings.PC)
					{
						if(pr_Sprache.Sprach_ID==0)
						{
							Url="http://www.shop.example/bestellen.php";
						}
						else
						{
							Url="http://www.shop.example/order.php";
						}
					}					
					Application.OpenURL(Url);
				}
				
				if(KS_Button[2].Paint())
				{
					// Demo mode makes the check above false on the next frame, so the settings
					// screen shows.
					PR_Settings.PC_Demo=true;
					PR_Settings.Premium=2;
				}
			}
			else if(Schirm==1)
			{
				KS_Textfeld.m_Fontgr=4;
				KS_Textfeld.m_Groesse=KS_Button[0].m_Groesse;
				
				
				
				// The text field takes the middle half of button 0. With height 90, dSp is 22.5
				// and is cast to 22, so y 200–290 becomes 222–268.
				float dSp=KS_Button[0].m_Groesse.height/4;
				KS_Textfeld.m_Groesse.yMin+=(int)dSp;
				KS_Textfeld.m_Groesse.yMax-=(int)dSp;
				
				
				KS_Textfeld.m_Text=Code;

				KS_Button[1].m_Text=pr_Sprache.Text(152);
				KS_Button[2].m_Text=pr_Sprache.Text(7);

				// After a correct code the field and buttons are hidden, so the code cannot be
				// submitted again.
				if(!freigeschaltet)
				{
					Code=KS_Textfeld.Paint(Code);
				
				
					if(KS_Button[1].Paint())
					{
						if(ks.CodePruefung(Code,true))
						{
							OSText.m_Text=pr_Sprache.Text(154);
							freigeschaltet=true;
							// The success message stays up for 5 seconds before Coderichtig sets
							// the full version, which lets the normal screen appear.
							Invoke("Coderichtig",5);
						}
						else
						{
							OSText.m_Text=pr_Sprache.Text(153);
						}
						
					}
						
					if(KS_Button[2].Paint())
					{
						Schirm=0;
						
					}
				}
				
				OSText.m_Fontgr=5;
				OSText.Paint();
				
			}
			
			
			
			return;
		}
		// Blocks the settings UI until GetStarRes has finished.
		if(!fertig) return;
		if(StartButton.Paint())
		{
			Write_Prefs();
			// 0 means windowed and any other value means full screen.
			if(selVollbild==0)
				{
					try {
						Screen.SetResolution(myResReso[selRes].width,myResReso[selRes].height,false);
						} catch
						{}
				}
				else
				{
					try {
						Screen.SetResolution(myResReso[selRes].width,myResReso[selRes].height,true);
						} catch
						{}
				}
			
			Application.LoadLevel("Splash");
		}
		// An exception from the resolution selector is swallowed, so the other two selectors are
		// still drawn.
		try {
			AusflSel.m_Wert=AusflSel.Paint();
			selRes=AusflSel.m_Wert;
		} catch {}
		
		FullScrSel.m_Wert=FullScrSel.Paint();
		selVollbild=FullScrSel.m_Wert;
		
		Sprache.m_Wert=Sprache.Paint();
		// dSprache starts from the stored value, so this runs only on a real change. It switches
		// the language and relabels every widget.
		if(dSprache!=Sprache.m_Wert)
		{
			dSprache=Sprache.m_Wert;
			pr_Sprache.Sprache_Aendern(dSprache);
			Texte_festlegen();
		}
	}
	
	private void Coderichtig()
	{
		ks.Vollversion=true;
		ks.VollversionDateiSchreiben("Passage4",Code);
	}
	
	private void GetStarRes()
	{
		try {
		Resolution[] resoX = new Resolution[100];
		resoX=Screen.resolutions;
		
		// Two passes: the first counts the modes of at least 800x600 and the second fills the
		// arrays. For 640x480, 800x600 and 1024x768, nn is 2 and 640x480 is dropped.
		int nn=0;
		for(int nx=0;nx<resoX.Length;nx++)
		{
			if(resoX[nx].width>=800 && resoX[nx].height>=600)
			{
				nn++;
			}
		}
			
		myRes=new string[nn];
		myResReso=new Resolution[nn];
		int xy=0;
		selRes=-1;
		for(int nx=0;nx<resoX.Length;nx++)
		{
			if(resoX[nx].width>=800 && resoX[nx].height>=600)
			{
				if(xy<=nn)
				{
					myRes[xy]=resoX[nx].width+" x "+resoX[nx].height;
					myResReso[xy]=resoX[nx];
					if(resoX[nx].width==prefs_width &&resoX[nx].height==prefs_height)
					{
						selRes=xy;
					}
				}
				xy++;
			}
		}
		
		// If no mode matches the stored size, the last entry of the filtered list is selected.
		if(selRes<0 && myRes.Length>0)
		{
			prefs_width=myResReso[myRes.Length-1].width;
			prefs_height=myResReso[myRes.Length-1].height;
			selRes=myRes.Length-1;
		}
		
		AusflSel.m_TextAnzahl=myRes.Length;
		AusflSel.m_Typ=1; // 0 ist fuer Gross-Kleinstechnik. dann sind keine Klickbuttos im feld
		for(int n=0;n<AusflSel.m_TextAnzahl;n++)
		{
			AusflSel.m_Text[n]=pr_Sprache.Text(128)+myResReso[n].width+" x "+ myResReso[n].height;
		}
		AusflSel.m_Wert=selRes;
		
		FullScrSel.m_TextAnzahl=2;
		FullScrSel.m_Typ=1; // 0 ist fuer Gross-Kleinstechnik. dann sind keine Klickbuttos im feld
		FullScrSel.m_Wert=selVollbild;

		Sprache.m_TextAnzahl=7;
		Texte_festlegen();
		Sprache.m_Typ=1; // 0 ist fuer Gross-Kleinstechnik. dann sind keine Klickbuttos im feld
		dSprache=PlayerPrefs.GetInt("9",-1);
		Sprache.m_Wert=dSprache;
		
		fertig=true;
		
		} catch
		{
			Sprache.m_TextAnzahl=7;
			Texte_festlegen();
			Sprache.m_Typ=1; // 0 ist fuer Gross-Kleinstechnik. dann sind keine Klickbuttos im feld
			dSprache=PlayerPrefs.GetInt("9",-1);
			Sprache.m_Wert=dSprache;
			
			fertig=true;
			
		}
		
	}
	
	private void ReadPPrefs()
	{
		prefs_width=PlayerPrefs.GetInt("prefs_widtha");
		prefs_height=PlayerPrefs.GetInt("prefs_heighta");
		// Without stored values, no resolution is selected and full screen (1) is the default.
		selRes=PlayerPrefs.GetInt("resolutiona",-1);
		selVollbild=PlayerPrefs.GetInt("vollbilda",1);
	}
	
	private void Write_Prefs()
	{
		// If selRes is -1 or out of range, the indexing throws; this is caught and logged, and the
		// index and full-screen choice are still saved.
		try {
		prefs_width=myResReso[selRes].width;
		prefs_height=myResReso[selRes].height;
		PlayerPrefs.SetInt("prefs_widtha",prefs_width);
		PlayerPrefs.SetInt("prefs_heighta",prefs_height);
		} catch
		{
			Debug.Log("Aufloesung kann nicht geaendert werden");
		}
		
		PlayerPrefs.SetInt("resolutiona",selRes);
		PlayerPrefs.SetInt("vollbilda",selVollbild);
		
	}
}
