/*
 * Holds the running game state and drives it each frame: Update calls Zeit while InGame, and Zeit
 * shifts deadlines while the game is paused, checks the placing and level timers and hides the
 * marked field. Spielphase is the shared state flag: Steuerung sets it from mouse and keyboard
 * input, and the timer, credit and level checks set it on timeout, bankruptcy or level end.
 * Maus_Position must run before Steuerung, because Steuerung reads the Maus_x, Maus_z, OnMarker
 * and Maus_Hit values it sets. Saving, loading and level setup are handed to PR_Logic_Speichern,
 * PR_Logic_Level and PR_Logic_Stein.
 */
using UnityEngine;

public class PR_Logic_Spiel : MonoBehaviour 
{
	private PR_Logic_Stein Logic_Stein;
	private PR_Logic_Speichern Logic_Speichern;
	
	public PR_Logic_Level Logic_Level;
	
	public	bool InGame = false;
	public	bool Level_Test = false;
	public  string Modus;
	public  int	Modus_ID = 0;
	public  int	Punkte;
	public  float Anfangszeit;
	public  float Verbrauchtezeit = 0.0f;
	public  float Restzeit = 0.0f;
	public  float Pausezeit = 0.0f;
	public  float Anlegzeit = 0.0f;
	public  int	Credit;
	public  int	Rest_Steine;
	public  int	Reihen_Zaehler;
	public	int Stein_Wert_ID;
	public	int	Level_Wert_ID;
	public  int Schwierigkeitsstufe;
	public  int Bonus_Punkte;
	/// <summary>
	/// Phase number read and written across the game: this class sets 2, 3, 4, 7, 8 and 9, and Zeit
	/// treats any value above 1 as paused.
	/// </summary>
	public  int Spielphase;
	public  int Anleg_Zeitlimit;
	public  int Spielzug = 0;
	/// <summary>
	/// 1-based board coordinates under the pointer; 0 means no field or stone was hit.
	/// </summary>
	public	int Maus_x;
	public	int Maus_z;
	private GameObject Maus_Hit;
	private bool Time_Out;
	
	public PR_Menu_GUI Menu_GUI;
	
	public	bool OnMarker = false;
	private PR_Feld Markiertes_Feld;
	
	public PR_FX pr_FX;
	public PR_Tutorial pr_Tutorial;
	
	public bool Zeit_Fehler;
	public bool ZeitwurdeGaladen;
	
	public bool Warnung_gesp;
	
