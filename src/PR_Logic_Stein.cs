/*
 * Keeps the placed stones of a 12 by 8 board in parallel arrays indexed [x-1, z-1], with x and z
 * starting at 1. It decides whether a stone ID fits a cell and clears full lines and the cells hit
 * by special stones. An ID is turned into a pattern and a symbol by Stein_Eigenschaft, and
 * Stein_Farbmuster turns the pattern into four side colours that Stein_Ueberpruefung_Raster
 * compares with each neighbour. Tokens are found by tags of the form "Stein[x:z]". The line steps
 * need Stein_Reihe_Ueberpruefung to set the shared Reihe first, and removals by special stones
 * finish in Update.
 */
using UnityEngine;






/***********************************************************
 * Die Klasse PR_Logic_Stein regelt den Spielablauf im Speil 
 * betreffenden Zeichensteinpositionierung im Spielfeld
 **********************************************************/
public class PR_Logic_Stein : MonoBehaviour
{
	private PR_Feld Feld;												// Spielfeld
	private PR_Stein Stein;												// Einzelner Stein mit dem gerade sprichwörtlich gearbeitet wird
	private PR_Logic_Spiel Logic_Spiel;									// Klasse zur Regelung des Spieldablaufs
	private PR_GameObjekt_Token GameObjekt_Token;		                // GameObjekt der Griff- und Markierungsstein auf dem Spielfeld
	/// <summary>
	/// Line kind found by Stein_Reihe_Ueberpruefung: 1 is the full 12-cell line along x at one z, 3
	/// is the full 8-cell line along z at one x, and 2 is both. The raise, turn, reset and remove
	/// methods switch on it, so it must be set before they run.
	/// </summary>
	private int Reihe;													// Rückgabewert der Prüfung, ob eine Reihe auf dem Spielfeld fertig gestellt wurde
	/// <summary>
	/// Random_ID and Pool_ID read this and draw again until their result differs from it; this
	/// class never assigns it.
	/// </summary>
	public int Letzter_Stein_Wert;										// Zuletzt gesetzter Spielstein
	/// <summary>
	/// Passed to PR_Stein.Effekt for each stone when a line is removed; Start sets it to 1.
	/// </summary>
	public int Effekt;													// Auflöse-Effekt-Typ bei der Effektauwahl
	/// <summary>
	/// While true, the first Pool_ID call gives out a special stone; Pool_ID clears it at the end
	/// of that call.
	/// </summary>
	private bool EStart;												// Erster Stein !ACHTUNG: NUR FÜR TESTPHASE! 
	private bool AnimL;													// Auflöshanimation an
	/// <summary>
	/// Number of removal slots used in the current animation batch, and also the index of the next
	/// free slot. The slot arrays have three entries.
	/// </summary>
	private int TNummer;												// Mehrstein-Komponentennummer
	/// <summary>
	/// Effect picked for the first stone of a removal batch and reused for the other stones of that
	/// batch.
	/// </summary>
	private int KlickEff;

	// Positions und Eigenschaftswerte des Steins
	public int[,] Stein_Index= new int[12,8];							// Steinnummern (Farbmuster + Symbol) und Leerstellen
	/// <summary>
	/// Side colours per cell, in the order read from Stein_Farbmuster. In
	/// Stein_Ueberpruefung_Raster a 0 matches any colour, and Zuruecksetzen writes -1 into cleared
	/// cells.
	/// </summary>
	public int[,] Stein_Farbe_Oben = new int[12,8];						// Farbe am oberen Seite des als Stein überprüften Steins
	public int[,] Stein_Farbe_Unten = new int[12,8];					// Farbe am unteren Seite des als Stein überprüften Steins
	public int[,] Stein_Farbe_Links = new int[12,8];					// Farbe am linken Seite des als Stein überprüften Steins
	public int[,] Stein_Farbe_Rechts = new int[12,8];					// Farbe am rechten Seite des als Stein überprüften Steins
	public int[,] Stein_Symbole = new int[12,8];						// Symbol im als Stein überprüften Stein
	/// <summary>
	/// A value of 1 marks a start stone. Stein_Positionieren passes this to the token as a flag,
	/// and Zuruecksetzen resets it to 0.
	/// </summary>
	public int[,] Start_Steine_Index= new int[12,8];					// Start-Steine-Rahmenüberprüfungsdaten
	/// <summary>
	/// Holds IDs 1 to 72 after Stein_Pool_Fuellen. Pool_ID and Stein_Pool_Pruefen skip entries that
	/// are 0.
	/// </summary>
	public int[] Stein_Pool= new int[72];								// Steinepool - Arraydaten
	/// <summary>
	/// Pool draws left before Pool_ID gives out a special stone; at 0 or below, the next draw is
	/// special.
	/// </summary>
	public int Naechster_Sonder_Stein = 6; 								// In wieviel Spielzügen folgt ein Sonderstein

	// Auflösanimation
	private bool[] KAnimlaueft=new bool[3];								// Speichert die laufenden Animationen
	/// <summary>
	/// Cell coordinates and token for each running removal animation, one per slot. Update clears
	/// the cell once that token's animation ends.
	/// </summary>
	private int[] Tpos_x=new int[3];									// Speichert die Position x von Steinengruppen
	private int[] TPos_z=new int[3];									// Speichert die Position z von Steinengruppen
	private PR_Stein[] TposStein= new PR_Stein[3];						// Hinzufügen mehrer Stein
	

	/// <summary>
	/// Finds the token spawner by object name and the game logic on the same GameObject. It then
	/// arms the special stone for the first draw and sets the default line-removal effect.
	/// </summary>
	private void Start ()
	{
		GameObjekt_Token = ((PR_GameObjekt_Token)GameObject.Find ("GameObjekt_Token").GetComponent ("PR_GameObjekt_Token"));	// einrichten der GameObjekt-Klasse
		Logic_Spiel = ((PR_Logic_Spiel)gameObject.GetComponent ("PR_Logic_Spiel"));											// einrichten der Spiel_Logic-Klasse
		EStart = true;																						// auskommentieren für Sondersteinessetzung 
		AnimL = false;	
		Effekt = 1;
	}

	/// <summary>
	/// While a removal batch runs, checks each used slot. When a slot's token reports AnimiertKill
	/// true, Zuruecksetzen clears its cell, so the board data still shows the stone until its
	/// animation has finished.
	/// </summary>
	private void Update ()
	{
		if (AnimL) 
		{

			for(int i=0 ; i<TNummer ; i++)
			{
				if(KAnimlaueft[i])
				{
					if(TposStein[i].AnimiertKill())
					{
						Zuruecksetzen(Tpos_x[i], TPos_z[i]);
						KAnimlaueft[i] = false;
					}
				}
			}

			// The batch ends only when all three slots are idle, and TNummer is then rewound for
			// the next batch. In Clear mode the game moves to phase 6.
			if(!KAnimlaueft[0] && !KAnimlaueft[1] && !KAnimlaueft[2])
			{
				AnimL = false;
				TNummer=0;
				if(Logic_Spiel.Modus == "Clear")
				{
					Logic_Spiel.Spielphase = 6;
				}
			}
		}
	}

