/*
 * Checks a web endpoint for a news message and sets NeueNachricht when the message date differs
 * from the one stored in PlayerPrefs. StartNachricht extends URL and schedules NachrichtPr one
 * second later. NachrichtPr starts the PruefeNachricht coroutine, which adds the language,
 * downloads the reply and parses it.
 */
using UnityEngine;
using System.Collections;

public class INetNachricht : MonoBehaviour {
	public bool NeueNachricht;
	public string NachrichtDatum;
	public string NachrichtText;
	public string NachrichtU;
	public PR_Sprache sprache;
	public string PrefName,PrefNameLeer;
	public bool Ngestartet;
	public string URL = "http://www.news-host.example/Nachricht";
	// Use this for initialization
	void Awake () {
		Ngestartet = false;
		NeueNachricht = false;
	}
	public void StartNachricht()
	{
		// Appends to the field itself, so every further call extends URL again.
		URL += "/Nachricht.php?art=hs_zeigen&id=1";
		Invoke("NachrichtPr",1);
		Ngestartet = true;
	}
	void NachrichtPr()
	{
		StartCoroutine("PruefeNachricht");
	}
	IEnumerator PruefeNachricht()
	{
		string temp = string.Empty;
		string[] spalten = new string[4];
		if(sprache == null){
			sprache = (PR_Sprache)(GameObject.Find("GUI_Token").GetComponent("PR_Sprache"));
		}
		// Only IDs 0 and 1 add a lang parameter.
		if(sprache.Sprach_ID==0){
			URL+="&lang=Deutsch";
		}else if(sprache.Sprach_ID==1){
			URL+="&lang=English";
}

		WWW www = new WWW(URL);
		yield return www;
		
		// On error the message is only logged, and NeueNachricht keeps its value.
		if(www.error!=null)
		{
			Debug.Log(www.error);
				}
			
		else
		{
			temp = System.Text.Encoding.UTF8.GetString(www.bytes);
			
            if(temp.Length < 10)
            {
				NeueNachricht = false;
            }
			else
			{
                // The expected reply format is date|U|text; fewer than three parts means there is
                // no news.
                spalten = temp.Split("|"[0]);
				if(spalten.Length <= 2)
				{
					NeueNachricht = false;
				}
				else
				{
					NachrichtDatum = spalten[0];
					NachrichtU = spalten[1];
					NachrichtText=spalten[2];
					Debug.Log("NachrichtDatum"+NachrichtDatum + ":" +PlayerPrefs.GetString("NachrichtenDatum", string.Empty));
	    			if (PlayerPrefs.GetString("NachrichtenDatum", string.Empty)==NachrichtDatum ) 
					{ 
						NeueNachricht = false; 
					}
					else 
					{ 
						NeueNachricht = true;  
						PlayerPrefs.SetString("NachrichtenDatum",NachrichtDatum);
						PlayerPrefs.Save();
					} 
				}
			}
		}
	}
}
