/*
 * Keeps thirteen option values as public fields and stores them in PlayerPrefs under keys "1" to
 * "13", where index n of Config_Write and Config_Read uses key n+1. Config_ReadAll and
 * Config_WriteAll loop over the indexes 0 to Anzahl-1; when a key is missing, reading falls back
 * to defaults that depend on PR_Settings.PC and the screen size.
 */
using UnityEngine;

//Zugriff möglich durch:
//		PR_Optionen pr_Options = (PR_Optionen)GameObject.Find("_Main").GetComponent("PR_Optionen");
//		pr_Options.Config_Write(0) / pr_Options.Config_Read(0);
//		pr_Options.Config_ReadAll() / pr_Options.Config_WriteAll();

public class PR_Optionen : MonoBehaviour 
{
	public int Hintergrund = 0;				//1
	public int Steineset = 0;				//2
	public int Animationen = 0;				//3
	public string Name = "";				//4
	public int Transparenz = 50;			//5
	public int Musik = 0;					//6
	public int Effekte = 0;					//7
	public int SprachHilfe = 0;				//8
	public int Sprache = 0;					//9
	public int Doppelklick= 0;				//10
	public int Grafikquali = 0;				//11
	public int Vibration= 0;				//12
	public int Drehung= 0;					//13
	
	/// <summary>
	/// Must equal the number of switch cases, 13, so the loops reach every key; an index without a
	/// case is ignored.
	/// </summary>
	private int Anzahl = 13;
	
	#region Allgemein
	public void Config_Write(int Wert)
	{
		switch(Wert)
		{
			// Index 0 writes key "1"; the trailing number on each field gives that field's key.
			case 0: PlayerPrefs.SetInt("1",Hintergrund); break;
			case 1: PlayerPrefs.SetInt("2",Steineset); break;
			case 2: PlayerPrefs.SetInt("3",Animationen); break;
			case 3: PlayerPrefs.SetString("4",Name); break;			
			case 4: PlayerPrefs.SetInt("5",Transparenz); break;
			case 5: PlayerPrefs.SetInt("6",Musik); break;
			case 6: PlayerPrefs.SetInt("7",Effekte); break;						
			case 7: PlayerPrefs.SetInt("8",SprachHilfe); break;
			case 8: PlayerPrefs.SetInt("9",Sprache); break;
			case 9: PlayerPrefs.SetInt("10",Doppelklick); break;
			case 10: PlayerPrefs.SetInt("11",Grafikquali); break;
			case 11: PlayerPrefs.SetInt("12",Vibration); break;
			case 12: PlayerPrefs.SetInt("13",Drehung); break;
		}
		// Saves after every single write, so Config_WriteAll saves thirteen times.
		PlayerPrefs.Save();
	}
	#endregion
	#region Alle
	public void Config_ReadAll()
	{
		Doppelklick = 0;
		for(int n=0;n<Anzahl; n++)
		{
			Config_Read(n);
		}
	}
	
	public void Config_WriteAll()
	{
		for(int n=0;n<Anzahl;n++)
		{
			Config_Write(n);
		}
	}
	#endregion
	public void Config_Read(int Wert)
	{
		//Musik und Sounds auf 0 setzen, wenn das Gerät eine sehr hohe Auflösung über 1200 hat.
		int Ton_Standard = 1;
		// At 1920x1080 the width reaches 1200, so Musik, Effekte and SprachHilfe default to 0; at
		// 800x600 they default to 1. Stored values are used as they are.
		if(Screen.width>=1200 || Screen.height>=1200)
		{
			Ton_Standard = 0;
		}
		//Auslesen der jeweiligen Datei
		switch(Wert)
		{
			// The default depends on PR_Settings.PC, 1 there and 0 otherwise; it matters only
			// while key "1" is missing.
			case 0: if(PR_Settings.PC) 
					{
						Hintergrund = PlayerPrefs.GetInt("1",1); 
					}
					else
					{
						Hintergrund = PlayerPrefs.GetInt("1",0);
					}
					break;
			case 1: if(PR_Settings.PC)
					{
						Steineset = PlayerPrefs.GetInt("2",2); 
					}
					else
					{
						Steineset = PlayerPrefs.GetInt("2",0);
					}
					break;
			case 2: Animationen = PlayerPrefs.GetInt("3",1); break;
			case 3: Name = PlayerPrefs.GetString("4","Anonymious"); break;						
			case 4: Transparenz = PlayerPrefs.GetInt("5",2); break;
			case 5: Musik = PlayerPrefs.GetInt("6",Ton_Standard); break;
			case 6: Effekte = PlayerPrefs.GetInt("7",Ton_Standard); break;						
			case 7: SprachHilfe = PlayerPrefs.GetInt("8",Ton_Standard); break;
			case 8: Sprache = PlayerPrefs.GetInt("9",-1); break;
			case 9: Doppelklick = PlayerPrefs.GetInt("10",0); break;
			case 10: Grafikquali = PlayerPrefs.GetInt("11",-1); break;
			case 11: Vibration = PlayerPrefs.GetInt("12",1); break;
			case 12: Drehung = PlayerPrefs.GetInt("13",0); break;
		}
	}
}
