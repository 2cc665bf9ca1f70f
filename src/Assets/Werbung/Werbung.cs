using UnityEngine;
using System.Collections;
using System.Text;

//-----------------------------------------------------------------
// Klasse zum Laden der Werbung über AdServer
//-----------------------------------------------------------------
public class Werbung : MonoBehaviour
{
	public Texture2D TopWerbung;
	public string TopWerbungName;
	public string TopWerbungLink="http://www.maker.example";
	/// <summary>
	/// Up to 50 name/link pairs fit. They come from at most 100 fields after the first two.
	/// </summary>
	public Texture2D[] spielebanner = new Texture2D[50];
	public string[] spielebannerName = new string[50];
	public string[] spielebannerLink = new string[50];
	private int AnzahlWerb;
	public string WebText;
	public bool Fehler;
	public bool fertig = false;
	public float TAnzahl;
	
	public Texture2D Pfeillinks;
	public Texture2D Pfeilrechts;
	
	
	private string URL;
	
	public PR_Sprache sprache;
	
	#region Grundsätzliches

    /// <summary>
    /// Awakes this instance.
	/// -->	 nach der LevelStart-Routine aufgerufen
    /// </summary>
    void Start()
	{
		// Werbing ist immer da...
		DontDestroyOnLoad(gameObject);	
		GameObject guiToken = GameObject.Find("GUI_Token");
		// Needs a GameObject named GUI_Token with a PR_Sprache component. StartWerbung and
		// LadeWerbung read sprache, so they must run after Start.
		sprache = (PR_Sprache)guiToken.GetComponent("PR_Sprache");
	}
	
	#endregion
	
	#region Adserver
	// <summary>
	// hol online die String auf dem Adserver
	// == auslesen, wie viele Grafiken geholt werden sollen
	// </summary>
	public IEnumerator StartWerbung()
	{	
		// beim ersten Laden!, das hier halt der Stelle
		string WebURL = string.Empty;
		// The URL depends on the Premium level and the store flags. For any other Premium value
		// WebURL stays empty.
		if(PR_Settings.Premium == 0 )
		{
			// free-Version
			if(PR_Settings.Amazon)
			{
				// spezieller aber erweitert, etwas langsamer
				WebURL = "http://www.ads.example/HandySpiele/Passage4/werbungP_amz.php?os=android";
			}
			else if(PR_Settings.SlideMe)
			{
				// spezieller aber erweitert, etwas langsamer
				WebURL = "http://www.ads.example/HandySpiele/Passage4/werbungP_sme.php?os=android";
			}
			else
			{
				WebURL = "http://www.ads.example/HandySpiele/Passage4/werbungP.php?os=android";
			}
		}
		else if(PR_Settings.Premium == 1 || PR_Settings.Premium == 2)
		{
			// premium/HD-Version
			if(PR_Settings.Amazon)
			{
				// spezieller aber erweitert, etwas langsamer
				WebURL = "http://www.ads.example/HandySpiele/Passage4/werbung_amz.php?os=android";
			}
			else if(PR_Settings.SlideMe)
			{
				// spezieller aber erweitert, etwas langsamer
				WebURL = "http://www.ads.example/HandySpiele/Passage4/werbung_sme.php?os=android";
			}
			else
			{
				// für HD-Version leicht andere serverseitige Reaktion
				WebURL = "http://www.ads.example/HandySpiele/Passage4/werbung.php?os=android";
			}
			// On PC this replaces the store-specific URL. Sprach_ID 0 requests German, every other
			// value English.
			if(PR_Settings.PC)
			{
				if(sprache.Sprach_ID == 0)
				{
					WebURL = "http://www.ads.example/HandySpiele/Passage4/werbung.php?os=PC&lang=de";	
				}
				else
				{
					WebURL = "http://www.ads.example/HandySpiele/Passage4/werbung.php?os=PC&lang=en";	
				}
			}
		}
		WWW www = new WWW(WebURL);
		yield return www;
		// On error the banner names stay unchanged and LadeWerbung is never started, so fertig
		// stays false.
		if(www.error != null)
		{
			WebText = "Error: " + www.error;
			Fehler = true;
			yield break;
		}
		else
		{
			WebText = Encoding.UTF8.GetString(www.bytes);
			Fehler = false;
		}
		www = null;
		// Anzahl aus String holen
		// ";" be- und abgehen
		// zunächst Splitten
		char TrennenPunkt = ';';
		string[] zeilen = new string[100];
		// Field 0 is the top banner file, field 1 its link, and then name;link pairs alternate.
		// For example "t.png;L;a.png;La;b.png;Lb" gives AnzahlWerb 2.
		zeilen = WebText.Split(TrennenPunkt);
		TopWerbungName = zeilen[0];
		TopWerbungLink = zeilen.Length > 1 ? zeilen[1] : TopWerbungLink;
		
		// zuerst in Spielebannertext packen
		int nr = 0;
		string[] spielebannerText = new string[100];
		// More than 100 fields after the first two would overflow spielebannerText.
		for(int i = 2; i < zeilen.Length; i++)
		{
			spielebannerText[nr] = zeilen[i];
			nr++;
		}
		
		nr = 0;
		// nun entstehen Fehlereinträge
		for(int i = 0; i < spielebannerText.Length; i++)
		{
			// Together with the i++ below, the loop steps by two. An empty or null name skips its
			// pair and is not counted; a trailing ';' yields an empty field.
			if(spielebannerText[i] != string.Empty && spielebannerText[i] != null)
			{
				spielebannerName[nr] = spielebannerText[i];
				// The link is the following field. It is null if the response ends with a name.
				spielebannerLink[nr] = spielebannerText[i + 1];
				nr++;
			}
			i++;
		}
		AnzahlWerb = nr;
		
		// nun alle Werbebanner holen
		yield return StartCoroutine(LadeWerbung());
		// danach ist alles fertig...
		
	}
	
