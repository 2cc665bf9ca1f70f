using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;

//-----------------------------------------------------------------
// Skriptklasse für den übergeordneten Highscore zuständig
// Fehlercodes ggf. in den Highscoreventilierungsklassen
//-----------------------------------------------------------------
public class Highscoreelement : MonoBehaviour
{
	public string HListeText;
    public string Web="http://www.game.example/Highscore/";

	//--------------------------------
	//  eine lokale Highscoreliste
	// -1 == unsichtbar
	//  0 == lokal
	// +1 == online
    public Highscoreliste[] local = new Highscoreliste[9];
	//--------------------------------
	//  eine online-Highscope-Liste
    public Highscoreliste[] inet = new Highscoreliste[9];


    #region Grundsätzliches

    /// <summary>
	/// Incoming build the Highscorelists; lokal, online
    /// </summary>
	/// 
    private IEnumerator Start()
    {
		// Start runs as a coroutine so that it waits until every online list has been fetched.
		yield return StartCoroutine("StartHigh");
	}		

	#endregion

	/// <summary>
	/// Starts the High
	/// </summary>
	/// <returns>The high.</returns>
	/// 
    public IEnumerator StartHigh()
    {
		#region lokale HighScore
		// lokale HighScoreListen
        for (int i = 0; i < local.Length; i++)
        {
            // Local lists are named Passage4_1 to Passage4_9: the name suffix is the index plus
            // one.
            local[i] = new Highscoreliste(true);
            local[i].m_Name = "Passage4_" + (i + 1);
            local[i].m_kleinistgut = false;
            local[i].m_Typ = 0;
			local[i].LadeHighscore();
        }
		#endregion
		
		
		//---------------------------------------
		//  Prozedur, wird beim Start des Spiels aufgerufen
		//  dabei wird unterschieden, welcher
		//--------------------------------------
		#region Online HighScore			
		// online highscore
        for (int i = 0; i < inet.Length; i++)
        {
            inet[i] = new Highscoreliste(false);
            inet[i].m_Name = "Passage4_" + (i + 1);
			inet[i].m_Typ = 1;
			inet[i].m_kleinistgut = false;
			// The server id is one-based, so inet[0] requests id=1. Each download is awaited
			// before the next starts, so the nine lists are fetched one after another.
			inet[i].m_InetID = i+1;
			// für alle Highscorelisten
			// Json-Text holen
			yield return StartCoroutine(FuelleListevonInetText(inet[i]));
			// und Highscoreliste füllen
			inet[i].LadeHighscore();
		}
		#endregion			
	}
	
	/// <summary>
	/// REs the Starts the high.
	/// </summary>
	/// <returns>The starts high.</returns>
	/// 
	public IEnumerator REStartHigh()
	{
		// This only reuses the existing inet entries. StartHigh must already have filled the
		// array, or inet[i] is null here.
		for(int i=0; i < inet.Length; i++)
		{
			yield return StartCoroutine(FuelleListevonInetText(inet[i]));
			inet[i].LadeHighscore();
		}
	}
	
	
	/// <summary>
	/// FUeller the Listeinstring from internet zu HighScoreclasselement
	/// string-chunk holen und direkt in die inet-liste schreiben
	/// 
	/// </summary>
	/// <returns>The listevon inet text.</returns>
	/// <param name="dIListe">D internet liste.</param>
	/// 
    public IEnumerator FuelleListevonInetText(Highscoreliste dIListe)
    {
		// ***********************
        //  HighScore-One		
        string URL = Web;

		// für die highscorevonInet-Liste
		URL = URL + "/hiscore.php?art=hs_zeigen&id=" + dIListe.m_InetID;
        
        // www-Call
        WWW www = new WWW(URL);
        yield return www;

        // On error m_Rohtext keeps its old content. LadeHighscore is still called afterwards by
        // both callers.
        if (www.error != null)
        {
            // Irgendwas stimmt nicht ***
            HListeText = "Error: " + www.error;
			dIListe.m_funktioniert = false;
            Debug.Log(HListeText);
			yield break;
        }
        HListeText = string.Empty;
        
        // The response is decoded as UTF-8 and then run through Hilfsfunktionen.Entschl before it
        // is stored as m_Rohtext.
        string temp = Encoding.UTF8.GetString(www.bytes);
        
        
        HListeText = temp;
        
        HListeText = Hilfsfunktionen.Entschl(HListeText);
        
		www = null;
		// globale Variable
		dIListe.m_Rohtext = HListeText;
		dIListe.m_funktioniert = true;
		
	}
	
	/// <summary>
	/// Sends a reset request for one list. Neither the response nor any error is evaluated.
	/// </summary>
	public IEnumerator RestListevonInetText(Highscoreliste dIListe, string name, int punkte)
	{
    	//-------------------------------
		//  lasse alle Scores verschwinden
		//-------------------------------
        string URL = Web;
        
        string id = dIListe.m_InetID.ToString();
		// The whole query is passed through Verschl and sent as the single data parameter.
		string temp = "data=" + Hilfsfunktionen.Verschl( "art=reset_hs&id=" + id + "&pseudo=" + name + "&punkte=" + punkte);
		URL = URL + "/hiscore.php?" + temp;
		
		WWW www = new WWW(URL);
        yield return www;
	}
	
    /// <summary>
	/// Speichereins the Listeinstring from inter
	/// </summary>
	/// <returns>The listeinstring von inet.</returns>
	/// <param name="dIListe">D I liste.</param>
	/// 
    public IEnumerator SpeichereListeinInetText(Highscoreliste dIListe, string name, int punkte)
    {
        string URL = Web;
		
		// Übertragung der Werte als String-String							*Verschlüsselung hier
		string kGut = string.Empty;
		// The sort direction is sent as the literal text true or false in the kleiner parameter.
		// user_id is always 1.
		if(dIListe.m_kleinistgut)
		{
			kGut = "true";
		}
		else
		{
			kGut = "false";
		}
		string temp = "data=" + Hilfsfunktionen.Verschl("art=hs_eintrag&id=" + dIListe.m_InetID + "&pseudo=" + name + "&punkte=" + punkte+ "&user_id="+1+"&kleiner="+kGut);
		URL = URL + "/hiscore.php?" + temp;

        // www-Call
        WWW www = new WWW(URL);
        yield return www;

        // Only failure is recorded. A successful upload leaves m_funktioniert as it was.
        if (www.error != null)
        {
            // Irgendwas stimmt nicht ***
            HListeText = "Error: " + www.error;
            Debug.Log(HListeText);
			dIListe.m_funktioniert = false;
			yield break;
        }
	}
}
