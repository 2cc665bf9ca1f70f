using UnityEngine;

//Editor Spiellogik

public class PR_Editor_Gamelogic : MonoBehaviour 
{
#region Variablen
	private const string Modus = "Clear";
	private PR_Feld Feld;
	private PR_Stein Stein;
	private PR_Logic_Stein Logic_Stein;
	private PR_Logic_Level Logic_Level;
	private PR_Logic_Spiel Logic_Spiel;
	
	private int Maus_x;				//Aktuelle Position x
	private int Maus_z;				//Aktuelle Position y
	
	public bool Setzen = true;		// Setzen bzw Wegnehmen Schalter (für die Einzelsteinwahl)
	public bool Editieren;
	
	public bool Token = false;
#endregion
	void Start () 
	{
		PR_Main pr_Main = (PR_Main)GameObject.Find("_Main").GetComponent("PR_Main");
		Logic_Stein =  (PR_Logic_Stein)pr_Main.Logic_Token.GetComponent("PR_Logic_Stein");
		Logic_Level =  (PR_Logic_Level)pr_Main.Logic_Token.GetComponent("PR_Logic_Level");
		Logic_Spiel =  (PR_Logic_Spiel)pr_Main.Logic_Token.GetComponent("PR_Logic_Spiel");
	}
	#region Start - Update
	void Update () 
	{
		//Initialisierung der 
		if(!Token)
		{
			Token = true;
		}
		
		switch(Logic_Spiel.Spielphase)
		{
			case 0: Level_Laden(Logic_Spiel.Level_Wert_ID); 
					Logic_Spiel.Spielphase = 1;
					break;
			//Spieleingaben
			case 1: if(Editieren)
						{
							Maus_Position();
							Steuerung();
						}
					break;
			
			// Maus_x and Maus_z are 1-based, hence the -1 for Stein_Index, and -1 in the index
			// marks an empty cell. Stone 74 is placed only on empty cells, and only occupied cells
			// are cleared.
			case 2:	if(Setzen && Logic_Stein.Stein_Index[Maus_x-1,Maus_z-1] == -1){Logic_Stein.Geziehlt_Stein_Setzen(Maus_x,Maus_z,74);}
				else if(!Setzen && Logic_Stein.Stein_Index[Maus_x-1,Maus_z-1] != -1){Logic_Stein.Zuruecksetzen(Maus_x,Maus_z);}
					Logic_Spiel.Spielphase = 1;
					break;
		}
	}
#endregion
	#region Spiellogik-Funktionen
	void Maus_Position()
	{
		Ray ray; ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// The ray reaches 800 units. On a miss the previous position and Setzen stay as they were.
		if(Physics.Raycast(ray,out hit,800))
		{
			GameObject Objekt;
			Objekt = hit.transform.gameObject;
			//Wenn Startfeld
			if(Objekt.GetComponent("PR_Feld"))
			{
				Feld = (PR_Feld)Objekt.GetComponent("PR_Feld");
				Maus_x = Feld.Position_X;
				Maus_z = Feld.Position_Z;
				Setzen = true; 
			}
			//Wenn Stein
			if(Objekt.GetComponent("PR_Stein"))
			{
				// Tested after the field, so an object carrying both components counts as a stone
				// and switches to removing.
				Stein = (PR_Stein)Objekt.GetComponent("PR_Stein");
				Maus_x = Stein.Position_X;
				Maus_z = Stein.Position_Z;
				Setzen = false;
			}
			//Wenn keines von beiden noch Spiellogik
			if(!Objekt.GetComponent("PR_Feld") && !Objekt.GetComponent("PR_Stein"))
			{
				// 0 means no cell. Steuerung then ignores clicks, so phase 2 never sees a 0
				// coordinate from here.
				Maus_x = 0;
				Maus_z = 0;
			}
		}
	}
	//Steuerung
	void Steuerung()
	{
		//Platzieren (EINMAL(!)!!!)
		if(Maus_x !=0 && Maus_z !=0 && Input.GetMouseButtonDown(0))
		{
		//Stein Platzieren
		Logic_Spiel.Spielphase = 2;
		return; }
	}
	#endregion
	#region Allegemeine Funktionen
	public void Speichern()
	{
		string Levelgruppe; Levelgruppe = "";
		for (int i = 0; i < Logic_Level.Level.Length; i++)
		{
		
			if (Logic_Level.Level[i]!=string.Empty)
			{
				// Empty levels are skipped. For example, Level[2] = "X" with all other entries
				// empty gives "2;X\r\nEND".
				Levelgruppe = Levelgruppe + string.Empty + i + ";" + Logic_Level.Level[i] + "\r\n";
				
			}
		}	
		Levelgruppe = Levelgruppe + "END";
		CopytoClipboard(Levelgruppe);
	}
	//Funktion um Text zu kopieren
	private void CopytoClipboard(string derText) //Funktion mit ÜbergabeParemeter "derText" vom Typ string
	{
		TextEditor Text = new TextEditor();	//Variablen Deklaration für den Text, bzw. Textoperationen
		Text.content = new GUIContent(derText);	//ÜbergabeParameter wird an die Text - Var. übergeben
		Text.SelectAll();				//Text wird selektiert
		Text.Copy();				//Und letztendlich! kopiert.
	}
	public void Level_Laden(int Level_Wert_ID)
	{
		// Clears the whole 12 by 8 board, 1-based, before the level is decoded onto it.
		for(int x=1; x<=12; x++)
		{
			for(int z=1; z<=8; z++)
			{
				Logic_Stein.Zuruecksetzen(x,z);
			}
		}
		//Feld Befüllen
			Logic_Level.Decodierung_Level(Logic_Level.Level[Level_Wert_ID]);
	}
	#endregion
}
