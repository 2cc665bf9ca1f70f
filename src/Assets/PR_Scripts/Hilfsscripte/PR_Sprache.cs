/*
 * Chooses the UI language and loads its strings into Sprache_Text for Text(ID) lookups.
 * StartSprache reads the choice from PlayerPrefs key "9". With no stored value, it picks a
 * language from the system language and saves it through pr_Optionen before Sprache_Laden reads
 * the matching TextAsset. Sprache_Aendern switches the language later and saves the new ID.
 */
using UnityEngine;

public class PR_Sprache : MonoBehaviour {
	public int Sprach_ID = 0;
	public TextAsset Sp_Deutsch;
	public TextAsset Sp_Englisch;
	public TextAsset Sp_Indonesia;
	public TextAsset Sp_Nederlands;
	public TextAsset Sp_Franz;
	public TextAsset Sp_Italien;
	public TextAsset Sp_Spanisch;
	
	public PR_Optionen pr_Optionen;
	
	/// <summary>
	/// Holds up to 160 lines; a language file with more lines before END overflows it.
	/// </summary>
	private string[] Sprache_Text = new string[160];
	
	public void StartSprache () 
	{
		string Sprache = string.Empty ;
		int Sprechen = PlayerPrefs.GetInt ("9",-1);
		switch (Sprechen) 
		{
		case -1:Sprache = "Englisch";
			if(Application.systemLanguage == SystemLanguage.German){Sprache = "Deutsch";}
			if(Application.systemLanguage == SystemLanguage.Dutch){Sprache = "Nederlands";}
			if(Application.systemLanguage == SystemLanguage.Indonesian){Sprache = "Bahasa Indonesia";}
			if(Application.systemLanguage == SystemLanguage.French){Sprache = "Français";}
			if(Application.systemLanguage == SystemLanguage.Italian){Sprache = "Italiano";}
			if(Application.systemLanguage == SystemLanguage.Spanish){Sprache = "Español";}
			if (Sprache == "Deutsch") {Sprach_ID = 0;
				// German, Dutch and English set SprachHilfe to 0 when either screen side is at
				// least 1200 px, and to 1 otherwise; the other languages always set 1.
				if(Screen.width>=1200 || Screen.height>=1200){pr_Optionen.SprachHilfe = 0;}else{pr_Optionen.SprachHilfe = 1;}
				}else if(Sprache == "Nederlands"){Sprach_ID = 2;
				if(Screen.width>=1200 || Screen.height>=1200){pr_Optionen.SprachHilfe = 0;}else{pr_Optionen.SprachHilfe = 1;}
				}else if(Sprache == "Bahasa Indonesia"){Sprach_ID = 3;pr_Optionen.SprachHilfe = 1;
				}else if(Sprache == "Français"){Sprach_ID = 4;pr_Optionen.SprachHilfe = 1;
				}else if(Sprache == "Italiano"){Sprach_ID = 5;pr_Optionen.SprachHilfe = 1;
				}else if(Sprache == "Español"){Sprach_ID = 6;pr_Optionen.SprachHilfe = 1;
				}else{Sprache = "English"; Sprach_ID = 1;
				if(Screen.width>=1200 || Screen.height>=1200){pr_Optionen.SprachHilfe = 0;}else{pr_Optionen.SprachHilfe = 1;}}
				pr_Optionen.Sprache = Sprach_ID;
				pr_Optionen.Config_Write(7);
				pr_Optionen.Config_Write(8);
			
			break;
		// A stored value outside -1 to 6 leaves Sprache empty, so English text loads while
		// Sprach_ID stays as it was.
		case 0: Sprache = "Deutsch"; Sprach_ID = 0; break;
		case 1: Sprache = "English"; Sprach_ID  =1; break;
		case 2:Sprache = "Nederlands"; Sprach_ID = 2; break;
		case 3:Sprache = "Bahasa Indonesia"; Sprach_ID  =3; break;
		case 4:Sprache = "Français"; Sprach_ID  =4; break;
		case 5:Sprache = "Italiano"; Sprach_ID  =5; break;
		case 6:Sprache = "Español"; Sprach_ID  =6; break;
		}

		
		Sprache_Laden(Sprache);
	}
	public void Sprache_Laden (string Sprache)
	{
		TextAsset Sprache_laden;
		int zeile = 0;
		string[] Rows;
		string[] einSatz;
		if(Sprache == "Deutsch")
		{
			Sprache_laden = Sp_Deutsch;
		}
		else if(Sprache == "Nederlands"){
			Sprache_laden = Sp_Nederlands;
		}else if(Sprache == "Bahasa Indonesia"){
			Sprache_laden = Sp_Indonesia;
		}else if(Sprache == "Français"){
			Sprache_laden = Sp_Franz;
		}else if(Sprache == "Italiano"){
			Sprache_laden = Sp_Italien;
		}else if(Sprache == "Español"){
			Sprache_laden = Sp_Spanisch;
		}
		else
		{
			// Any unmatched name, including "Englisch" and " ", loads the English file.
			Sprache_laden = Sp_Englisch;
		}
		Rows = Sprache_laden.text.Split ('\n');
		// Stops at a line that is exactly "END"; splitting on '\n' keeps any '\r'.
		while(Rows[zeile] != "END")
		{
			// Turns "/n" in the file into a real line break. Only the text between the first and
			// second ';' is kept, and its slot is the line number, not the line's own first field.
			Rows[zeile] =Rows[zeile].Replace("/n","\n");
			einSatz = Rows[zeile].Split(';');
													
			Sprache_Text[zeile] = einSatz[1];
			zeile++;
		}
	}
	public string Text (int ID)
	{
		return Sprache_Text[ID];
		
	}
	
	public void Sprache_Aendern(int ID)
	{
		// IDs outside 0 to 6 leave Sprache as " ", so English loads while Sprach_ID holds the
		// given ID. Only config entry 8 is written.
		string Sprache = " ";
		Sprach_ID = ID;
		switch (Sprach_ID) 
		{
		case 0: Sprache = "Deutsch"; break;
		case 1: Sprache = "English"; break;
		case 2:Sprache = "Nederlands"; break;
		case 3:Sprache = "Bahasa Indonesia"; break;
		case 4:Sprache = "Français"; break;
		case 5:Sprache = "Italiano"; break;
		case 6:Sprache = "Español"; break;
		}
		pr_Optionen.Sprache = Sprach_ID;
		pr_Optionen.Config_Write(8);
		Sprache_Laden(Sprache);
		
	}
}