	#endregion
	
	#region Werbehole-routine
	
	//-----------------------------------------
	//  ladet die einzelnen Banner, derzeti vorerst eins
	//-----------------------------------------
	public IEnumerator LadeWerbung()
	{
		// Banners are loaded only once per instance. fertig is set only after every download has
		// finished.
		if(fertig)
		{
			yield break;
		}
		TAnzahl = 0;
		// Sprache, entsprechend der Schriftsprache wird Werbung geladen
		if(sprache.Sprach_ID == 0)
		{
			URL = "http://www.ads.example/HandySpiele/Banner/de/";
		}
		else if(sprache.Sprach_ID == 2)
		{
			URL = "http://www.ads.example/HandySpiele/Banner/nl/";
		}
		else if(sprache.Sprach_ID == 3)
		{
			URL = "http://www.ads.example/HandySpiele/Banner/id/";
		}
		else if(sprache.Sprach_ID == 4)
		{
			URL = "http://www.ads.example/HandySpiele/Banner/fr/";
		}
		else if(sprache.Sprach_ID == 5)
		{
			URL = "http://www.ads.example/HandySpiele/Banner/it/";
		}
		else
		{
			// es gibt in de, en, nl, ?? Svenska?,id, dsa, kor...
			// wenn die Sprache nicht im Spiel vorhanden ist, wird die engl. Fassung gezeigt...
			URL = "http://www.ads.example/HandySpiele/Banner/en/";
		}
		// Index -1 tells BildLaden to store the result in TopWerbung.
		yield return StartCoroutine(BildLaden(URL, TopWerbungName, -1));
		
		// Banner
		for(int i = 0; i < AnzahlWerb; i++)
		{
			yield return StartCoroutine(BildLaden(URL, spielebannerName[i], i));
			// The count also rises for failed downloads, so it tracks attempts, not loaded
			// banners.
			TAnzahl = TAnzahl + 1;
		}
		fertig = true;
	}
	
	//--------------------------------------
	//  Einzelne ausgelesenem Banner laden
	//--------------------------------------
	private IEnumerator BildLaden(string wo, string was, int nummer)
	{
		string URL = wo + was;
		
		WWW www = new WWW(URL);
		yield return www;
		
		if(www.error != null)
		{
			Debug.Log(www.error);
		}
		else
		{
			// A failed download leaves the previous texture in the slot.
			if(nummer < 0)
			{
				TopWerbung = www.texture;
			}
			else
			{
				spielebanner[nummer] = www.texture;
			}
		}
		www = null;
	}
	#endregion
}
