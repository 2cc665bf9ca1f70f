/*
 * Holds the level list for a mode and converts between a level's text form and the 12 by 8 board.
 * Level_Lesen fills Level from a text resource. Decodierung_Level has PR_Logic_Spiel empty the
 * field, then turns one entry into start stones in PR_Logic_Stein, and Level_Zeit derives a time
 * allowance from those stones. Encodierung_Level packs the current Stein_Index back into the same
 * twelve hex bytes, using the same column mirroring, so stone positions map back to the same
 * bytes.
 */
using UnityEngine;
using System;

public class PR_Logic_Level : MonoBehaviour 
{
	private PR_Logic_Stein Logic_Stein; 
	private PR_Logic_Spiel Logic_Spiel;

	/// <summary>
	/// Up to 300 level strings; Level_Anzahl counts how many Level_Lesen filled.
	/// </summary>
	public string[]	Level = new string[300]; 
	public int Level_Anzahl = 0;
	public int	Verschieben_ID = -1;
	public bool	Verschieben;
	private bool Token;
	
//--------------------------------------------------------------------------------
// Start
//--------------------------------------------------------------------------------	
	private void Start()
	{
		Logic_Stein = (PR_Logic_Stein)gameObject.GetComponent("PR_Logic_Stein");
		Logic_Spiel = (PR_Logic_Spiel)gameObject.GetComponent("PR_Logic_Spiel");
	}

//--------------------------------------------------------------------------------
// Decodierung Level
//--------------------------------------------------------------------------------	
	public void Decodierung_Level(string Level_String)
	{	
		// Orientation for the switch below; with 3 both axes are mirrored, so byte d lands in
		// column 11-d and bit x in row 7-x.
		int Level_Skript = 3;
		// The field is emptied before the check, so an empty string leaves a cleared board.
		Logic_Spiel.Feld_Leeren();
		if(Level_String == string.Empty){return;}
				
		string[] Zeilen = new string[12];
		// Expects at least twelve comma-separated entries of two uppercase hex digits each.
		Zeilen = Level_String.Split(',');

		for(int d=0;d<12;d++)
		{
			int	Wert = 0;
			int	temp = 0;
			char[] n = new char[2];
			string[] zeileC = new string[2];

			n = Zeilen[d].ToCharArray();
			// Builds the byte from two hex digits: "A5" gives 10*16 + 5 = 165.
			for(int a=0;a<2;a++)
			{
				zeileC[a] = n[a].ToString();
				if(int.TryParse(zeileC[a],out temp) == false)
				{
					if(zeileC[a] == "A"){temp = 10;}
					if(zeileC[a] == "B"){temp = 11;}
					if(zeileC[a] == "C"){temp = 12;}
					if(zeileC[a] == "D"){temp = 13;}
					if(zeileC[a] == "E"){temp = 14;}
					if(zeileC[a] == "F"){temp = 15;}
				}
				switch(a)
				{
					case 0: Wert += temp*16;break;
					case 1: Wert += temp;break;
				}
			}

			// Tests bits from 128 down to 1 by subtraction: 165 = 128+32+4+1 sets x = 0, 2, 5, 7,
			// which for d = 0 puts stones in column 11 at rows 7, 5, 2 and 0.
			temp = 128;
			for(int x=0;x<8;x++)
			{
				if(Wert-temp >= 0)
				{
					Wert -= temp;
					int xx = 0; int yy = 0;
					switch(Level_Skript)
					{
						case 0: xx = d; yy = x;break;
						case 1: xx = 11-d; yy = x;break;
						case 2: xx = d; yy = 7-x;break;
						case 3: xx = 11-d; yy = 7-x;break;
					}
					// Start_Steine_Index is 0-based, while Random_Stein_Setzen takes 1-based board
					// coordinates.
					Logic_Stein.Start_Steine_Index[xx,yy] = 1;
					Logic_Stein.Random_Stein_Setzen(xx+1,yy+1);
				}
				temp = temp/2; 
			}				
		}	
	}

//--------------------------------------------------------------------------------
// Level Lesen
//--------------------------------------------------------------------------------	
	public void Level_Lesen(string Modus)
	{
		Debug.Log(PR_Settings.PC_Demo);
		Level_Anzahl = 0;

		string[] daten;
		TextAsset leveldaten;
		if(PR_Settings.PC_Demo == true)
		{
			// With PR_Settings.PC_Demo set, the resource name gets an "S" suffix.
			leveldaten = (TextAsset) Resources.Load("Level/"+ Modus + "S");
		}
		else
		{
			leveldaten = (TextAsset) Resources.Load("Level/"+ Modus);
		}
		daten = leveldaten.text.Split('\n');

		// Reads until a line equals exactly "END"; each line needs a '|', and only the text after
		// the first one is kept.
		while(daten[Level_Anzahl] != "END")
		{
			// Literal "/n" sequences in the file become real line breaks.
			daten[Level_Anzahl] = daten[Level_Anzahl].Replace("/n","\n");
			string[] aktdaten = daten[Level_Anzahl].Split('|');
			Level[Level_Anzahl] = aktdaten[1];
			Level_Anzahl += 1;
		}	
	}

