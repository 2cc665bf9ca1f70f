using UnityEngine;

//------------------------------------------
//  laden der Sprache, dann wechseln zum Spiel
//-------------------------------------------
public class splash : MonoBehaviour {
	
	private PR_Label[] MenueLabels = new PR_Label[3];
	public Texture2D logo;
	public Texture2D logonetmin;
	
	// falls keine passende Schriftgröße
	public Font font5; // 42
	public Font font6; // 42
	public Font font7; // 42
	public Font font8; // 42
	public Font font9; // 42
	public Font font10; // 42
	public Font font11; // 42
	public Font font12; // 42
	public Font font13; // 42	// für Windows sinnvoll
	public Font font14; // 42	// für Windows sinnvoll
	public Font font15; // 42	// für Windows sinnvoll
	public Font font16; // 42	// für Windows sinnvoll
	public Font font17; // 42	// für Windows sinnvoll
	public Font font18; // 42	// für Windows sinnvoll
	public Font font19; // 42	// für Windows sinnvoll
	public Font font20; // 42	// für Windows sinnvoll
	
	public Font font32;
	public Font font40;
	public Font font24;
	
	public PR_Sprache sprache;

	#region Grundsätzliches	
	
	// Use this for initialization
	
	void Awake()
	{
		// The language starts after 0.1 s. Start switches scenes after 0.4 s, so the language is
		// started first.
		Invoke("StarteSprache", 0.1f);
	}
	
	void StarteSprache()
	{
		sprache.StartSprache();
	}
	
	void Start()
	{
		for(int i = 0; i < 3; i++)
		{
			MenueLabels[i] = new PR_Label(true);
			MenueLabels[i].m_Fontgr = GetFontgroesse();
			// Labels 0 and 2 are set back to 0 in OnGUI; only label 1 keeps 5.
			MenueLabels[i].m_Alligment = 5;
		}
		
		Invoke("StarteSpiel", 0.4f);
	}

	void StarteSpiel()
	{
		Application.LoadLevel("PR_Game");
	}
	
	#endregion
	
	#region Fensterfunktionen

    /// <summary>
    /// OnGUIs this instance.
    /// Anzeige des Ladebildschirms 
    /// </summary>
    void OnGUI()
	{
		int y = 0;
		y = 0;
		// -1 equals SleepTimeout.NeverSleep. It is set again on every frame.
		Screen.sleepTimeout = -1;	// Gerät geht nicht über Einschaltautomatik aus
		
		// ------------------
		//	Label
		// ------------------
		y = Screen.height / 2 - 150;
		// The heading box is half the height minus 150, so 1080 gives 390. At 340 or less the
		// formula would give 20 or less, so a fixed 40 is used.
		if(Screen.height <= 340)
		{
			y = 40;
		}
		MenueLabels[2].m_Groesse = new Rect(Screen.width / 2 - 150, 5, 300, y);
		MenueLabels[2].m_Text = sprache.Text(117);
		MenueLabels[2].m_Alligment = 0;
		MenueLabels[2].m_Fontgr = GetFontgroesse() + 1;
        MenueLabels[2].Paint();
		
		// ------------------
		//	LogoPassage
		// ------------------
		y += 10;
		// The logo sits 10 px below the heading; the following y += 210 skips the gap and the 200
		// px logo.
		GUI.DrawTexture(new Rect(Screen.width / 2 - 100, y, 200, 200), logo);
		
		// ------------------
		//	CopyRight
		// ------------------
		y += 210;
		if(Screen.height > 340)
		{
			MenueLabels[0].m_Text = sprache.Text(118);
		}
		else
		{
			MenueLabels[0].m_Text = "copyright by Example Games";
		}
		MenueLabels[0].m_Groesse = new Rect(Screen.width / 2 - 150, y, 300, 30);
		MenueLabels[0].m_Alligment = 0;
		MenueLabels[0].m_Fontgr = GetFontgroesse();
		// Small screens get the next larger size, so the font is not too small there.
		if(Screen.height < 340 || Screen.width < 340)
		{
			MenueLabels[0].m_Fontgr++;
		}
        MenueLabels[0].Paint();
		
		// ------------------
		//	LogoBrivaNia
		// ------------------
		y = y + 30;
		MenueLabels[1].m_Fontgr = GetFontgroesse();
		// LOGO_brivania.png:
		if(Screen.height < 340)
		{
			// The short logo variant is used below 340 px height.
			GUI.DrawTexture(new Rect(Screen.width / 2 - 100, y,200, 30), logonetmin);			
		}
		else
		{
			GUI.DrawTexture(new Rect(Screen.width / 2 - 120, y,240, 40), logonetmin);
		}
		
		// ------------------
		//	Label unten
		// ------------------
		y = Screen.height - 50;
		MenueLabels[1].m_Text = "copyright by Example Games";
		MenueLabels[1].m_Groesse = new Rect(Screen.width / 2 - 150, y, 300, 30);
		if(Screen.height > 340)
		{
			MenueLabels[1].Paint();
		}
		
	}
	#endregion
	#region Schriftgröße
	
	/// <summary>
	/// Size depends on the shorter side. Landscape uses the height; portrait and square use the
	/// width. Up to 320 gives 2 and up to 480 gives 3. Landscape up to 640 also gives 3; larger
	/// screens give 4. Examples: 1920x1080 gives 4, 800x480 gives 3.
	/// </summary>
	public int GetFontgroesse()
	{
		int iX = Screen.width;
		int iY = Screen.height;
		int Schriftgroesse = 0;
		
		// Schriftgroesse ist einheitlich, abhängig von der Auflösung
		// z.B. 480x320, dann steht da kleiner Buchstabe, z.B. 3 
		// z.B. 800x480, ok, ggf. steht da Mittel bzw. 4
		//  960x540 steht gr bzw. 5
		// doch 640x480 wäre auch größer
		#region Landscape
		if(iY < iX)
		{			
			if(iY <= 320)
			{
				Schriftgroesse = 2;
			}
			else if(iY <= 480)//                    Samsung Galaxy ACE, Archos 5 Internet Tablet			
			{
				Schriftgroesse = 3;
			}
			else if(iY <= 600)
			{
				Schriftgroesse = 3;
			}
			else if(iY <= 640)
			{
				Schriftgroesse = 3;
			}
			else if(iY <= 720)
			{
				Schriftgroesse = 4;
			}
			else if(iY <= 768)
			{
				Schriftgroesse = 4;
			}
			else if(iY <= 825)
			{
				Schriftgroesse = 4;
			}
			else if(iY <= 960)
			{	
				Schriftgroesse = 4;
			}
			else
			{
				Schriftgroesse = 4;
			}
		}
		else
		{
			// bis 360 passen nicht viele Schriftgrößen rein
			if(iX <= 320)
			{
				Schriftgroesse = 2;
			}
			else if(iX <= 480)
			{
				Schriftgroesse = 3;
			}
			else if(iX <= 600)
			{
				Schriftgroesse = 4;
			}
			else if(iX <= 720)
			{
				Schriftgroesse = 4;
			}
			else if(iX <= 800)
			{
				Schriftgroesse = 4;
			}
			else if(iX <= 854)
			{
				Schriftgroesse = 4;
			}
			else if(iX <= 1024)
			{
				Schriftgroesse = 4;
			}
			else if(iX > 1024)
			{
				Schriftgroesse = 4;
			}
		}
		#endregion
		
		return(Schriftgroesse);
	}
	
	#endregion
}
