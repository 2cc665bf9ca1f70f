/*
 * Drives the in-game 3D heads-up display: each frame it reads the state of the game logic
 * component and writes time, score, lives, a mode-dependent count and a progress bar into display
 * helper objects that paint onto scene objects. References are looked up from the _Main object on
 * the first pass through GUI_3D_Start, after which GUIEinstellen applies the mode icon, background
 * and snow effect. Nothing is shown unless the menu reports screen 99.
 */
using UnityEngine;

public class PR_3D_GUI : MonoBehaviour 
{
	private PR_Logic_Spiel Logic_Spiel;
	private PR_GameObjekt_Token GameObjekt_Token;
	private bool Token = false;
	private PR_GUI_Token GUI_Token;
	private PR_Optionen pr_Optionen;
	
	private PR_Anzeige Zeit;
	private PR_Anzeige Punktestand;
	private PR_ProgressBar Balken;
	private PR_Anzeige Menge;
	private PR_Anzeige Leben;
	
	private PR_Menu_GUI Menu_GUI;
	
	private GameObject dHintergrund;
	
	public GameObject SoftSnow;
	
	/*****************************
	 * Initialisieren
	 ****************************/
	private void GUI_3D_Start()
	{
		// The lookups run only while Logic_Spiel is unset, so repeated calls just reapply the
		// settings in GUIEinstellen.
		if(Logic_Spiel == null)
		{
			dHintergrund = GameObject.Find("Hintergrund");
			
			PR_Main Main = (PR_Main)GameObject.Find("_Main").GetComponent("PR_Main");
			
			Logic_Spiel 		= (PR_Logic_Spiel)Main.Logic_Token.GetComponent("PR_Logic_Spiel");
			GameObjekt_Token 	= (PR_GameObjekt_Token)Main.GameObjekt_Token.GetComponent("PR_GameObjekt_Token");
			GUI_Token 			= (PR_GUI_Token)Main.GUI_Token.GetComponent("PR_GUI_Token");
			
			pr_Optionen			= (PR_Optionen)GUI_Token.GetComponent("PR_Optionen");
			
			Zeit = new PR_Anzeige();
			Punktestand = new PR_Anzeige();
			Balken = new PR_ProgressBar();
			Menge = new PR_Anzeige();
			Leben = new PR_Anzeige();
			
			Menu_GUI = (PR_Menu_GUI)Main.GUI_Token.GetComponent("PR_Menu_GUI");
		}
		
		GUIEinstellen();
	}
	
	private void GUIEinstellen()
	{
		// The game mode picks the icon texture: Clear uses index 0, Classic 1 and Continue 2.
		if(Logic_Spiel.Modus == "Clear")
		{
			GameObjekt_Token.WechselIcon.GetComponent<Renderer>().material.mainTexture = GameObjekt_Token.WechselIconTexture[0];
		}
		if(Logic_Spiel.Modus == "Classic")
		{
			GameObjekt_Token.WechselIcon.GetComponent<Renderer>().material.mainTexture = GameObjekt_Token.WechselIconTexture[1];
		}
		if(Logic_Spiel.Modus == "Continue")
		{
			GameObjekt_Token.WechselIcon.GetComponent<Renderer>().material.mainTexture = GameObjekt_Token.WechselIconTexture[2];
		}
		
		// The menu background is used only when the background object has no texture yet.
		if(dHintergrund.GetComponent<Renderer>().material.mainTexture == null)
		{
			dHintergrund.GetComponent<Renderer>().material.mainTexture = Menu_GUI.BG;
		}
		
		// Snow is active only for background 4 with animations set to 1; the state checks skip
		// SetActive when nothing would change.
		if(pr_Optionen.Hintergrund == 4)
		{
			if(pr_Optionen.Animationen == 1)
			{
				if(!SoftSnow.active)
				{
					SoftSnow.SetActive(true);
				}
			}
			else
			{
				if(SoftSnow.active)
				{
					SoftSnow.SetActive(false);
				}
			}
		}
		else
		{
			if(SoftSnow.active)
			{
					SoftSnow.SetActive(false);
			}
		}
	}

	/*****************************
	 * Updaten
	 ****************************/
	private void Update()
	{
		if(Token == false)
		{
			GUI_3D_Start();
		}
		
		// Any other screen ID leaves the HUD untouched for this frame.
		if(Menu_GUI.Menu_Screen_ID != 99)
		{
			return;
		}
		
		/* Clear 
		 * Zeige die Restzeit und die Leere Steine an */
		if(Logic_Spiel.Modus == "Clear")
		{
			Zeit_3D(true);
			// Clear mode shows Level_Wert_ID plus one, so level ID 0 reads as 1.
			Menge_3D(Logic_Spiel.Level_Wert_ID +1);
		}
		if(Logic_Spiel.Modus == "Classic")
		{
			Zeit_3D(false);
			Menge_3D(Logic_Spiel.Rest_Steine);
		}
		if(Logic_Spiel.Modus == "Continue")
		{
			Zeit_3D(false);
			Menge_3D(Logic_Spiel.Reihen_Zaehler);
		}
		if(Logic_Spiel.Spielphase == 1 && Logic_Spiel.Schwierigkeitsstufe > 0)
		{
			Balken_3D(true);
		}
		else
		{
			Balken_3D(false);
		}
		
		Leben_3D();
		Punktestand_3D();
	}
	