	/// <summary>
	/// Greedily clears, on a copy of Start_Steine_Index, whichever line holds the most start
	/// stones: 30 for a first-index line, 45 for a second-index line, ties going to 45. A lone
	/// stone gives 45; an empty board also runs once and returns 45.
	/// </summary>
	public	float Level_Zeit()
	{
		float Spielzeit = 0;
		int Punkt_Zeile = 30;
		int Punkt_Spalte = 45;

		int	Zeile_ID = 0; int Spalte_ID = 0;

		//Backup
		int[,] Start_Steine_Zeitberechnung = new int[12,8];
		for(int x=0;x<12;x++)
		{
			for(int y=0;y<8;y++)
			{
				Start_Steine_Zeitberechnung[x,y] = Logic_Stein.Start_Steine_Index[x,y];
			}
		}
		
		bool	Leerfeld;
			
		do
		{
			int[] Steine_Zeilen = new int[12];
			int[] Steine_Spalten = new int[8];
			Leerfeld = true;
			
			for(int x=0;x<12;x++)
			{
				for(int y=0;y<8;y++)
				{
					if(Start_Steine_Zeitberechnung[x,y] == 1)
					{
						Steine_Zeilen[x] += 1;
					}
				}
			}
						
			for(int y=0;y<8;y++)
			{
				for(int x=0;x<12;x++)
				{
					if(Start_Steine_Zeitberechnung[x,y] == 1)
					{
					 Steine_Spalten[y] += 1;
					}
				 }
			}
			
			Zeile_ID = Maxwert_ID(Steine_Zeilen,12);
			Spalte_ID = Maxwert_ID(Steine_Spalten,8);
			
			if(Steine_Zeilen[Zeile_ID] > Steine_Spalten[Spalte_ID])
			{
				Spielzeit += Punkt_Zeile;
				for(int x=0;x<8;x++)
				{
					Start_Steine_Zeitberechnung[Zeile_ID,x] = 0;
				}
			}
			else
			{
				Spielzeit += Punkt_Spalte;
				for(int x=0;x<12;x++)
				{
					Start_Steine_Zeitberechnung[x,Spalte_ID] = 0;
				}
			}
			
			for(int x=0;x<12;x++)
			{
				for(int y=0;y<8;y++)
				{
					if(Start_Steine_Zeitberechnung[x,y] == 1)
					{
					 Leerfeld = false;
					}
				 }
			 }
			
		}while(Leerfeld == false);	
		
		return Spielzeit;
	}
	
	/// <summary>
	/// Index of the first largest value; ties keep the earlier index.
	/// </summary>
	private int Maxwert_ID(int[] Werte,int length)
	{
		int Speicher = 0;
		for(int x=0;x<length;x++)
		{
			if(Werte[x] > Werte[Speicher])
			{
				Speicher = x;
			}
		}
		return Speicher;
	}
	
	public void Level_Verschieben(int Speicher_1,int Speicher_2)
	{
		string Temp = string.Empty;
		Temp = Level[Speicher_1];
		Level[Speicher_1] = Level[Speicher_2];
		Level[Speicher_2] = Temp;
	}
	
	/// <summary>
	/// Packs Stein_Index into slot Level_ID: any cell above 0 sets bit 2^y of its column byte,
	/// reading columns as 11-x to match the decoder. Stones only at rows 0 and 7 of board column 11
	/// give 1+128 = 129, written first as "81".
	/// </summary>
	public void Encodierung_Level(int Level_ID)
	{
		string Leveldaten = null;
		for(int x=0;x<12;x++)
		{
			int Temp = 0;
			for(int y=0;y<8;y++)
			{
				if(Logic_Stein.Stein_Index[11-x,y] > 0) // gespiegelt wie Decodierung_Level
				{
					switch(y)
					{
						case 0: Temp += 1;break;
						case 1: Temp += 2;break;
						case 2: Temp += 4;break;
						case 3: Temp += 8;break;
						case 4: Temp += 16;break;
						case 5: Temp += 32;break;
						case 6: Temp += 64;break;
						case 7: Temp += 128;break;
					}
				}
			}
						
			if(x != 11){Leveldaten = Leveldaten + DEZ_TO_HEX(Temp) + ",";}
			else{Leveldaten += DEZ_TO_HEX(Temp);}
		}
		
		if(Leveldaten != null)
		{
			Level[Level_ID] = Leveldaten;
		}
	}
	
	/// <summary>
	/// Puts text on the system clipboard by selecting all of a throwaway TextEditor's content and
	/// copying it.
	/// </summary>
	private void CopytoClipboard(string derText)
	{
		TextEditor TE = new TextEditor();
		TE.content = new GUIContent(derText);
		TE.SelectAll();
		TE.Copy();
	}
	
	/// <summary>
	/// Converts 0-255 into exactly two uppercase hex digits by counting sixteens: 165 is 10
	/// sixteens plus 5, giving "A5".
	/// </summary>
	private string DEZ_TO_HEX(int Akku)
	{
		string Ausgabe = string.Empty;
		int[] Speicher = new int[2];
		int temp = 0;
		
		while(Akku > 15)
		{
			Akku -= 16;
			temp += 1;
		}
		Speicher[0] = temp;
		Speicher[1] = Akku;
		
		for(int x=0;x<2;x++)
		{
			if(Speicher[x] > 9)
			{
				switch(Speicher[x])
				{
					case 10: Ausgabe += "A";break;
					case 11: Ausgabe += "B";break;
					case 12: Ausgabe += "C";break;
					case 13: Ausgabe += "D";break;
					case 14: Ausgabe += "E";break;
					case 15: Ausgabe += "F";break;
				}
			}
			else
			{
				Ausgabe += Speicher[x].ToString();
			}
		}
		
		return Ausgabe;
	}
}
