using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;

//-----------------------------------------------------------------
// Kopierschutz der PC-Version
// Betriebssystem pruefen, Sperrliste vom Lizenzserver holen,
// Freischaltcode pruefen: ein Code gilt nur, wenn der Lizenzserver ja sagt
//-----------------------------------------------------------------
public class Kopierschutz : MonoBehaviour {

	private string Web="http://www.puzzle-vendor.example/Lizenz/";
	private string Spielname="Passage4";
	private float Wartezeit=10f;	// Sekunden, die CodePruefung auf den Lizenzserver wartet
	
	private string m_OS=string.Empty;
	private bool m_OSOK;
	private bool m_Vollversion;
	private bool m_SperrListegelesen;
	private bool m_SperrCodeFehler;
	
	private string[] m_Sperrliste=new string[0];
	private string m_Freigabe=string.Empty;	// der Code, zu dem der Lizenzserver ja gesagt hat
	
	public string OS
	{
		get { return m_OS; }
	}
	
	public bool OSOK
	{
		get { return m_OSOK; }
	}
	
	// nur wahr, wenn der Lizenzserver einen Code bestaetigt hat
	public bool Vollversion
	{
		get { return m_Vollversion; }
		set { m_Vollversion=value && m_Freigabe!=string.Empty; }
	}
	
	public bool SperrListegelesen
	{
		get { return m_SperrListegelesen; }
	}
	
	public bool SperrCodeFehler
	{
		get { return m_SperrCodeFehler; }
	}
	
	private void Awake()
	{
		m_OS=RuntimeInformation.OSDescription;
		m_OSOK=RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
			|| RuntimeInformation.IsOSPlatform(OSPlatform.OSX)
			|| RuntimeInformation.IsOSPlatform(OSPlatform.Linux);
	}
	
	private IEnumerator Start()
	{
		if(!m_OSOK) yield break;
		
		yield return StartCoroutine(SperrlisteLesen());
		
		// Vollversion: der Code aus der Lizenzdatei, genauso geprueft
		string code=LizenzDateiLesen(Spielname);
		if(code!=string.Empty)
		{
			CodePruefung(code,false);
		}
	}
	
	//--------------------------------------
	//  Sperrliste vom Lizenzserver: Codes, ";" getrennt, verschluesselt
	//--------------------------------------
	private IEnumerator SperrlisteLesen()
	{
		m_SperrListegelesen=false;
		m_SperrCodeFehler=false;
		
		WWW www=new WWW(Web+"Sperrliste.php");
		yield return www;
		
		if(www.error!=null)
		{
			Debug.Log("Sperrliste: "+www.error);
			m_SperrCodeFehler=true;
			yield break;
		}
		
		string text;
		try {
			text=Hilfsfunktionen.Entschl(www.text);
		} catch
		{
			Debug.Log("Sperrliste nicht lesbar");
			m_SperrCodeFehler=true;
			yield break;
		}
		
		string[] codes=text.Split(';');
		for(int i=0;i<codes.Length;i++)
		{
			codes[i]=codes[i].Trim().ToUpper();
		}
		m_Sperrliste=codes;
		m_SperrListegelesen=true;
		www=null;
	}
	
	//--------------------------------------
	//  Code pruefen: leer oder gesperrt -> falsch,
	//  sonst nur richtig, wenn der Lizenzserver ja sagt
	//  warten: true  -> auf die Antwort warten und sie zurueckgeben
	//          false -> im Hintergrund fragen, ein Ja setzt Vollversion; gibt false zurueck
	//--------------------------------------
	public bool CodePruefung(string code, bool warten)
	{
		if(code==null) return false;
		code=code.Trim();
		if(code==string.Empty) return false;
		
		// ohne gelesene Sperrliste wird kein Code angenommen
		if(!m_SperrListegelesen || m_SperrCodeFehler) return false;
		
		for(int i=0;i<m_Sperrliste.Length;i++)
		{
			if(m_Sperrliste[i]!=string.Empty && m_Sperrliste[i]==code.ToUpper()) return false;
		}
		
		if(!warten)
		{
			StartCoroutine(CodeimHintergrund(code));
			return false;
		}
		
		WWW www=new WWW(PruefURL(code));
		System.DateTime ende=System.DateTime.Now.AddSeconds(Wartezeit);
		while(!www.isDone && System.DateTime.Now<ende)
		{
			System.Threading.Thread.Sleep(10);
		}
		if(!www.isDone) return false;
		
		return ServerSagtJa(code,www);
	}
	
	private IEnumerator CodeimHintergrund(string code)
	{
		WWW www=new WWW(PruefURL(code));
		yield return www;
		
		if(ServerSagtJa(code,www))
		{
			m_Vollversion=true;
		}
	}
	
	// der Code geht verschluesselt mit, so bleibt er in der URL unveraendert
	private string PruefURL(string code)
	{
		return Web+"Pruefen.php?code="+Hilfsfunktionen.Verschl(code);
	}
	
	// Antwort des Lizenzservers: Verschl("ja") oder Verschl("nein")
	private bool ServerSagtJa(string code, WWW www)
	{
		if(www.error!=null)
		{
			Debug.Log("Lizenzserver: "+www.error);
			return false;
		}
		string antwort;
		try {
			antwort=Hilfsfunktionen.Entschl(www.text).Trim();
		} catch
		{
			return false;
		}
		if(antwort!="ja") return false;
		
		m_Freigabe=code;
		return true;
	}
	
	//--------------------------------------
	//  Lizenzdatei: der bestaetigte Code, verschluesselt
	//--------------------------------------
	public void VollversionDateiSchreiben(string name, string code)
	{
		if(code==null) return;
		code=code.Trim();
		if(!m_Vollversion || code!=m_Freigabe) return;
		
		TextDatei datei=new TextDatei();
		try {
			datei.WriteFile(LizenzDatei(name),Hilfsfunktionen.Verschl(code));
		} catch
		{
			Debug.Log("Lizenzdatei kann nicht geschrieben werden");
		}
	}
	
	private string LizenzDateiLesen(string name)
	{
		TextDatei datei=new TextDatei();
		string code=string.Empty;
		try {
			code=datei.ReadFile(LizenzDatei(name)).Trim();
			if(code!=string.Empty)
			{
				code=Hilfsfunktionen.Entschl(code);
			}
		} catch
		{
			code=string.Empty;
		}
		return code;
	}
	
	private string LizenzDatei(string name)
	{
		return System.IO.Path.Combine(Application.persistentDataPath,name+".lic");
	}
}