	private void Zeit_3D(bool Zeitvorgabe)
	{
			Zeit.m_Lange = 4;
			
			Zeit.m_Farbe = 2;
			
			float z;
			
			if(Zeitvorgabe)
			{
				// A remaining time of 125.3 s rounds up to 126, giving 2 min and 6 s, stored as
				// 206.
				z = Logic_Spiel.Restzeit - Time.time;
					
				if(Logic_Spiel.Restzeit - Time.time < 0)
				{
					// Clamped to zero, so the countdown never shows negative time.
					z=0;
				}
			
				int int_min = Mathf.CeilToInt(z)/60 % 60;
				int int_sec = Mathf.CeilToInt(z) % 60;
				
				Zeit.m_Punkte = int_min * 100 + int_sec;
			}
			else
			{
				// Elapsed time is shown as hours and minutes: 3725 s gives 1 h and 2 min, stored
				// as 102.
				z = Logic_Spiel.Verbrauchtezeit;
			
				int int_std = Mathf.CeilToInt(z)/3600;
				
				int int_min = Mathf.CeilToInt(z)/60 % 60;
			
				Zeit.m_Punkte = int_std * 100 + int_min;
			}
			
			for(int i = 1; i <= Zeit.m_Lange; i++)
			{
				// Display boxes are filled from index 1, taken from the zero-based output array.
				Zeit.Anzeige_Box[i] = GameObjekt_Token.Ausgabe_Zeit[i-1];
			}
		
			// Time is painted only in game phase 1.
			if(z >= 0 && Logic_Spiel.Spielphase == 1)
			{
				Zeit.Paint_3D();	
			}
	}
	
	private void Punktestand_3D()
	{
		Punktestand.m_Lange = 9;
		
		Punktestand.m_Punkte = Logic_Spiel.Punkte;
		
		for(int i = 1; i <= Punktestand.m_Lange; i++)
		{
			Punktestand.Anzeige_Box[i] = GameObjekt_Token.Ausgabe_Punkte[i-1];	
		}
		
		Punktestand.Paint_3D();
		
	}
	
	private void Balken_3D(bool Paint)
	{
		if(Paint)
		{
			Balken.m_Balken = GameObjekt_Token.Ausgebe_Balken;
			Balken.m_Balken_BG = GameObjekt_Token.Ausgebe_Balken_BG;
			Balken.m_Start_Position	= GameObjekt_Token.Balken_BG_Start_Position;
			Balken.m_Start_Scale	= GameObjekt_Token.Balken_BG_Start_Scale;
			Balken.m_Zeitlimet = Logic_Spiel.Anleg_Zeitlimit;
			Balken.m_Anlegzeit = Logic_Spiel.Anlegzeit;
			Balken.m_Type = 1;
			
			Balken.Paint_3D();
		}
		else
		{
			// With the bar hidden, its background is reset to the stored start position and scale.
			GameObjekt_Token.Ausgebe_Balken_BG.transform.localPosition = GameObjekt_Token.Balken_BG_Start_Position;
			GameObjekt_Token.Ausgebe_Balken_BG.transform.localScale = GameObjekt_Token.Balken_BG_Start_Scale;
		}
	}
	
	private void Leben_3D()
	{
		Leben.m_Lange = 3;
		
		Leben.m_Farbe = 1;
		
		// Lives use their own colour code and the Lebensanzeige flag.
		Leben.m_Punkte = Logic_Spiel.Credit;
		
		Leben.Lebensanzeige = true;
		
		for(int i = 1; i <= Leben.m_Lange; i++)
		{
			Leben.Anzeige_Box[i] = GameObjekt_Token.Ausgabe_Leben[i-1];	
		}
		
		Leben.Paint_3D();
	}
	
	private void Menge_3D(int Wert)
	{
		Menge.m_Lange = 3;
		
		Menge.m_Farbe = 3;
		
		Menge.m_Punkte = Wert;
		
		for(int i = 1; i <= Menge.m_Lange; i++)
		{
			Menge.Anzeige_Box[i] = GameObjekt_Token.Ausgabe_Menge[i-1];
		}
		
		Menge.Paint_3D();
	}
}
