/*
 * Turns level layouts from the Resources text file Level/Clear4 into one line of hex row values
 * per level and copies the result to the clipboard. Start runs four steps in a fixed order, and
 * each step reads the fields the one before filled. Level_Laden2 marks occupied fields in
 * Level_Index, Zeilen_Wert packs each row's eight cells into a byte and its two-digit hex form,
 * Level_Verbinden joins a level's twelve hex rows into one numbered line, and Level_Auslesen joins
 * all lines, ends them with END and copies the text.
 */
using UnityEngine;

public class Converter : MonoBehaviour {
	private	int Level_Anzahl = 0;
	/// <summary>
	/// Indexed by level, row (12) and column (8); "1" marks an occupied field.
	/// </summary>
	private	string[,,] Level_Index = new string[300,12,8];
	private	int[,] Level_Zeilen_Wert_DEZ = new int[300,12];
	private	string[,] Level_Zeilen_Wert_HEX = new string[300,12];
	private string[] Level = new string[300];
	
	/// <summary>
	/// Same pipeline as Start, but it loads with Level_Laden, which splits levels on ','.
	/// </summary>
	void Start_GEGO () 
	{			
			Level_Laden();	
			Zeilen_Wert ();
			Level_Verbinden();
			Level_Auslesen();
		
	
	}
	void Start() 
	{			
			Level_Laden2();	
			Zeilen_Wert ();
			Level_Verbinden();
			Level_Auslesen();
		
	
	}
	void Level_Laden ()  //Laedt Lel
	{
		
		TextAsset LevelDatei = (TextAsset)Resources.Load("Level/Clear4");
		string[] Strings = LevelDatei.text.Split( "," [0]);
		Level_Anzahl = Strings.Length;
		string[,] Strings2 = new string[Level_Anzahl,8];
		for(int i=0;i<Level_Anzahl;i++)
		{
		string[] Strings3 = Strings[i].Split( "-" [0]);
		for(int j=0;j<9;j++)
		{
			// Of the nine '-' parts, the one at index 3 is dropped, so eight remain.
			if (j < 3)
			{
			Strings2[i, j] = Strings3[j];
			}
			else if (j > 3)
			{
			Strings2[i, j-1] = Strings3[j];
			}
		}
		
		for(int k=0;k<8;k++)
		{
			string[] Zeilen = Strings2[i, k].Split("," [0]);
			for(int l=0;l<12;l++)
			{
				Level_Index[i,l,k] = Zeilen[l];
			}
		}
		}
		
	}
	void Level_Laden2 ()  //Laedt Lel
	{
		TextAsset LevelDatei = (TextAsset)Resources.Load("Level/Clear4");
		string[] Strings = LevelDatei.text.Split( '\n');
		// The line index is also the level index. The loop needs a line that is exactly "END", and
		// splitting on '\n' keeps any '\r'.
		while (Strings[Level_Anzahl] != "END")
		{
			// Only rows 0 to 7 are reset to "0". Rows 8 to 11 keep their earlier value, which is
			// null unless a field set it, and that counts as 0 in Zeilen_Wert.
			for (int zeile = 0; zeile < 8; zeile++)
			for (int spalte = 0; spalte < 8; spalte++)
			{
				{ Level_Index[Level_Anzahl, zeile, spalte] = "0"; }
			}
			string[] Teile = Strings[Level_Anzahl].Split( '|');
			string[] Felder =  Teile[1].Split( '-');
			for (int jj = 0; jj < Felder.Length; jj++)
			{
				// Coordinates are 1-based "row,column" pairs, so "3,5" sets Level_Index[level, 2,
				// 4].
				string[] Feld = Felder[jj].Split( ','); //Hoch und zur Seite laut Design-Info
				int Hoch = int.Parse(Feld[0]) - 1;
				int zurSeite = int.Parse(Feld[1]) - 1;
				Debug.Log("("+Hoch+"/"+zurSeite+")");
				
				Level_Index[Level_Anzahl, Hoch, zurSeite] = "1";
			}
			
			Level_Anzahl ++;
			
		}
		
	}
	void Zeilen_Wert () 
	{
		int Akku = 0;
		for(int i=0;i<Level_Anzahl;i++)
		{
			for(int j=0;j<12;j++)
			{
				Akku =0;
				for(int k=0;k<8;k++)
				{
					// Column k adds 2^k, so "1" in columns 1, 5 and 7 gives 2+32+128 = 162.
					if(Level_Index[i,j,k] == "1")
					{
						
						switch (k)
						{
						case 0:   Akku +=1;break;
						case 1:   Akku +=2;break;
						case 2:   Akku +=4;break;
						case 3:   Akku +=8;break;
						case 4:   Akku +=16;break;
						case 5:   Akku +=32;break;
						case 6:   Akku +=64;break;
						case 7:   Akku +=128;break;
						}
						
					}
					
				}
				
				Level_Zeilen_Wert_DEZ[i,j] = Akku;
				Level_Zeilen_Wert_HEX[i,j] = DEZ_TO_HEX(Akku);
			}
			
		}
		
	}
	/// <summary>
	/// Builds two hex digits by counting sixteens. 162 gives 10 sixteens with 2 left, so "A2", and
	/// 9 gives "09". Inputs from 0 to 255 always yield two characters.
	/// </summary>
	private string DEZ_TO_HEX (int Akku) 
	{
		string HEX_Wert = string.Empty;
		int[] Arr_Dez = new int[2];
		int Sechzehner = 0;
		while(Akku > 15)
		{
			Sechzehner++;
			Akku -= 16;
		}
		Arr_Dez[0] = Sechzehner;
		Arr_Dez[1] = Akku;
		
		for(int i=0;i<2;i++)
		{
			if(Arr_Dez[i] > 9)
			{
				switch (Arr_Dez[i])
				{
					case 10: HEX_Wert += "A";break;
					case 11: HEX_Wert += "B";break;
					case 12: HEX_Wert += "C";break;
					case 13: HEX_Wert += "D";break;
					case 14: HEX_Wert += "E";break;
					case 15: HEX_Wert += "F";break;
				}
			}
			else
			{
				HEX_Wert += Arr_Dez[i].ToString();
			}
		}
		return HEX_Wert;
		
	}
	private void Level_Verbinden()
	{
		for (int i = 0; i < Level_Anzahl; i++)
		{
			string HexZeilen = string.Empty;
			for (int j = 0; j < 12; j++)
			{
				if (j != 11)
				{
                     HexZeilen += Level_Zeilen_Wert_HEX[i,j]+",";
				}
				else
				{
					HexZeilen += Level_Zeilen_Wert_HEX[i, j];
				}

				
			}
			// Lines are numbered from 167 upward, so level 0 becomes "167|" followed by its twelve
			// hex rows.
			Level[i] = string.Empty + (i+167) + "|" + HexZeilen;
			
			print(Level[i]);
		}
		
	
		
	}
	private void Level_Auslesen ()
	{
		string derText = string.Empty;
		for (int i = 0; i < Level_Anzahl; i++)
		 {
		 string temp = Level[i]+"\r\n";
		 derText +=temp;
		}
		derText+="END";
		CopytoClipboard(derText);
	}
	void CopytoClipboard (string derText)
	{
		// TextEditor copies its selected content to the system clipboard.
		TextEditor textE = new TextEditor();
		textE.content =  new GUIContent(derText);
		textE.SelectAll();	
		textE.Copy();
	}
}