	// Methode -> Stein_Setzen
	public int Stein_Setzen(int x, int z, int ID)
	{
		// Writes ID into the data arrays only if it fits. The cell needs at least one occupied
		// neighbour (an x count below 4), and the four sides must total 4. The result is 10 per
		// neighbour matched by symbol or colour, and 0 on rejection, so a placed stone never
		// returns 0. Example: one board edge, one symbol match and two colour matches give (1, 1,
		// 2), which is placed and returns 30. No token is spawned here.
		string Stein_Eigenschaft_Pruefung		= Stein_Eigenschaft (ID);
		string[] Stein_Eigenschaft_Pruefung_Arr = Stein_Eigenschaft_Pruefung.Split ('/');
		
		// For ID 15, Stein_Eigenschaft gives "2/3", so the pattern is 2, which is "2,2,2,2", and
		// the symbol is 3.
		string Stein_Farbmuster_Pruefung		= Stein_Farbmuster (int.Parse (Stein_Eigenschaft_Pruefung_Arr [0]));
		int Stein_Symbole_Pruefung				= int.Parse(Stein_Eigenschaft_Pruefung_Arr [1]);
		
		string[] Stein_Farbmuster_Pruefung_Arr	= Stein_Farbmuster_Pruefung.Split (',');
		// The pattern string is ordered top, bottom, right, left, so the right colour is read
		// before the left one.
		int Stein_Farbe_Oben_Pruefung			= int.Parse(Stein_Farbmuster_Pruefung_Arr [0]);
		int Stein_Farbe_Unten_Pruefung			= int.Parse(Stein_Farbmuster_Pruefung_Arr [1]);
		int Stein_Farbe_Rechts_Pruefung			= int.Parse(Stein_Farbmuster_Pruefung_Arr [2]);
		int Stein_Farbe_Links_Pruefung			= int.Parse(Stein_Farbmuster_Pruefung_Arr [3]);
		
		Vector3 Stein_Ueberprueft 				= Stein_Setzen_Ueberpruefung_Anlegbar (x, z, 
		                                     	Stein_Farbe_Oben_Pruefung, Stein_Farbe_Unten_Pruefung, Stein_Farbe_Links_Pruefung, Stein_Farbe_Rechts_Pruefung, Stein_Symbole_Pruefung);

		if (Stein_Ueberprueft.x < 4 && (Stein_Ueberprueft.x + Stein_Ueberprueft.y +Stein_Ueberprueft.z) == 4)
		{
			Stein_Index 		[(x-1),(z-1)] = ID;
			Stein_Farbe_Oben 	[(x-1),(z-1)] = Stein_Farbe_Oben_Pruefung;
			Stein_Farbe_Unten 	[(x-1),(z-1)] = Stein_Farbe_Unten_Pruefung;
			Stein_Farbe_Links 	[(x-1),(z-1)] = Stein_Farbe_Links_Pruefung;
			Stein_Farbe_Rechts [(x-1),(z-1)] = Stein_Farbe_Rechts_Pruefung;
			Stein_Symbole 		[(x-1),(z-1)] = Stein_Symbole_Pruefung;
			return Mathf.RoundToInt(10 * (Stein_Ueberprueft.y + Stein_Ueberprueft.z));
		}
		else
		{
			return 0;
		}
	}

	// Methode -> Stein_Wegnehmen
	public void Stein_Wegnehmen(int x, int z, int ID)
	{
		// Handles a special stone's removal. 73 removes only the target cell, 75 the target and
		// its x neighbours, and 76 the target and its z neighbours. Any other ID removes nothing.
		switch(ID)
		{
			case 73:																// Horizontale Löschung -> 1 Kreis
			Stein_Entfernen(x, z, true);
			break;							
			
			case 75:																// Horizontale Löschung -> 3 Kreise
			for(int i = -1; i <= 1; i++)
			{
				// Skips the positions 0 and 13, which lie just off the board, so at x = 1 only two
				// cells are tried.
				if((x+i) != 0 && (x+i) != 13)
				{
					Stein_Entfernen(x+i, z);
				}
			}
			break;
			
			case 76:																// Vertikale Löschung -> 3 Kreise
			for(int i = -1; i <= 1; i++)
			{
				// Same border guard for the z range 1 to 8, skipping 0 and 9.
				if((z+i) != 0 && (z+i) != 9)
				{
					Stein_Entfernen(x, z+i);
				}
			}
			break;
		}
	}

	// Methode -> Stein_Entfernen
	public void Stein_Entfernen(int x, int z, bool NurEiner = false)
	{
		// Only cells that have a token are queued for removal, and their board data stays until
		// Update sees the animation end. The three slots cover the up to three cells of one
		// special stone.
		GameObject Stein_Entfernt = GameObject.FindWithTag ("Stein["+x+":"+z+"]");
		
		if (Stein_Entfernt != null)
		{
			Stein = ((PR_Stein)Stein_Entfernt.GetComponent ("PR_Stein"));
			
			Tpos_x[TNummer] = x;
			TPos_z[TNummer] = z;
			TposStein[TNummer] = Stein;
			KAnimlaueft[TNummer] = true;
			
			// Only the first stone of a batch picks the effect, so all stones of one 75 or 76
			// removal share it. Random.Range with ints excludes the upper bound, so a single
			// removal picks 0 to 3 and a group picks 0 to 1.
			if(!AnimL)
			{
				if(NurEiner)
				{
					KlickEff = Random.Range(0,4);
				}
				else
				{
					KlickEff = Random.Range(0,2);
				}
			}
			
			TposStein[TNummer].AuflEffekt = KlickEff;
			Logic_Spiel.pr_FX.FXSpielen(5, true);
			TNummer ++;
			AnimL = true;
		}
	}