	private PR_InGame_GUI inGameGUI;
	
//--------------------------------------------------------------------------------
// Start
//--------------------------------------------------------------------------------	
	private void Start()
	{
		Warnung_gesp = false;
		Menu_GUI = (PR_Menu_GUI)GameObject.Find("GUI_Token").GetComponent("PR_Menu_GUI");
		Logic_Level = (PR_Logic_Level)GameObject.Find("Logic_Token").GetComponent("PR_Logic_Level");
		Logic_Stein = (PR_Logic_Stein)gameObject.GetComponent("PR_Logic_Stein");
		Logic_Level = (PR_Logic_Level)gameObject.GetComponent("PR_Logic_Level");
		Logic_Speichern = (PR_Logic_Speichern)gameObject.GetComponent("PR_Logic_Speichern");	
		pr_FX = (PR_FX) GetComponent("PR_FX");
		pr_Tutorial = (PR_Tutorial)GetComponent("PR_Tutorial");		
		
		inGameGUI = (PR_InGame_GUI)Menu_GUI.GetComponent("PR_InGame_GUI");
	}
//--------------------------------------------------------------------------------
// Update
//--------------------------------------------------------------------------------	
	private void Update()
	{
		if(InGame == true){Zeit();}
	}
//--------------------------------------------------------------------------------
// Feld Leeren
//--------------------------------------------------------------------------------	
	public	void Feld_Leeren()
	{
		for(int x = 1;x<=12;x++)
		{
			for(int y = 1;y<=8;y++)
			{Logic_Stein.Zuruecksetzen(x,y);}
		}
	}
//--------------------------------------------------------------------------------
// Speichern	
//--------------------------------------------------------------------------------
	public void Speichern()
	{
		// The difficulty level is used as the save slot index, so each level has its own slot; the
		// description is written before the save string.
		Logic_Speichern.Spielstand_Beschreibung(Modus,Schwierigkeitsstufe);
		Logic_Speichern.Spielstand_Speichern(Modus,Schwierigkeitsstufe);
	}
//--------------------------------------------------------------------------------
// Credit Pruefen
//--------------------------------------------------------------------------------	
	public void Credit_Pruefen()
	{
		// Zero or less ends the game: credit is clamped to 0, the slot for this difficulty is
		// erased and phase 8 is set. Credit is capped at 99 at the top.
		if(Credit <= 0)
		{
			Credit = 0;
			Logic_Speichern.Speicher_Leeren(Modus,Schwierigkeitsstufe);
			Spielphase = 8;
			pr_FX.FXSpielen(7,true);
		}
		else if(Credit >= 99)
		{
			Credit = 99;
		}
	}
//--------------------------------------------------------------------------------
// Maus Position
//--------------------------------------------------------------------------------	
	public void Maus_Position()
	{
		OnMarker = false;
		RaycastHit hit_s;
		// Ray from the main camera through the pointer, up to 800 units.
		Ray ray_s = Camera.main.ScreenPointToRay (Input.mousePosition);
		Maus_Hit = null;
		Maus_x = 0;
		Maus_z = 0;
					
		if (Physics.Raycast(ray_s, out hit_s, 800)) 
		{			
  			Maus_Hit = hit_s.transform.gameObject;
			if(Maus_Hit.GetComponent("PR_Feld"))
			{
				PR_Feld Aktfeld = (PR_Feld) Maus_Hit.GetComponent("PR_Feld");
				Maus_x = Aktfeld.Position_X;
				Maus_z = Aktfeld.Position_Z;
				OnMarker = Aktfeld.Markiert;
			}
			// A stone hit overrides the coordinates taken from a field.
			if(Maus_Hit.GetComponent("PR_Stein"))
			{
				PR_Stein Aktstein = (PR_Stein) Maus_Hit.GetComponent("PR_Stein");
				Maus_x = Aktstein.Position_X;
				Maus_z = Aktstein.Position_Z;
			}
		}	
	}
	
//--------------------------------------------------------------------------------
// Steuerung	
//--------------------------------------------------------------------------------	
	public	void Steuerung()
	{
		// A left click on the board acts at once if the field is already marked, if the
		// Doppelklick option is 0 or if a stone was hit. Otherwise the first click on a field only
		// marks it for 2.5 seconds, so placing there needs a second click.
		if(Maus_x!=0 && Maus_z != 0 && Input.GetMouseButtonDown(0))
		{
			if(OnMarker == true || Menu_GUI.pr_Optionen.Doppelklick == 0 || Maus_Hit.GetComponent("PR_Stein")) 
			{
				if(Markiertes_Feld != null)
				{
					Markiertes_Feld.GetComponent<Renderer>().enabled = false;
					Markiertes_Feld.Markiert = false;
				}
				
				// Phase 2 needs an empty cell; stone values 73, 75 and 76 go to phase 3 whether or
				// not the cell is occupied.
				if(Logic_Stein.Stein_Index[Maus_x-1,Maus_z-1] == -1 && Stein_Wert_ID != 73 && Stein_Wert_ID != 75 && Stein_Wert_ID != 76)
				{
					 Spielphase = 2;
				}
				if(Stein_Wert_ID == 73 || Stein_Wert_ID == 75 || Stein_Wert_ID == 76)
				{
					 Spielphase = 3;
				}					
			}
			else if(Maus_Hit.GetComponent("PR_Feld"))
			{
				if(Markiertes_Feld != null)
				{
					Markiertes_Feld.GetComponent<Renderer>().enabled = false;
					Markiertes_Feld.Markiert = false;
				}
				
				Markiertes_Feld = (PR_Feld) Maus_Hit.GetComponent("PR_Feld");
				Markiertes_Feld.GetComponent<Renderer>().enabled = true;
				Markiertes_Feld.Markiert = true;
				Markiertes_Feld.Spawnzeit = Time.time + 2.5f;
			}

		}
		else
		{
			// Without a hit object this branch returns early, so Escape is ignored while the
			// pointer is over nothing.
			if(Maus_Hit == null) {return;}
			// && binds tighter than ||, so Escape works on its own, while the left click has to be
			// on AktionButton.
			if(Maus_Hit.name == "AktionButton" && Input.GetMouseButtonDown(0) || Input.GetKeyDown (KeyCode.Escape))
			{
				Menu_GUI.zum_Menu(1);
				Menu_GUI.Letzter_Modus(true);
				Warnung_gesp = false;
				ZeitwurdeGaladen = false;
			}

			bool Kill = false;
			if(Input.GetMouseButtonDown(1))
			{
				Kill = true;
			}
			
			// A right click anywhere, or a left click on the current stone or its area, discards
			// the current stone and moves to phase 4.
			if((Maus_Hit.name == "Aktueller_Stein" || Maus_Hit.name == "Aktueller_Steinbereich") && Input.GetMouseButtonDown(0) || Kill == true)
			{
				PR_Stein Hit_Stein = (PR_Stein) GameObject.FindWithTag("Aktueller_Stein").GetComponent("PR_Stein");
				Hit_Stein.Kill();
				Zeit_Fehler = false;
				Spielphase = 4;
			}
		}	
	}
	
//--------------------------------------------------------------------------------
// Zeit	
//--------------------------------------------------------------------------------	
	private void Zeit()
	{
		// While Spielphase is above 1, the time since the last frame is added to both deadlines,
		// so they do not run down; Pausezeit is updated every frame, and its initial 0 skips the
		// first frame.
		if(Spielphase > 1 && Pausezeit != 0.0f)
		{
		    Restzeit  += Time.time - Pausezeit;
			Anlegzeit += Time.time - Pausezeit;
		}
		Pausezeit = Time.time;
		Verbrauchtezeit = Time.time - Anfangszeit;
		S_Version_Sperre(Verbrauchtezeit);
		
		// The placing deadline only applies in phase 1 and above difficulty 0; missing it sets
		// Zeit_Fehler and phase 4.
		if(Anlegzeit <= Time.time && Schwierigkeitsstufe != 0 && Spielphase == 1)
		{
			Zeit_Fehler = true;
			Spielphase = 4;
		}
		if(Schwierigkeitsstufe == 0)
		{
			// At difficulty 0 the placing deadline is pushed ahead every frame, so it never
			// expires.
			Anlegzeit = Anleg_Zeitlimit + Time.time;
		}
	
		// In Clear mode an expired level timer costs 5 credits once; Time_Out latches the penalty
		// until the remaining time leaves the expired and warning ranges.
		if(Restzeit-Time.time < 0 && Spielphase > 0 && Modus == "Clear")
		{
			if(ZeitwurdeGaladen == false && Time_Out == false)
			{
				Credit -= 5;
				pr_Tutorial.Spielen(1,true);
				pr_FX.FXSpielen(3,true);
				Credit_Pruefen();
				Time_Out = true;
			}
		}
		else if(Restzeit-Time.time < 21 && Restzeit-Time.time > 20 && Modus == "Clear")
		{
			if(Time_Out == false && Spielphase != 7 && Spielphase != 8 && Spielphase != 9 && Warnung_gesp == false)
			{
				pr_Tutorial.Spielen(2,true);
				Warnung_gesp = true;
			}
		}
		else
		{
			if(Time_Out == true){Time_Out = false;}
		}
				
		if(Markiertes_Feld != null)
		{
			// Hides the marked field once its 2.5 second window has passed.
			if(Markiertes_Feld.Spawnzeit < Time.time)
			{
				Markiertes_Feld.GetComponent<Renderer>().enabled = false;
				Markiertes_Feld.Markiert = false;
			}
		}
	}
	
