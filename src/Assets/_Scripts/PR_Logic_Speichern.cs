/*
 * Saves and restores game states in three slots per mode in PlayerPrefs. A state is game info,
 * stones and, in Classic only, the stone pool, joined by '/'. The three slots are joined by '~'
 * and stored through Hilfsfunktionen.Verschl under "Highscore_Aufbau_" plus the mode, and a
 * parallel short description per slot goes under "Highscore_Beschreibung_". Speicherstaende_Laden
 * fills the two cached arrays that saving and clearing later rewrite, so it has to run before
 * another slot is saved or the other slots are written back from stale or null entries.
 */
using UnityEngine;

public class PR_Logic_Speichern : MonoBehaviour 
{
	private PR_Logic_Stein Logic_Stein;
	private PR_GameObjekt_Token GameObjekt_Token;
	private PR_Logic_Spiel Logic_Spiel;
	
	public int	Speicherplatze_Anzahl = 3;
	/// <summary>
	/// Cached save strings per slot; the slots not being saved are written back from here
	/// unchanged.
	/// </summary>
	public string[] Speicherstand_Aufbau = new string[3]; 
	public string[] Speicherstand_Beschreibung = new string[3]; 
	
//--------------------------------------------------------------------------------
// Start
//--------------------------------------------------------------------------------	
	private void Start()
	{
		Logic_Stein = (PR_Logic_Stein)gameObject.GetComponent("PR_Logic_Stein");
		Logic_Spiel = (PR_Logic_Spiel)gameObject.GetComponent("PR_Logic_Spiel");
		GameObjekt_Token = (PR_GameObjekt_Token)GameObject.Find("GameObjekt_Token").GetComponent("PR_GameObjekt_Token");
	}

//--------------------------------------------------------------------------------
// Spielstand Speichern
//--------------------------------------------------------------------------------	
	public void Spielstand_Speichern(string Modus,int Speicher_ID)
	{
		// The pool is added based on Logic_Spiel.Modus, while the storage key uses the Modus
		// argument.
		string derAbgabestring = Speichern_Spielinfos()+"/"+Speichern_Spielsteine(Anzahl_Spielsteine());
		if(Logic_Spiel.Modus == "Classic")
		{
			derAbgabestring += "/"+Speichern_Steinpool();
		}
		
		string Gesamt_Aufbau = string.Empty;
		if(derAbgabestring != string.Empty)
		{
			// Rebuilds all three slots; e.g. saving slot 1 gives "old0~new~old2".
			for(int x=0;x<3;x++)
			{
				if(Speicher_ID == x)
				{
					Gesamt_Aufbau += derAbgabestring;
				}
				else
				{
					Gesamt_Aufbau += Speicherstand_Aufbau[x];
				}
				if(x != 2){Gesamt_Aufbau += "~";}
			}
			
			PlayerPrefs.SetString("Highscore_Aufbau_"+Modus, Hilfsfunktionen.Verschl(Gesamt_Aufbau));
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// One "x,y,value,start" entry per occupied cell, with 1-based coordinates, joined by '-'. A
	/// dash goes before every stone but the first, since the running count never reaches the total
	/// plus one.
	/// </summary>
	private string Speichern_Spielsteine(int Spielsteine_Anzahl)
	{
		string Speicherstring = string.Empty;
		int Spiel_Steine_Aktuell = 0;
	
		for(int x=1;x<=12;x++)
		{
			for(int y=1;y<=8;y++)
			{
				if(Logic_Stein.Stein_Index[x-1,y-1] != -1)
				{
					Spiel_Steine_Aktuell += 1;
					if(Spielsteine_Anzahl+1 != Spiel_Steine_Aktuell && Spiel_Steine_Aktuell != 1)
					{
						Speicherstring += "-";
					}
					Speicherstring += string.Empty +x+","+ y+","+Logic_Stein.Stein_Index[x-1,y-1]+","+Logic_Stein.Start_Steine_Index[x-1,y-1];
				}	
			}
		}	
		return Speicherstring;
	}
	
	private void Laden_Spielsteine(string Steine)
	{	
		// An empty stone string splits into one empty entry, so the loop ends at once with no
		// stones placed.
		string[] Steinsplit = Steine.Split('-');
		string[] einzelnesteine;
		
		int	x = 0;
		int	y = 0;
		int	wert = 0;
		
		for(int z=0;z<Steinsplit.Length;z++)
		{
			einzelnesteine = Steinsplit[z].Split(',');
			// The first entry with fewer than three fields ends loading; the entries already read
			// stay placed.
			if(einzelnesteine.Length <3){return;}
			x = int.Parse(einzelnesteine[0]);
			y = int.Parse(einzelnesteine[1]);
			wert = int.Parse(einzelnesteine[2]);
			Logic_Stein.Start_Steine_Index[x-1,y-1] = int.Parse(einzelnesteine[3]);

			Logic_Stein.Geziehlt_Stein_Setzen(x,y,wert);
		}	
	}
	/// <summary>
	/// All 72 pool values, comma-separated, in index order.
	/// </summary>
	private string	Speichern_Steinpool()
	{
		string Speicherstring = string.Empty;
		for(int x=0;x<72;x++)
		{
			Speicherstring += string.Empty + Logic_Stein.Stein_Pool[x] + string.Empty;
			if(x != 71){Speicherstring += ",";}
		}
		return Speicherstring;
	}
			
//--------------------------------------------------------------------------------
// Spielstand Laden  	
//--------------------------------------------------------------------------------		
	public void	Spielstand_Laden(string Modus,string Spielstand)
	{
		// Clearing and Zuruecksetzen run before the info is parsed, so the loaded score, credit
		// and times are not overwritten by the reset defaults.
		PR_Logic_Spiel Logic_Spiel = (PR_Logic_Spiel)GameObject.Find("Logic_Token").GetComponent("PR_Logic_Spiel");
		Logic_Spiel.Feld_Leeren();
		Logic_Spiel.Zuruecksetzen();
		string[] Daten = Spielstand.Split('/');

		Laden_Spielinfos(Daten[0]);
		Laden_Spielsteine(Daten[1]);
		if(Modus == "Classic")
		{
			Laden_Steinpool(Daten[2]);
			// The pool is loaded first so Stein_Pool_Pruefen counts the restored pool.
			Logic_Spiel.Rest_Steine = Logic_Stein.Stein_Pool_Pruefen();
		}

		PR_GameObjekt_Token GameObjekt_Token = (PR_GameObjekt_Token)GameObject.Find("GameObjekt_Token").GetComponent("PR_GameObjekt_Token");
		// Creates the current stone from the restored Stein_Wert_ID.
		GameObjekt_Token.Stein_Erzeugen(Logic_Spiel.Stein_Wert_ID);
		
	}
	
	private int Anzahl_Spielsteine()
	{
		int	Spiel_Steine_Aktuell = 0;
		
		for(int x=1;x<=12;x++)
		{
			for(int y=1;y<=8;y++)
			{
				if(Logic_Stein.Stein_Index[x-1,y-1] != -1)
				{
					Spiel_Steine_Aktuell += 1;
				}
			}
		}
		return Spiel_Steine_Aktuell;
	}
	

//--------------------------------------------------------------------------------
// Speicherstand Beschreibung  	
//--------------------------------------------------------------------------------			
	public void	Spielstand_Beschreibung(string Modus,int Speicher_ID)
	{
		// Builds all three slot descriptions joined by '~', replacing only the active slot and
		// writing "--" for slots whose cached text is null.
		string Speicher_Beschreibung = string.Empty;
		
		for(int x=0;x<3;x++)
		{
			if(x == Speicher_ID)
			{

				// Each mode shows "progress / score": Clear the 1-based level (index 4 with 1200
				// points gives "5 / 1200"), Classic the pool count, Continue the row counter. Any
				// other mode leaves the slot's cached text as it was.
				if(Modus == "Clear"   ){Speicherstand_Beschreibung[Speicher_ID] = (Logic_Spiel.Level_Wert_ID+1) + " / " + Logic_Spiel.Punkte;}
				if(Modus == "Classic" ){Speicherstand_Beschreibung[Speicher_ID] = Logic_Stein.Stein_Pool_Pruefen() + " / " + Logic_Spiel.Punkte;}
				if(Modus == "Continue"){Speicherstand_Beschreibung[Speicher_ID] = Logic_Spiel.Reihen_Zaehler + " / " + Logic_Spiel.Punkte;}

				
				Speicher_Beschreibung += Speicherstand_Beschreibung[Speicher_ID];
			}
			else
			{
				if(Speicherstand_Beschreibung[x] != null)
				{
					Speicher_Beschreibung += Speicherstand_Beschreibung[x];
				}
				else
				{
					Speicher_Beschreibung += "--";
				}
			}

			if(x != 2){Speicher_Beschreibung += "~";}
		}
		
		PlayerPrefs.SetString("Highscore_Beschreibung_"+Modus, Hilfsfunktionen.Verschl(Speicher_Beschreibung));
		PlayerPrefs.Save();
	}
//--------------------------------------------------------------------------------
// Spielinfos Speichern  
//--------------------------------------------------------------------------------		
	private string	Speichern_Spielinfos()
	{
		int	Punkte = Logic_Spiel.Punkte;
		int	Credit = Logic_Spiel.Credit;
		int Stein_Wert_ID  = Logic_Spiel.Stein_Wert_ID;
		int Level_Wert_ID = Logic_Spiel.Level_Wert_ID;
		int	Schwierigkeitsstufe = Logic_Spiel.Schwierigkeitsstufe;
		int Reihen_Zaehler = Logic_Spiel.Reihen_Zaehler;
		
		// Times are stored as integer milliseconds. Deadlines are stored relative to now: a
		// Restzeit of 100.5 at Time.time 40 is saved as 60500.
		int	Verbrauchtezeit = (int) (Logic_Spiel.Verbrauchtezeit*1000);
		int	Restzeit = (int) ((Logic_Spiel.Restzeit-Time.time)*1000);
		
		int	Anlegzeit = (int) ((Logic_Spiel.Anlegzeit-Time.time)*1000);
				
		return string.Empty +Punkte+ ","+Credit+ ","+Stein_Wert_ID+ ","+Level_Wert_ID+ ","+Schwierigkeitsstufe + ","
						     +Reihen_Zaehler+","+Verbrauchtezeit+ ","+Restzeit+ "," +Anlegzeit;
		
	}
	
	/// <summary>
	/// Expects nine comma-separated integers in the order Speichern_Spielinfos writes them.
	/// </summary>
	private void	Laden_Spielinfos(string Infos)
	{
		string[] Werte = Infos.Split(',');
		Logic_Spiel.Punkte  = int.Parse(Werte[0]);
		Logic_Spiel.Credit  = int.Parse(Werte[1]);
		Logic_Spiel.Stein_Wert_ID = int.Parse(Werte[2]);
		Logic_Spiel.Level_Wert_ID = int.Parse(Werte[3]);
		Logic_Spiel.Schwierigkeitsstufe = int.Parse(Werte[4]);
		Logic_Spiel.Reihen_Zaehler = int.Parse(Werte[5]);
						
		float Verbrauchte_Zeit = int.Parse(Werte[6]);
		Verbrauchte_Zeit /= 1000;
		// Moves the start time back by the saved elapsed time, so Verbrauchtezeit carries on from
		// where it stopped.
		Logic_Spiel.Anfangszeit = Time.time - Verbrauchte_Zeit;
		
		float Restliche_Zeit = int.Parse(Werte[7]);
		Restliche_Zeit /= 1000;
		// Re-anchors the saved remainder to the current clock: 60500 loaded at Time.time 5 gives
		// Restzeit 65.5.
		Logic_Spiel.Restzeit = Restliche_Zeit + Time.time;
		// A remainder of zero or less marks the time as loaded, which stops Zeit in PR_Logic_Spiel
		// from charging the timeout penalty again.
		if(Restliche_Zeit <= 0){Logic_Spiel.ZeitwurdeGaladen = true;}
		else{Logic_Spiel.ZeitwurdeGaladen = false;}
		
		// Anlegzeit is a float, so the division by 1000 keeps fractions.
		Logic_Spiel.Anlegzeit = int.Parse(Werte[8]);
		Logic_Spiel.Anlegzeit /= 1000;
		Logic_Spiel.Anlegzeit += Time.time;	
	}
	private void Laden_Steinpool(string Pool)
	{
		string[] Steinpool_Split = Pool.Split(',');
		for(int x = 0;x<Steinpool_Split.Length;x++)
		{ 
			Logic_Stein.Stein_Pool[x] = int.Parse(Steinpool_Split[x]);
		}
	}

//--------------------------------------------------------------------------------
// Speicherstände laden  
//--------------------------------------------------------------------------------	
	public void	Speicherstaende_Laden(string Modus)
	{
		// If the key is missing, the default "~~" (three empty slots) goes through Verschl so it
		// can pass through the same Entschl step as stored data.
		string	Daten = PlayerPrefs.GetString("Highscore_Aufbau_"+Modus,Hilfsfunktionen.Verschl("~~"));
		Daten = Hilfsfunktionen.Entschl(Daten);
		
		string	Beschreibung = PlayerPrefs.GetString("Highscore_Beschreibung_"+Modus,Hilfsfunktionen.Verschl("~~"));
		Beschreibung = Hilfsfunktionen.Entschl(Beschreibung);
		
		// Both strings are expected to split into at least three '~'-separated parts.
		string[] SpeicherstandDaten = Daten.Split('~');
		string[] SpeicherstandBeschreibung = Beschreibung.Split('~');
		
		for(int x=0;x<3;x++)
		{
			Speicherstand_Aufbau[x] = SpeicherstandDaten[x];
		}
		for(int x=0;x<3;x++)
		{
			Speicherstand_Beschreibung[x] = SpeicherstandBeschreibung[x];
		}
			
		for(int x=0;x<3;x++)
		{
			// Empty descriptions show as "--"; a missing save string becomes empty.
			if(Speicherstand_Beschreibung[x] == null || Speicherstand_Beschreibung[x] == string.Empty)
			{
                Speicherstand_Beschreibung[x] = "--";
			}
            if(Speicherstand_Aufbau[x] == null || Speicherstand_Aufbau[x] == string.Empty)
            {
                Speicherstand_Aufbau[x] = string.Empty;
            }
		}
	}
//--------------------------------------------------------------------------------
// Speicher Leeren  
//--------------------------------------------------------------------------------		
	public void	Speicher_Leeren(string Modus,int Speicher_ID)
	{
		Speicherstand_Aufbau[Speicher_ID] = string.Empty;
		Speicherstand_Beschreibung[Speicher_ID] = "--";
		
		PlayerPrefs.SetString("Highscore_Aufbau_"+Modus, Hilfsfunktionen.Verschl(Speicherstand_Aufbau[0]+"~"+Speicherstand_Aufbau[1]+"~"+Speicherstand_Aufbau[2]));
		PlayerPrefs.SetString("Highscore_Beschreibung_"+Modus, Hilfsfunktionen.Verschl(Speicherstand_Beschreibung[0]+"~"+Speicherstand_Beschreibung[1]+"~"+Speicherstand_Beschreibung[2]));
			
		PlayerPrefs.Save();
	}
}