	// Methode -> Random_Stein_Setzen
	public void Random_Stein_Setzen(int x, int z)
	{
		// Draws random IDs until one fits at (x, z), then stores its data and spawns its token.
		// The loop runs only while the cell holds -1. If the cell is already set on entry, the
		// loop is skipped and the side and symbol entries are written as 0.
		int Stein_Farbe_Oben_Pruefung	= 0;
		int Stein_Farbe_Unten_Pruefung	= 0;
		int Stein_Farbe_Links_Pruefung	= 0;
		int Stein_Farbe_Rechts_Pruefung	= 0;
		int Stein_Symbole_Pruefung		= 0;
		int IDGesetzt 					= 0;
		
		while (Stein_Index [(x-1), (z-1)] == -1)
		{
			IDGesetzt = Random_ID (0);

			// IDs 73, 75 and 76 are drawn again. ID 74 passes, and with pattern 0 and symbol 0 all
			// its sides match anything.
			if(IDGesetzt != 73 && IDGesetzt != 75 && IDGesetzt != 76)
			{
				string Stein_Eigenschaft_Pruefung		= Stein_Eigenschaft (IDGesetzt);
				string[] Stein_Farbmuster_Pruefung_Arr	= new string[2];
				string[] Stein_Farbmuster_Pruefung_Arr1	= new string[4];
				
				Stein_Farbmuster_Pruefung_Arr			= Stein_Eigenschaft_Pruefung.Split ('/');
				string Stein_Farbmuster_Pruefung		= Stein_Farbmuster (int.Parse (Stein_Farbmuster_Pruefung_Arr [0]));
				Stein_Symbole_Pruefung					= int.Parse(Stein_Farbmuster_Pruefung_Arr [1]);
				
				Stein_Farbmuster_Pruefung_Arr1			= Stein_Farbmuster_Pruefung.Split (',');
				Stein_Farbe_Oben_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr1 [0]);
				Stein_Farbe_Unten_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr1 [1]);
				Stein_Farbe_Rechts_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr1 [2]);
				Stein_Farbe_Links_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr1 [3]);
				
				Vector3 Stein_Ueberprueft 				= Stein_Setzen_Ueberpruefung_Anlegbar (x, z, 
				Stein_Farbe_Oben_Pruefung, Stein_Farbe_Unten_Pruefung, Stein_Farbe_Links_Pruefung, Stein_Farbe_Rechts_Pruefung, Stein_Symbole_Pruefung);
				
				// An x of 4 already means the sum is 4, so unlike Stein_Setzen this accepts any
				// fitting cell, including one with no neighbours. The accepted ID's colours stay
				// in the locals because the loop ends right after this assignment.
				if (Stein_Ueberprueft.x == 4 || (Stein_Ueberprueft.x + Stein_Ueberprueft.y +Stein_Ueberprueft.z) == 4)
				{
					Stein_Index [(x-1), (z-1)] = IDGesetzt;
				}
			}
		}
		
		Stein_Farbe_Oben 	[(x-1),(z-1)] = Stein_Farbe_Oben_Pruefung;
		Stein_Farbe_Unten 	[(x-1),(z-1)] = Stein_Farbe_Unten_Pruefung;
		Stein_Farbe_Links 	[(x-1),(z-1)] = Stein_Farbe_Links_Pruefung;
		Stein_Farbe_Rechts [(x-1),(z-1)] = Stein_Farbe_Rechts_Pruefung;
		Stein_Symbole 		[(x-1),(z-1)] = Stein_Symbole_Pruefung;
		
		Stein_Positionieren (x, z);
	}
	
	// Methode -> Geziehlt_Stein_Setzen
	public void Geziehlt_Stein_Setzen(int x, int z, int ID)
	{
		// Places a given ID with the same fit rule as Random_Stein_Setzen, which allows a cell
		// with no neighbours, and spawns its token. A stone that does not fit leaves the board and
		// the tokens unchanged.
		int Stein_Farbe_Oben_Pruefung	= 0;
		int Stein_Farbe_Unten_Pruefung	= 0;
		int Stein_Farbe_Links_Pruefung	= 0;
		int Stein_Farbe_Rechts_Pruefung	= 0;
		int Stein_Symbole_Pruefung		= 0;
		
		string Stein_Eigenschaft_Pruefung		= Stein_Eigenschaft (ID);
		string[] Stein_Farbmuster_Pruefung_Arr	= new string[2];
		string[] Stein_Farbmuster_Pruefung_Arr1	= new string[4];
		
		Stein_Farbmuster_Pruefung_Arr			= Stein_Eigenschaft_Pruefung.Split ('/');
		string Stein_Farbmuster_Pruefung		= Stein_Farbmuster (int.Parse (Stein_Farbmuster_Pruefung_Arr [0]));
		Stein_Symbole_Pruefung					= int.Parse(Stein_Farbmuster_Pruefung_Arr [1]);
		
		Stein_Farbmuster_Pruefung_Arr1			= Stein_Farbmuster_Pruefung.Split (',');
		Stein_Farbe_Oben_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr1 [0]);
		Stein_Farbe_Unten_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr1 [1]);
		Stein_Farbe_Rechts_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr1 [2]);
		Stein_Farbe_Links_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr1 [3]);
		
		Vector3 Stein_Ueberprueft 				= Stein_Setzen_Ueberpruefung_Anlegbar (x, z, 
		Stein_Farbe_Oben_Pruefung, Stein_Farbe_Unten_Pruefung, Stein_Farbe_Links_Pruefung, Stein_Farbe_Rechts_Pruefung, Stein_Symbole_Pruefung);
		
		if (Stein_Ueberprueft.x == 4 || (Stein_Ueberprueft.x + Stein_Ueberprueft.y +Stein_Ueberprueft.z) == 4)
		{
			Stein_Index [(x-1), (z-1)] = ID;
			Stein_Farbe_Oben 	[(x-1),(z-1)] = Stein_Farbe_Oben_Pruefung;
			Stein_Farbe_Unten 	[(x-1),(z-1)] = Stein_Farbe_Unten_Pruefung;
			Stein_Farbe_Links 	[(x-1),(z-1)] = Stein_Farbe_Links_Pruefung;
			Stein_Farbe_Rechts [(x-1),(z-1)] = Stein_Farbe_Rechts_Pruefung;
			Stein_Symbole 		[(x-1),(z-1)] = Stein_Symbole_Pruefung;
			
			Stein_Positionieren (x, z);
		}
	}

	// Methode -> Stein_Positionieren
	private void Stein_Positionieren(int x, int z)
	{
		// Spawns the token for the ID already stored at the cell, so the data arrays must be
		// written before this is called.
		bool StartStein = false;
		
		if(Start_Steine_Index [(x-1),(z-1)] == 1)
		{
			StartStein = true;
		}

		GameObjekt_Token.Stein_Setzen (x, z, Stein_Index [(x-1), (z-1)], StartStein);
	}

	// Methode -> Stein_Reihe_Ueberpruefung
	public bool Stein_Reihe_Ueberpruefung(int x, int z, out int Reihe_ID)
	{
		// Counts cells with an ID above 0 along x at row z (12 cells) and along z at column x (8
		// cells); 0 and -1 both count as empty. Returns true when either line is full and gives
		// the line kind through Reihe_ID.
		int Stein_Reihe_Vertikal 	= 0;
		int Stein_Reihe_Horizontal 	= 0;
		bool Stein_Rueckgabe		= false;

		for (int i = 1; i <= 12; i++)
		{
			if(Stein_Index [(i-1), (z-1)] > 0)
			{
				Stein_Reihe_Vertikal ++;
			}
		}

		for (int i = 1; i <= 8; i++)
		{
			if(Stein_Index [(x-1), (i-1)] > 0)
			{
				Stein_Reihe_Horizontal ++;
			}
		}
		
		//Reihenfolge H1 = 1; H1+R = 2: R = 3
		if(Stein_Reihe_Vertikal == 12 || Stein_Reihe_Horizontal == 8)
		{
			if(Stein_Reihe_Vertikal == 12)
			{
				Reihe = 1;
			}
			else 
			{
				Reihe = 3;
			}
			
			// Two full lines override the single kinds. Example: a full row at z with seven of
			// eight cells filled at column x gives Reihe 1.
			if(Stein_Reihe_Vertikal == 12 && Stein_Reihe_Horizontal == 8)
			{
				Reihe = 2;
			}

			Stein_Rueckgabe = true;
		}
		// When no line is full, Reihe keeps its earlier value and is still passed out in Reihe_ID,
		// so only the boolean result tells whether it applies.
		Reihe_ID = Reihe;
		return Stein_Rueckgabe;
	}

	// Methode -> Stein_Reihe_Vorheben
	public bool Stein_Reihe_Vorheben(int x, int z)
	{	
		// Asks each token of the line to raise and returns true only when every one reports done.
		// A token that cannot be found leaves its entry false, so the call returns false. A Reihe
		// outside 1 to 3 returns true at once.
		switch(Reihe)
		{
			case 1: 
				bool[] Stein_Rueckgabe=new bool[12];
				for(int i = 1; i <= 12; i++)
				{
					Stein_Rueckgabe[i-1] = false;
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+i+":"+z+"]");
					
					if (Stein_Vorhebung != null && Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein_Rueckgabe[i-1] = Stein.Vorheben();
					}
				}
				for (int i = 1; i <= 12; i++)
				{
					if (Stein_Rueckgabe[i-1] == false)
					{
						return false;
					}
				}
				break;
			
			case 2:
				Stein_Rueckgabe=new bool[12+8];
				for(int i = 1; i <= 12 + 8; i++)
				{
					Stein_Rueckgabe[i-1] = false;
					if(i <= 12)
					{
						GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+i+":"+z+"]");
						if (Stein_Vorhebung != null)
						{
							Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
							Stein_Rueckgabe[i-1] = Stein.Vorheben();
						}
					}
					else
					{
						// The second part walks the line along z at column x; ic is the 1-based z
						// of each cell.
						int ic = i-12;
						GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+x+":"+ic+"]");

						if (Stein_Vorhebung != null)
						{
							// The crossing cell was already raised in the first part, so it is
							// marked done without a second Vorheben call.
							if(z != ic)
							{
								Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
								Stein_Rueckgabe[i-1] = Stein.Vorheben();
							}
							else
							{
								Stein_Rueckgabe[i-1] = true;
							}
						}
					}
				}
				for (int i = 1; i <= 12 + 8; i++)
				{
					if (Stein_Rueckgabe[i-1] == false)
					{
						return false;
					}
				}
				break;
			
			case 3:
				Stein_Rueckgabe=new bool[8];
				for(int i = 1; i <= 8; i++)
				{
					Stein_Rueckgabe[i-1] = false;
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+x+":"+i+"]");
					
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein_Rueckgabe[i-1] = Stein.Vorheben();
					}
				}
				
				for (int i = 1; i <= 8; i++)
				{
					if (Stein_Rueckgabe[i-1] == false)
					{
						return false;
					}
				}
				break;
		}
		return true;
	}

	// Methode -> Stein_Reihe_Drehen
	public bool Stein_Reihe_Drehen(int x, int z)
	{	
		// Turns each token of the line and stops at the first one that is not done, returning
		// false; tokens later in the line are not turned in that call. Tokens that cannot be found
		// are skipped. Only when all report done are their turn states reset through
		// Stein_Reihe_Zuruecksetzen.
		switch(Reihe)
		{
			case 1: 
				bool[] Stein_Rueckgabe=new bool[12];
				for(int i = 1; i <= 12; i++)
				{
					Stein_Rueckgabe[i-1]=false;
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+i+":"+z+"]");
						
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein_Rueckgabe[i-1] = Stein.Drehen(true);
						if(Stein_Rueckgabe[i-1] == false)
						{
							return false;
						}
					}
				}
				break;
				
			case 2:
				Stein_Rueckgabe=new bool[12+8];
				for(int i = 1; i <= 12; i++)
				{
					Stein_Rueckgabe[i-1]=false;
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+i+":"+z+"]");
					
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein_Rueckgabe[i-1] = Stein.Drehen(true);
						if(Stein_Rueckgabe[i-1] == false)
						{
							return false;
						}
					}
				}
				// The line along z turns with Drehen(false), unlike the row, which uses true. The
				// crossing cell is turned in both loops and also gets One_Fame.
				for(int i = 1; i <= 8; i++)
				{
					Stein_Rueckgabe[i+12-1]=false;
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+x+":"+i+"]");
					
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein_Rueckgabe[i+12-1] = Stein.Drehen(false);
						if(i == z)
						{
							Stein.One_Fame();
						}
						if(Stein_Rueckgabe[i+12-1] == false)
						{
							return false;
						}
					}
				}
				break;
				
			case 3:
				Stein_Rueckgabe=new bool[8];
				for(int i = 1; i <= 8; i++)
				{
					Stein_Rueckgabe[i-1]=false;
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+x+":"+i+"]");
						
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein_Rueckgabe[i-1] = Stein.Drehen(false);
						if(Stein_Rueckgabe[i-1] == false)
						{
							return false;
						}
					}
				}
				break;
		}
		Stein_Reihe_Zuruecksetzen (x, z);
		return true;
	}

	// Methode -> Stein_Reihe_Zuruecksetzen
	public void Stein_Reihe_Zuruecksetzen(int x, int z)
	{
		
		// Sets Drehung to 0 and OneFame to true on every token of the line kind in Reihe; in case
		// 2 the crossing cell is visited twice.
		switch(Reihe)
		{
			case 1: 
				for(int i = 1; i <= 12; i++)
				{
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+i+":"+z+"]");
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein.Drehung 	= 0;
						Stein.OneFame 	= true;
					}
				}
				break;
			
			case 2:
				for(int i = 1; i <= 12; i++)
				{
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+i+":"+z+"]");
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein.Drehung 	= 0;
						Stein.OneFame 	= true;
					}
				}
				for(int i = 1; i <= 8; i++)
				{
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+x+":"+i+"]");
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein.Drehung 	= 0;
						Stein.OneFame 	= true;
					}
				}
				break;
				
			case 3:
				for(int i = 1; i <= 8; i++)
				{
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+x+":"+i+"]");
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein.Drehung 	= 0;
						Stein.OneFame 	= true;
					}
				}
				break;
		}
	}

	// Methode -> Stein_Reihe_Wegnehmen
	public bool Stein_Reihe_Wegnehmen(int x, int z)
	{		
		// Runs Effekt on each token of the line and clears each cell through Zuruecksetzen as soon
		// as its token reports done. The first token that is not done makes the call return false,
		// and the tokens after it are not reached in that call. Cells without a token are skipped
		// and not cleared.
		switch(Reihe)
		{
			case 1: 
				bool[] Stein_Rueckgabe=new bool[12];
				for(int i = 1; i <= 12; i++)
				{
					Stein_Rueckgabe[i-1]=false;
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+i+":"+z+"]");
					
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein_Rueckgabe[i-1] = Stein.Effekt(Effekt);
						if(Stein_Rueckgabe[i-1] == false)
						{
							return false;
						}
						Zuruecksetzen(i, z);
					}
				}
				break;
				
			case 2:
				Stein_Rueckgabe=new bool[12+8];
				for(int i = 1; i <= 12; i++)
				{
					Stein_Rueckgabe[i-1]=false;
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+i+":"+z+"]");

					// The crossing cell is left to the second loop, so its data is cleared once,
					// through Zuruecksetzen(x, i) with i equal to z.
					if (Stein_Vorhebung != null && i != x)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein_Rueckgabe[i-1] = Stein.Effekt(Effekt);
						if(Stein_Rueckgabe[i-1] == false)
						{
							return false;
						}
						Zuruecksetzen(i, z);
					}
					else
					{
						Stein_Rueckgabe[i-1] = true;
					}
				}

				for(int i = 1; i <= 8; i++)
				{
					Stein_Rueckgabe[i+12-1]=false;
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+x+":"+i+"]");
					
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein_Rueckgabe[i+12-1] = Stein.Effekt(Effekt);
						if(Stein_Rueckgabe[i+12-1] == false)
						{
							return false;
						}
						Zuruecksetzen(x, i);
					}
				}
				break;
				
			case 3:
				Stein_Rueckgabe=new bool[8];
				for(int i = 1; i <= 8; i++)
				{
					Stein_Rueckgabe[i-1]=false;
					GameObject Stein_Vorhebung = GameObject.FindWithTag ("Stein["+x+":"+i+"]");
					
					if (Stein_Vorhebung != null)
					{
						Stein = ((PR_Stein)Stein_Vorhebung.GetComponent ("PR_Stein"));
						Stein_Rueckgabe[i-1] = Stein.Effekt(Effekt);
						if(Stein_Rueckgabe[i-1] == false)
						{
							return false;
						}
						Zuruecksetzen(x, i);
					}
				}
				break;
		}
		return true;
	}

	// Methode -> Stein_Reihe_Punkte
	public int Stein_Reihe_Punkte(int Reihe_ID)
	{
		// Points per line kind: 300 for the full 12-cell row, 200 for the full 8-cell column, 500
		// for both. Any other value gives 0.
		switch(Reihe_ID)
		{
		case 1: 
			return 300;
			
		case 2:
			return 500;
			
		case 3:
			return 200;

		default:
			return 0;
		}
	}

	// Methode -> Stein_Weggeben

	public bool Stein_Weggeben(int ID)
	{
		// Tests ID against every empty cell with the Stein_Setzen rule, which needs at least one
		// neighbour and all sides fitting. It sets a Kreuz_Setzen marker on each fitting cell and
		// returns whether any cell fits. Results go into a local grid first, and the markers are
		// set in a second pass.
		int[,] Feldbelegungs_Test=new int[12,8];	

		int Stein_Farbe_Oben_Pruefung	= 0;
		int Stein_Farbe_Unten_Pruefung	= 0;
		int Stein_Farbe_Links_Pruefung	= 0;
		int Stein_Farbe_Rechts_Pruefung	= 0;
		int Stein_Symbole_Pruefung		= 0;

		bool Ueberpruefung_Anlegbar 		= false;

		for (int x = 1; x <= 12; x++)
		{
			for (int z = 1; z <= 8; z++)
			{
				Feldbelegungs_Test[x-1,z-1] = 0;	

				if (Stein_Index [(x-1), (z-1)] == -1)
				{
					// The ID's properties do not depend on the cell but are decoded again for each
					// empty cell.
					string Stein_Eigenschaft_Pruefung		= Stein_Eigenschaft (ID);
					string[] Stein_Eigenschaft_Pruefung_Arr	= new string[2];
					string[] Stein_Farbmuster_Pruefung_Arr	= new string[4];
					
					Stein_Eigenschaft_Pruefung_Arr			= Stein_Eigenschaft_Pruefung.Split ('/');
					string Stein_Farbmuster_Pruefung		= Stein_Farbmuster (int.Parse (Stein_Eigenschaft_Pruefung_Arr [0]));
					
					Stein_Farbmuster_Pruefung_Arr			= Stein_Farbmuster_Pruefung.Split (',');
					Stein_Farbe_Oben_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr [0]);
					Stein_Farbe_Unten_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr [1]);
					Stein_Farbe_Rechts_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr [2]);
					Stein_Farbe_Links_Pruefung				= int.Parse(Stein_Farbmuster_Pruefung_Arr [3]);
					Stein_Symbole_Pruefung					= int.Parse(Stein_Eigenschaft_Pruefung_Arr [1]);
					
					Vector3 Stein_Ueberprueft 				= Stein_Setzen_Ueberpruefung_Anlegbar (x, z, 
					Stein_Farbe_Oben_Pruefung, Stein_Farbe_Unten_Pruefung, Stein_Farbe_Links_Pruefung, Stein_Farbe_Rechts_Pruefung, Stein_Symbole_Pruefung);
					
					if (Stein_Ueberprueft.x < 4 && (Stein_Ueberprueft.x + Stein_Ueberprueft.y +Stein_Ueberprueft.z) == 4)
					{
						Feldbelegungs_Test[(x-1),(z-1)] = 1;	
					}
				}
			}
		}

		for (int x = 1; x <= 12; x++)
		{
			for (int z = 1; z <= 8; z++)
			{
				if(Feldbelegungs_Test[(x-1),(z-1)]==1)	
				{
					Ueberpruefung_Anlegbar = true;
					GameObjekt_Token.Kreuz_Setzen(x, z);
				}
			}
		}

		return Ueberpruefung_Anlegbar;
	}

	// Methode -> Stein_Setzen_Ueberpruefung_Anlegbar
	public Vector3 Stein_Setzen_Ueberpruefung_Anlegbar(int x, int z, int up, int down, int left, int right, int Symbole)
	{
		// Adds one result per side of (x, z): x counts empty neighbours and board edges, y counts
		// symbol matches and z counts colour matches. A side whose colours clash adds nothing, so
		// a total of 4 means every side is acceptable. Example: at (1, 1), with the cell at x+1
		// empty and a colour match at z+1, the result is (3, 0, 1), and Stein_Setzen would return
		// 10.
		Vector3 Ueberpruefung_ToSet = new Vector3 (0, 0, 0);

		// Cells off the low border check both low neighbours. On x = 1 or z = 1 the missing side
		// counts as an edge (x + 1), so no index below 0 is read.
		if (x != 1 && z != 1)
		{
			Ueberpruefung_ToSet += Stein_Ueberpruefung_Raster (x, z, Symbole, up, down, left, right, 1);				// links
			Ueberpruefung_ToSet += Stein_Ueberpruefung_Raster (x, z, Symbole, up, down, left, right, 3);				// unten
		}
		else 
		{
			if(x > 1)
			{
				Ueberpruefung_ToSet += Stein_Ueberpruefung_Raster (x, z, Symbole, up, down, left, right, 3);				// unten
			}
			else
			{
				Ueberpruefung_ToSet += new Vector3 (1, 0, 0);
			}
			
			if(z > 1)
			{
				Ueberpruefung_ToSet += Stein_Ueberpruefung_Raster (x, z, Symbole, up, down, left, right, 1);				// links
			}
			else
			{
				Ueberpruefung_ToSet += new Vector3 (1, 0, 0);
			}
		}

		// Same on the high side: on x = 12 or z = 8 the missing neighbour counts as an edge.
		if (x != 12 && z != 8)
		{
			Ueberpruefung_ToSet += Stein_Ueberpruefung_Raster (x, z, Symbole, up, down, left, right, 2);				// rechts
			Ueberpruefung_ToSet += Stein_Ueberpruefung_Raster (x, z, Symbole, up, down, left, right, 4);				// oben
		}
		else 
		{
			if(x < 12)
			{
				Ueberpruefung_ToSet += Stein_Ueberpruefung_Raster (x, z, Symbole, up, down, left, right, 4);				// oben
			}
			else
			{
				Ueberpruefung_ToSet += new Vector3 (1, 0, 0);
			}
			
			if(z < 8)
			{
				Ueberpruefung_ToSet += Stein_Ueberpruefung_Raster (x, z, Symbole, up, down, left, right, 2);				// rechts
			}
			else
			{
				Ueberpruefung_ToSet += new Vector3 (1, 0, 0);
			}
		}

		return Ueberpruefung_ToSet;
	}

	// Methode -> Stein_Ueberpruefung_Raster
	public Vector3 Stein_Ueberpruefung_Raster(int x, int z, int s, int o, int u, int l, int r, int nachbar)
	{
		// nachbar selects which cell of the 0-based arrays is read: 1 reads (x, z-1), 2 reads (x,
		// z+1), 3 reads (x-1, z) and 4 reads (x+1, z). An empty neighbour counts in x and a shared
		// non-zero symbol in y. Otherwise the facing colours count in z if they are equal or
		// either of them is 0.
		int X_Nachbar = 0;
		int Z_Nachbar = 0;

		switch(nachbar)
		{
		case 1:
			X_Nachbar = 1;
			Z_Nachbar = 2;
			break;
		
		case 2:
			X_Nachbar = 1;
			Z_Nachbar = 0;
			break;
		
		case 3:
			X_Nachbar = 2;
			Z_Nachbar = 1;
			break;
			
		case 4:
			X_Nachbar = 0;
			Z_Nachbar = 1;
			break;
		}
		Vector3 Ueberpruefung = new Vector3 (0, 0, 0);
		
		// The -1 check runs first, so the -1 colours written by Zuruecksetzen are never compared.
		if (Stein_Index [(x - X_Nachbar), (z - Z_Nachbar)] == -1)
		{		
			Ueberpruefung.x += 1;
		}
		else if (s == Stein_Symbole [(x - X_Nachbar), (z - Z_Nachbar)] && Stein_Symbole [(x - X_Nachbar), (z - Z_Nachbar)] != 0)
		{
			Ueberpruefung.y += 1;
		}
		else
		{	
			switch(nachbar)
			{
				// The candidate's bottom colour faces the top colour of the cell at z+1. In the
				// same way, top faces bottom at z-1, right faces left at x+1, and left faces right
				// at x-1. Example: a candidate bottom of 6 against a neighbour top of 0 fits, but
				// 6 against 2 adds nothing.
				case 2:
				if (u == Stein_Farbe_Oben [(x - X_Nachbar), (z - Z_Nachbar)] || u == 0 || Stein_Farbe_Oben [(x - X_Nachbar), (z - Z_Nachbar)] == 0)
				{
					Ueberpruefung.z += 1;
				}
				break;
				
				case 1:
				if (o == Stein_Farbe_Unten [(x - X_Nachbar), (z - Z_Nachbar)] || o == 0 || Stein_Farbe_Unten [(x - X_Nachbar), (z - Z_Nachbar)] == 0)
				{
					Ueberpruefung.z += 1;
				}
				break;
				
				case 4:
				if (r == Stein_Farbe_Links [(x - X_Nachbar), (z - Z_Nachbar)] || r == 0 || Stein_Farbe_Links [(x - X_Nachbar), (z - Z_Nachbar)] == 0)
				{
					Ueberpruefung.z += 1;
				}
				break;
				
				case 3:
				if (l == Stein_Farbe_Rechts [(x - X_Nachbar), (z - Z_Nachbar)] || l == 0 || Stein_Farbe_Rechts [(x - X_Nachbar), (z - Z_Nachbar)] == 0)
				{
					Ueberpruefung.z += 1;
				}
				break;
			}
		}
		return Ueberpruefung;
	}

	// Methode -> Zuruecksetzen
	public void Zuruecksetzen(int x, int z)
	{
		// Marks the cell empty (-1), sets the symbol to 0, the colours to -1 and the start flag to
		// 0. It then kills the token tagged for that cell, if one exists.
		Stein_Index[(x-1),(z-1)] 		= -1;
		Stein_Symbole[(x-1),(z-1)] 	= 0;
		Stein_Farbe_Oben[(x-1),(z-1)] 	= -1;
		Stein_Farbe_Unten[(x-1),(z-1)] 	= -1;
		Stein_Farbe_Links[(x-1),(z-1)] 	= -1;
		Stein_Farbe_Rechts[(x-1),(z-1)] = -1;
		Start_Steine_Index[(x-1),(z-1)] = 0;
												
		GameObject Stein_Entfernt = GameObject.FindWithTag ("Stein["+x+":"+z+"]");
		if (Stein_Entfernt != null)
		{
			Stein = ((PR_Stein)Stein_Entfernt.GetComponent ("PR_Stein"));
			Stein.Kill();
		}
	}

	// Methode -> Stein_Pool_Fuellen
	public void Stein_Pool_Fuellen()
	{
		// Refills the pool with IDs 1 to 72 and stores their count, 72, in Rest_Steine.
		for (int i = 0; i < 72; i++)
		{
			Stein_Pool[i] = i + 1;
		}

		Logic_Spiel.Rest_Steine = Stein_Pool_Pruefen ();
	}

	// Methode -> Stein_Pool_Pruefen
	public int Stein_Pool_Pruefen()
	{
		// Counts the non-zero pool entries.
		int Anzahl = 0;
		for (int i = 0; i < 72; i++)
		{
			if(Stein_Pool[i] != 0)
			{
				Anzahl ++;
			}
		}
		return Anzahl;
	}
	
	// NächsterStein
	public int Naechster_Stein(int Zufall)
	{
		// Raises the move counter before drawing, so Random_ID already sees the new value. Zufall
		// picks the source: 0 draws from the pool, 1 calls Random_ID(2), 2 calls Random_ID(0), and
		// any other value gives ID 0. The ID is spawned through Stein_Erzeugen and returned.
		Logic_Spiel.Spielzug ++;

		int Stein_ID = 0;
		
		switch (Zufall)
		{
			case 0:
				Stein_ID = Pool_ID ();
				break;
					
			case 1:
				Stein_ID = Random_ID (2);
				break;
			
			case 2:
				Stein_ID = Random_ID (0);
				break;
		}

		GameObjekt_Token.Stein_Erzeugen (Stein_ID);

		// On difficulty above 0 the placement deadline becomes the current time plus the limit.
		if(Logic_Spiel.Schwierigkeitsstufe > 0)
		{
			Logic_Spiel.Anlegzeit = Logic_Spiel.Anleg_Zeitlimit + Time.time;
		}
		
		// IDs 73, 75 and 76 start tutorial entry 3.
		if(Stein_ID == 73 || Stein_ID == 75 || Stein_ID == 76)
		{
			Logic_Spiel.pr_Tutorial.Spielen(3, false);
		}

		return Stein_ID;
	}
	// Random_ID
	private int Random_ID(int Stein_Art)
	{
		// Rolls two six-sided dice and picks an ID range by their sum, repeating until the ID
		// differs from Letzter_Stein_Wert. Random.Range with ints excludes its maximum, so (1, 73)
		// gives 1 to 72 and (73, 145) gives 73 to 144.
		int ID_Zahl 		= 0;
		int W6_Sum 			= 0;

		// On move 1 a plain stone from 1 to 72 is returned, except for Stein_Art 1 with 20 or
		// fewer stones left.
		if (Logic_Spiel.Spielzug == 1)
		{
			if(Stein_Art != 1 || Logic_Spiel.Rest_Steine > 20)
			{
				return Random.Range(1, 73);
			}
		}

		do 
		{
			int[] W6_Wurf= new int[2];		
			W6_Wurf[0] = Random.Range (1, 7);
			W6_Wurf[1] = Random.Range (1, 7);	
			W6_Sum = W6_Wurf[0] + W6_Wurf[1];
			
			switch (Stein_Art) 
			{
				// Sums 3, 4, 10 and 11 (10 of 36 outcomes) give 73 to 144, and sums 2 and 12 (2 of
				// 36) give 73 to 75. The other 24 of 36 give 1 to 72.
				case 0:
				switch(W6_Sum)
				{
					default:
					ID_Zahl = Random.Range (1, 73);
					break;
					
					case 3:
					case 4:
					case 10:
					case 11:
					ID_Zahl = Random.Range (73, 145);
					break;
					
					case 2:
					case 12:
					ID_Zahl = Random.Range (73, 76);
					break;
				}
				break;
	
				// Only sums 10 and 11 (5 of 36) give 73 to 144, and 12 (1 of 36) gives 73 to 75,
				// so 30 of 36 draws give 1 to 72.
				case 2:
				switch(W6_Sum)
				{
					default:
					ID_Zahl = Random.Range (1, 73);
					break;
					
					case 10:
					case 11:
					ID_Zahl = Random.Range (73, 145);
					break;
					
					case 12:
					ID_Zahl = Random.Range (73, 76);
					break;
				}
				break;

				// Sums 5 and 9 give 73 (8 of 36 together), 6 gives 75 (5 of 36), 7 gives 74 (6 of
				// 36) and 8 gives 76 (5 of 36). The other 12 of 36 give 77 to 144.
				case 1:
				switch(W6_Sum)
				{
					default:
					ID_Zahl = Random.Range (77, 145);
					break;
					
					case 5:
						ID_Zahl = 73;
					break;
					
					case 6:
						ID_Zahl = 75;
					break;
					
					case 7:
						ID_Zahl = 74;
					break;
					
					case 8:
						ID_Zahl = 76;
					break;
						
					case 9:
						ID_Zahl = 73;
					break;
				}
				break;
			}
		} while (Letzter_Stein_Wert == ID_Zahl);
		
		return ID_Zahl;
	}



	// Pool_ID
	private int Pool_ID()
	{
		// Gives a plain pool stone and counts Naechster_Sonder_Stein down by one. When the count
		// is at 0 or below, it instead gives a special stone from Random_ID(1) and restarts the
		// countdown.
		int Stein_ID 							= 0;

		// A countdown still at 6 drops to 0 on the first call (EStart) or when fewer than 5 stones
		// are left. If Spielzug is 1 and more than 20 stones are left, Random_ID(1) still returns
		// a plain 1 to 72.
		if(Naechster_Sonder_Stein == 6)
		{
			if (Logic_Spiel.Rest_Steine < 5 || EStart)
			{
				Naechster_Sonder_Stein = 0;
			}
		}

		if (Naechster_Sonder_Stein <= 0)
		{
			Stein_ID = Random_ID(1) ;
		
			// Below 5 remaining stones the countdown is set to 1, so plain and special draws
			// alternate. Because the upper bound is exclusive, difficulty 0 draws 5 to 10,
			// difficulty 1 draws 8 to 13 and difficulty 2 draws 10 to 15. For any other difficulty
			// the countdown stays at or below 0, and every draw is special.
			if (Logic_Spiel.Rest_Steine < 5)
			{
				Naechster_Sonder_Stein = 1;
			}
			else
			{
				if(Logic_Spiel.Schwierigkeitsstufe == 0)
				{
					Naechster_Sonder_Stein = Random.Range (5, 11);
				}
				else if(Logic_Spiel.Schwierigkeitsstufe == 1)		//EASY
				{
					Naechster_Sonder_Stein = Random.Range (8, 14);
				}
				else if(Logic_Spiel.Schwierigkeitsstufe == 2)		//NORMAL
				{
					Naechster_Sonder_Stein = Random.Range (10, 16);
				}
			}	
		}
		else 
		{
			// Picks random pool slots until one is non-zero, and draws again while the ID equals
			// Letzter_Stein_Wert. The chosen entry is left in the pool.
			do 
			{
				int Pool_Select = 0;
				do
				{
					Pool_Select = Random.Range (0, 72);
				}
				while (Stein_Pool[Pool_Select] == 0);
		
				Stein_ID= Stein_Pool [Pool_Select];
			}
			while (Stein_ID == Letzter_Stein_Wert);
		
			Naechster_Sonder_Stein--;
		}
		
		EStart = false;												// auskommentieren für Sondersteinessetzung 

		return Stein_ID;
	}

	// Methode -> Stein_Entfernen_Sonderstein
	public bool Stein_Entfernen_Sonderstein(int x, int z)
	{
		// Checks whether the special stone in Logic_Spiel.Stein_Wert_ID would hit anything at (x,
		// z), and if so removes through Stein_Wegnehmen. Returns whether it fired. Any value other
		// than -1 counts as occupied, and IDs other than 73, 75 and 76 return false.
		bool Punkterucfkgabe = false;
		switch(Logic_Spiel.Stein_Wert_ID)
		{
			case 73:
				if (Stein_Index [(x-1), (z-1)] != -1)
				{
					Punkterucfkgabe = true;
				}
			break;
	
			case 75:
				// For 75 the cell and its x neighbours are checked, with only one neighbour at x =
				// 1 or x = 12. The indexes are 0-based, so x+0 is the cell at x+1 and x-2 is the
				// cell at x-1.
				switch(x)
				{
					case 1:
					if(Stein_Index [(x-1), (z-1)] != -1 || Stein_Index [(x+0), (z-1)] != -1)
					{
						Punkterucfkgabe = true;
					}
					break;
					
					case 12:
					if(Stein_Index [(x-1), (z-1)] != -1 || Stein_Index [(x-2), (z-1)] != -1)
					{
						Punkterucfkgabe = true;
					}
					break;
					
					default:
					if(Stein_Index [(x+0), (z-1)] != -1 || Stein_Index [(x-1), (z-1)] != -1 || Stein_Index [(x-2), (z-1)] != -1)
					{
						Punkterucfkgabe = true;
					}
					break;
				}
			break;
	
			case 76:
				// 76 does the same along z, with z = 1 and z = 8 as the borders.
				switch(z)
				{
					case 1:
					if(Stein_Index [(x-1), (z-1)] != -1 || Stein_Index [(x-1), (z+0)] != -1)
					{
						Punkterucfkgabe = true;
					}
					break;
					
					case 8:
					if(Stein_Index [(x-1), (z-1)] != -1 || Stein_Index [(x-1), (z-2)] != -1)
					{
						Punkterucfkgabe = true;
					}
					break;
					
					default:
					if(Stein_Index [(x-1), (z+0)] != -1 || Stein_Index [(x-1), (z-1)] != -1 || Stein_Index [(x-1), (z-2)] != -1)
					{
						Punkterucfkgabe = true;
					}
					break;
				}
			break;
		}

		if (Punkterucfkgabe)
		{
			Stein_Wegnehmen (x, z, Logic_Spiel.Stein_Wert_ID);
		}
		
		return Punkterucfkgabe;
	}


	// Methode -> Stein_Eigenschaft
	private string Stein_Eigenschaft(int ID)
	{
		// Returns "pattern/symbol" for an ID. IDs 1 to 72 use pattern (ID-1)/12+1 and symbol
		// (ID-1)%12+1, so ID 30 gives "3/6". IDs 73 to 76 give "0/0", and IDs 77 to 144 give
		// pattern ID-70 with symbol 0. Any other ID, 0 included, gives "0/0".
		int Farbe = 0;
		int Typ = 0;
		switch (ID)
		{
			case 0: 				//<- Stein_ID Liste
				Farbe = 0;
				Typ = 0;
				break;

			case 1: 
				Farbe = 1;
				Typ = 1;
				break;

			case 2: 	
				Farbe = 1;
				Typ = 2;
				break;

			case 3: 
				Farbe = 1;
				Typ = 3;
				break;

			case 4: 
				Farbe = 1;
				Typ = 4;
				break;

			case 5: 	
				Farbe = 1;
				Typ = 5;
				break;

			case 6: 
				Farbe = 1;
				Typ = 6;
				break;

			case 7: 
				Farbe = 1;
				Typ = 7;
				break;

			case 8: 
				Farbe = 1;
				Typ = 8;
				break;

			case 9: 
				Farbe = 1;
				Typ = 9;
				break;

			case 10: 
				Farbe = 1;
				Typ = 10;
				break;

			case 11: 
				Farbe = 1;
				Typ = 11;
				break;

			case 12: 
				Farbe = 1;
				Typ = 12;
				break;

			case 13: 
				Farbe = 2;
				Typ = 1;
				break;
				
			case 14: 	
				Farbe = 2;
				Typ = 2;
				break;
			
			case 15: 
				Farbe = 2;
				Typ = 3;
				break;
			
			case 16: 
				Farbe = 2;
				Typ = 4;
				break;
			
			case 17: 	
				Farbe = 2;
				Typ = 5;
				break;
			
			case 18: 
				Farbe = 2;
				Typ = 6;
				break;
			
			case 19: 
				Farbe = 2;
				Typ = 7;
				break;

			case 20: 
				Farbe = 2;
				Typ = 8;
				break;
			
			case 21: 
				Farbe = 2;
				Typ = 9;
				break;
			
			case 22: 
				Farbe = 2;
				Typ = 10;
				break;
			
			case 23: 
				Farbe = 2;
				Typ = 11;
				break;
			
			case 24: 
				Farbe = 2;
				Typ = 12;
				break;

			case 25: 
				Farbe = 3;
				Typ = 1;
				break;
				
			case 26: 	
				Farbe = 3;
				Typ = 2;
				break;
			
			case 27: 
				Farbe = 3;
				Typ = 3;
				break;
			
			case 28: 
				Farbe = 3;
				Typ = 4;
				break;
			
			case 29: 	
				Farbe = 3;
				Typ = 5;
				break;
			
			case 30: 
				Farbe = 3;
				Typ = 6;
				break;
			
			case 31: 
				Farbe = 3;
				Typ = 7;
				break;

			case 32: 
				Farbe = 3;
				Typ = 8;
				break;
			
			case 33: 
				Farbe = 3;
				Typ = 9;
				break;
			
			case 34: 
				Farbe = 3;
				Typ = 10;
				break;
			
			case 35: 
				Farbe = 3;
				Typ = 11;
				break;
			
			case 36: 
				Farbe = 3;
				Typ = 12;
				break;

			case 37: 
				Farbe = 4;
				Typ = 1;
				break;
				
			case 38: 	
				Farbe = 4;
				Typ = 2;
				break;
			
			case 39: 
				Farbe = 4;
				Typ = 3;
				break;
			
			case 40: 
				Farbe = 4;
				Typ = 4;
				break;
			
			case 41: 	
				Farbe = 4;
				Typ = 5;
				break;
			
			case 42: 
				Farbe = 4;
				Typ = 6;
				break;
			
			case 43: 
				Farbe = 4;
				Typ = 7;
				break;

			case 44: 
				Farbe = 4;
				Typ = 8;
				break;
			
			case 45: 
				Farbe = 4;
				Typ = 9;
				break;
			
			case 46: 
				Farbe = 4;
				Typ = 10;
				break;
			
			case 47: 
				Farbe = 4;
				Typ = 11;
				break;
			
			case 48: 
				Farbe = 4;
				Typ = 12;
				break;

			case 49: 
				Farbe = 5;
				Typ = 1;
				break;
				
			case 50: 	
				Farbe = 5;
				Typ = 2;
				break;
			
			case 51: 
				Farbe = 5;
				Typ = 3;
				break;
			
			case 52: 
				Farbe = 5;
				Typ = 4;
				break;
			
			case 53: 	
				Farbe = 5;
				Typ = 5;
				break;
			
			case 54: 
				Farbe = 5;
				Typ = 6;
				break;
			
			case 55: 
				Farbe = 5;
				Typ = 7;
				break;

			case 56: 
				Farbe = 5;
				Typ = 8;
				break;
			
			case 57: 
				Farbe = 5;
				Typ = 9;
				break;
			
			case 58: 
				Farbe = 5;
				Typ = 10;
				break;
			
			case 59: 
				Farbe = 5;
				Typ = 11;
				break;
			
			case 60: 
				Farbe = 5;
				Typ = 12;
				break;
				
			case 61: 
				Farbe = 6;
				Typ = 1;
				break;
				
			case 62: 	
				Farbe = 6;
				Typ = 2;
				break;
			
			case 63: 
				Farbe = 6;
				Typ = 3;
				break;
			
			case 64: 
				Farbe = 6;
				Typ = 4;
				break;
			
			case 65: 	
				Farbe = 6;
				Typ = 5;
				break;
			
			case 66: 
				Farbe = 6;
				Typ = 6;
				break;
			
			case 67: 
				Farbe = 6;
				Typ = 7;
				break;

			case 68: 
				Farbe = 6;
				Typ = 8;
				break;
			
			case 69: 
				Farbe = 6;
				Typ = 9;
				break;
			
			case 70: 
				Farbe = 6;
				Typ = 10;
				break;
			
			case 71: 
				Farbe = 6;
				Typ = 11;
				break;
			
			case 72: 
				Farbe = 6;
				Typ = 12;
				break;

			case 73: 
				Farbe = 0;
				Typ = 0;
				break;
				
			case 74: 	
				Farbe = 0;
				Typ = 0;
				break;
				
			case 75: 	
				Farbe = 0;
				Typ = 0;
				break;
				
			case 76: 	
				Farbe = 0;
				Typ = 0;
				break;
			
			case 77: 
				Farbe = 7;
				Typ = 0;
				break;
				
			case 78:
				Farbe = 8;
				Typ = 0;
				break;
				
			case 79: 
				Farbe = 9;
				Typ = 0;
				break;
				
			case 80:
				Farbe = 10;
				Typ = 0;
				break;
				
			case 81: 
				Farbe = 11;
				Typ = 0;
				break;
				
			case 82: 
				Farbe = 12;
				Typ = 0;
				break;
				
			case 83: 
				Farbe = 13;
				Typ = 0;
				break;
				
			case 84:
				Farbe = 14;
				Typ = 0;
				break;
				
			case 85: 
				Farbe = 15;
				Typ = 0;
				break;
				
			case 86: 
				Farbe = 16;
				Typ = 0;
				break;
				
			case 87: 
				Farbe = 17;
				Typ = 0;
				break;
				
			case 88: 
				Farbe = 18;
				Typ = 0;
				break;
				
			case 89: 
				Farbe = 19;
				Typ = 0;
				break;
				
			case 90:
				Farbe = 20;
				Typ = 0;
				break;
				
			case 91: 
				Farbe = 21;
				Typ = 0;
				break;
				
			case 92:
				Farbe = 22;
				Typ = 0;
				break;
				
			case 93:
				Farbe = 23;
				Typ = 0;
				break;
				
			case 94:
				Farbe = 24;
				Typ = 0;
				break;
				
			case 95:
				Farbe = 25;
				Typ = 0;
				break;
				
			case 96:
				Farbe = 26;
				Typ = 0;
				break;
				
			case 97: 
				Farbe = 27;
				Typ = 0;
				break;
				
			case 98:
				Farbe = 28;
				Typ = 0;
				break;
				
			case 99: 
				Farbe = 29;
				Typ = 0;
				break;
				
			case 100:
				Farbe = 30;
				Typ = 0;
				break;
				
			case 101: 
				Farbe = 31;
				Typ = 0;
				break;
				
			case 102:
				Farbe = 32;
				Typ = 0;
				break;
				
			case 103:
				Farbe = 33;
				Typ = 0;
				break;
				
			case 104:
				Farbe = 34;
				Typ = 0;
				break;
				
			case 105:
				Farbe = 35;
				Typ = 0;
				break;
				
			case 106:
				Farbe = 36;
				Typ = 0;
				break;
				
			case 107: 
				Farbe = 37;
				Typ = 0;
				break;
				
			case 108:
				Farbe = 38;
				Typ = 0;
				break;
				
			case 109: 
				Farbe = 39;
				Typ = 0;
				break;
				
			case 110:
				Farbe = 40;
				Typ = 0;
				break;
				
			case 111: 
				Farbe = 41;
				Typ = 0;
				break;
				
			case 112: 
				Farbe = 42;
				Typ = 0;
				break;
				
			case 113: 
				Farbe = 43;
				Typ = 0;
				break;
				
			case 114: 
				Farbe = 44;
				Typ = 0;
				break;
				
			case 115: 
				Farbe = 45;
				Typ = 0;
				break;
				
			case 116: 
				Farbe = 46;
				Typ = 0;
				break;
				
			case 117: 
				Farbe = 47;
				Typ = 0;
				break;
				
			case 118: 
				Farbe = 48;
				Typ = 0;
				break;
				
			case 119: 
				Farbe = 49;
				Typ = 0;
				break;
				
			case 120: 
				Farbe = 50;
				Typ = 0;
				break;
				
			case 121: 
				Farbe = 51;
				Typ = 0;
				break;
				
			case 122: 
				Farbe = 52;
				Typ = 0;
				break;
				
			case 123: 
				Farbe = 53;
				Typ = 0;
				break;
				
			case 124: 
				Farbe = 54;
				Typ = 0;
				break;
				
			case 125: 
				Farbe = 55;
				Typ = 0;
				break;
				
			case 126: 
				Farbe = 56;
				Typ = 0;
				break;
				
			case 127: 
				Farbe = 57;
				Typ = 0;
				break;
				
			case 128: 
				Farbe = 58;
				Typ = 0;
				break;
				
			case 129: 
				Farbe = 59;
				Typ = 0;
				break;
				
			case 130:
				Farbe = 60;
				Typ = 0;
				break;
				
			case 131: 
				Farbe = 61;
				Typ = 0;
				break;
				
			case 132: 
				Farbe = 62;
				Typ = 0;
				break;
				
			case 133: 
				Farbe = 63;
				Typ = 0;
				break;
				
			case 134:
				Farbe = 64;
				Typ = 0;
				break;
				
			case 135:
				Farbe = 65;
				Typ = 0;
				break;
				
			case 136: 
				Farbe = 66;
				Typ = 0;
				break;
				
			case 137: 
				Farbe = 67;
				Typ = 0;
				break;
				
			case 138:
				Farbe = 68;
				Typ = 0;
				break;
				
			case 139:
				Farbe = 69;
				Typ = 0;
				break;
				
			case 140:
				Farbe = 70;
				Typ = 0;
				break;
				
			case 141: 
				Farbe = 71;
				Typ = 0;
				break;
				
			case 142: 
				Farbe = 72;
				Typ = 0;
				break;

			case 143:
				Farbe = 73;
				Typ = 0;
				break;

			case 144:
				Farbe = 74;
				Typ = 0;
				break;
		}

		// Every caller splits this on '/' and parses both parts as int.
		string Stein_Pruefung = Farbe + "/" + Typ;
		return Stein_Pruefung;		
	}

	// Methode -> Stein_Farbmuster
	private string Stein_Farbmuster(int ID)
	{
		// Returns a pattern's four side colours as "top,bottom,right,left". Patterns 1 to 6 have
		// one colour on all sides, 0 matches on every side, and patterns 7 to 74 mix colours 1 to
		// 6 with 0. An ID outside 0 to 74 returns the empty string.
		string Stein_Muster = string.Empty;
		
		switch(ID)
		{
			case 0:
				Stein_Muster = "0,0,0,0";
				break;

			case 1: 
				Stein_Muster = "1,1,1,1";
				break;

			case 2: 
				Stein_Muster = "2,2,2,2";
				break;

			case 3: 
				Stein_Muster = "3,3,3,3";
				break;

			case 4: 
				Stein_Muster = "4,4,4,4";
				break;

			case 5: 
				Stein_Muster = "5,5,5,5";
				break;

			case 6: 
				Stein_Muster = "6,6,6,6";
				break;

			case 7: 
				Stein_Muster = "1,6,0,0";
				break;

			case 8: 
				Stein_Muster = "6,0,1,0";
				break;

			case 9: 
				Stein_Muster = "0,0,1,6";
				break;

			case 10: 
				Stein_Muster = "0,0,6,0";
				break;
				
			case 11: 
				Stein_Muster = "0,6,6,0";
				break;

			case 12: 
				Stein_Muster = "6,6,0,0";
				break;

			case 13: 
				Stein_Muster = "6,0,0,6";
				break;

			case 14: 
				Stein_Muster = "0,0,6,6";
				break;
				
			case 15: 
				Stein_Muster = "1,5,4,6";
				break;

			case 16: 
				Stein_Muster = "6,6,2,0";
				break;
				
			case 17: 
				Stein_Muster = "6,6,0,1";
				break;

			case 18: 
				Stein_Muster = "3,6,0,0";
				break;
				
			case 19: 
				Stein_Muster = "2,5,0,0";
				break;

			case 20: 
				Stein_Muster = "5,0,2,0";
				break;

			case 21: 
				Stein_Muster = "0,0,2,5";
				break;

			case 22: 
				Stein_Muster = "0,0,5,0";
				break;
				
			case 23: 
				Stein_Muster = "0,5,5,0";
				break;

			case 24: 
				Stein_Muster = "5,5,0,0";
				break;

			case 25: 
				Stein_Muster = "5,0,0,5";
				break;

			case 26: 
				Stein_Muster = "0,0,5,5";
				break;
				
			case 27: 
				Stein_Muster = "2,3,5,1";
				break;

			case 28: 
				Stein_Muster = "4,4,6,0";
				break;

			case 29: 
				Stein_Muster = "4,4,0,6";
				break;

			case 30: 
				Stein_Muster = "3,4,0,0";
				break;
				
			case 31: 
				Stein_Muster = "4,6,0,0";
				break;

			case 32: 
				Stein_Muster = "4,0,5,0";
				break;

			case 33: 
				Stein_Muster = "0,0,6,4";
				break;

			case 34: 
				Stein_Muster = "0,0,4,0";
				break;
				
			case 35: 
				Stein_Muster = "0,4,4,0";
				break;

			case 36: 
				Stein_Muster = "4,4,0,0";
				break;

			case 37: 
				Stein_Muster = "4,0,0,4";
				break;

			case 38: 
				Stein_Muster = "0,0,4,4";
				break;
				
			case 39: 
				Stein_Muster = "5,4,6,2";
				break;

			case 40: 
				Stein_Muster = "3,3,1,0";
				break;

			case 41: 
				Stein_Muster = "3,3,0,2";
				break;

			case 42: 
				Stein_Muster = "4,3,0,0";
				break;
				
			case 43: 
				Stein_Muster = "3,2,0,0";
				break;

			case 44: 
				Stein_Muster = "3,0,6,0";
				break;

			case 45: 
				Stein_Muster = "0,0,5,3";
				break;

			case 46: 
				Stein_Muster = "0,0,3,0";
				break;
				
			case 47: 
				Stein_Muster = "0,3,3,0";
				break;

			case 48: 
				Stein_Muster = "3,3,0,0";
				break;

			case 49: 
				Stein_Muster = "3,0,0,3";
				break;

			case 50: 
				Stein_Muster = "0,0,3,3";
				break;
				
			case 51: 
				Stein_Muster = "4,1,2,3";
				break;

			case 52: 
				Stein_Muster = "5,5,3,0";
				break;

			case 53: 
				Stein_Muster = "5,5,0,1";
				break;

			case 54: 
				Stein_Muster = "3,5,0,0";
				break;
				
			case 55: 
				Stein_Muster = "5,2,0,0";
				break;

			case 56: 
				Stein_Muster = "2,0,3,0";
				break;

			case 57: 
				Stein_Muster = "0,0,4,2";
				break;

			case 58: 
				Stein_Muster = "0,0,2,0";
				break;
				
			case 59: 
				Stein_Muster = "0,2,2,0";
				break;

			case 60: 
				Stein_Muster = "2,2,0,0";
				break;

			case 61: 
				Stein_Muster = "2,0,0,2";
				break;

			case 62: 
				Stein_Muster = "0,0,2,2";
				break;
				
			case 63: 
				Stein_Muster = "2,2,1,5";
				break;

			case 64: 
				Stein_Muster = "1,1,2,0";
				break;

			case 65: 
				Stein_Muster = "1,1,0,5";
				break;

			case 66: 
				Stein_Muster = "3,1,0,0";
				break;
				
			case 67: 
				Stein_Muster = "6,1,0,0";
				break;

			case 68: 
				Stein_Muster = "1,0,4,0";
				break;

			case 69: 
				Stein_Muster = "0,0,3,1";
				break;

			case 70: 
				Stein_Muster = "0,0,1,0";
				break;
				
			case 71: 
				Stein_Muster = "0,1,1,0";
				break;

			case 72: 
				Stein_Muster = "1,1,0,0";
				break;

			case 73: 
				Stein_Muster = "1,0,0,1";
				break;

			case 74: 
				Stein_Muster = "0,0,1,1";
				break;
		}
		return Stein_Muster;
	}

}