	/// <summary>
	/// When PR_Settings.Premium is 2 or PC_Demo is set, the play time is capped: Continue at 720 s
	/// and Classic at 1*60*7 = 420 s. Reaching the cap zeroes credit, sets phase 8 and
	/// S_Version_Pop to 2. Clear mode, phases 7 to 9 and a pending timeout are exempt.
	/// </summary>
	private void S_Version_Sperre(float Verbrauchtezeit)
	{
		if(Time_Out == true){return;}
		if(Spielphase == 7 || Spielphase == 8 || Spielphase == 9){return;}
		
		if(Verbrauchtezeit > 0)
		{
			if(PR_Settings.Premium == 2 || PR_Settings.PC_Demo == true)
			{		
				if(Modus != "Clear")
				{
					if(Modus == "Continue")
					{
						if(Verbrauchtezeit > 720 && Spielphase != 8)
						{
							Verbrauchtezeit = 0.0f;
							Credit = 0;

							Spielphase = 8;
							inGameGUI.S_Version_Pop = 2;
							return;
						}
					}
					else if(Modus == "Classic")
					{
						if(Verbrauchtezeit > 1* 60 * 7 && Spielphase != 8)
						{
							Verbrauchtezeit = 0.0f;
							Credit = 0;
							Spielphase = 8;
							inGameGUI.S_Version_Pop = 2;
							return;
						}						
					}
				}		
			}
		}
	}
//--------------------------------------------------------------------------------
// Anfangs Spielstein  
//--------------------------------------------------------------------------------	
	public	void Anfangs_Spielstein()
	{
		Feld_Leeren();
		if(Modus == "Clear")
		{
			// In Clear mode the level is decoded first, so Level_Zeit measures its start stones,
			// and the allowance becomes a deadline from now.
			Logic_Level.Decodierung_Level(Logic_Level.Level[Level_Wert_ID]);
			Restzeit = Logic_Level.Level_Zeit() + Time.time;
		}
		else
		{
			// Random.Range with ints excludes the upper bound, so stone 74 lands at column 6 or 7
			// and row 4 or 5.
			Logic_Stein.Geziehlt_Stein_Setzen(Random.Range(6,8),Random.Range(4,6),74);
		}
	}
//--------------------------------------------------------------------------------
// Setzen Zuruecksetzen  
//--------------------------------------------------------------------------------	
	public	void Zuruecksetzen()
	{
		// Anlege_Zeit runs first, so the placing deadline below uses the limit for the current
		// difficulty.
		Anlege_Zeit();
		Credit = Anfangs_Credit();
		Reihen_Zaehler = 0;
		Anfangszeit = Time.time;
		Anlegzeit = Time.time + Anleg_Zeitlimit;
		Restzeit = 0;
		Spielzug = 0;
		Punkte = 0;
		Rest_Steine = 0;
	}
//--------------------------------------------------------------------------------
// Reststein Ueberpruefung  
//--------------------------------------------------------------------------------		
	public bool Reststein_Ueberpruefung()
	{
		// True only when no start stones remain; also stores their count in Rest_Steine.
		Rest_Steine = 0;
		for(int x = 1;x<=12;x++)
		{
			for(int y = 1;y<=8;y++)
			{
				if(Logic_Stein.Start_Steine_Index[x-1,y-1] == 1)
				{
					Rest_Steine += 1;
				}
			}
		}
		if(Rest_Steine != 0)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// True when no cell holds a stone, with -1 marking an empty cell.
	/// </summary>
	public bool LeerFeld_Ueberpruefung()
	{
		int Steine_Anzahl = 0;
		for(int x = 1;x<=12;x++)
		{
			for(int y = 1;y<=8;y++)
			{
				if(Logic_Stein.Stein_Index[x-1,y-1] != -1)
				{
					Steine_Anzahl += 1;
				}
			}
		}
		if(Steine_Anzahl != 0)
		{
			return false;
		}
		return true;
	}
//--------------------------------------------------------------------------------
// Gewinner Punkte  
//--------------------------------------------------------------------------------	
    	public	void Gewinner_Punkte()
		{
			// 10 points per remaining second, rounded: 12.6 s left gives 13, so 130; no bonus once
			// time has run out.
			if(Restzeit-Time.time > 0)
			{
				Bonus_Punkte = 10 * Mathf.RoundToInt(Restzeit-Time.time);
			}
			else
			{
				Bonus_Punkte = 0;
			}
		}
//--------------------------------------------------------------------------------
// Anfangs Credit  
//--------------------------------------------------------------------------------	
    	public	int Anfangs_Credit()
		{
			// Starting credit drops with difficulty: 30, 25, 20, and 10 for any other level.
			switch(Schwierigkeitsstufe)
			{
				case 0: return 30;
				case 1: return 25;
				case 2: return 20;
				default: return 10;
			}
		}
//--------------------------------------------------------------------------------
// Anlege zeit  
//--------------------------------------------------------------------------------	
    	public void Anlege_Zeit()
		{
			// Only levels 1 and 2 set a limit; other levels keep the previous Anleg_Zeitlimit.
			switch(Schwierigkeitsstufe)
			{
				case 1: Anleg_Zeitlimit = 12;break;
				case 2: Anleg_Zeitlimit = 6;break;
			}
		}
	//--------------------------------------------------------------------------------
	// Level Pruefen  
	//--------------------------------------------------------------------------------	
		public void Level_Pruefen()
		{
			// Phase 9 when Level_Anzahl equals the current index plus 2 (e.g. 50 levels at index
			// 48); otherwise phase 7. Both play effect 6.
			if(Logic_Level.Level_Anzahl == Level_Wert_ID+2)
			{
				Spielphase = 9;
				pr_FX.FXSpielen(6,true);
			}
			else
			{
				Spielphase = 7;
				pr_FX.FXSpielen(6,true);
			}
		}
}
