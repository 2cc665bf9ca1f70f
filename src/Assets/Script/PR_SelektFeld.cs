/*
 * Draws a left/right selector and returns the current choice from Paint. With m_Typ 0 it steps the
 * integer m_Wert by m_Intervall between m_MinWert and m_MaxWert, where a negative m_MaxWert means
 * no upper limit. With m_Typ 1 it moves an index through the first m_TextAnzahl entries of m_Text.
 * m_Ueberrolllen chooses between wrapping at the ends and clamping.
 */
using UnityEngine;

public class PR_SelektFeld 
{	
	 public Rect m_Groesse;

	 public bool m_gestrecht;
	 public int m_Fontgr;
	
	 public bool m_Ueberrolllen;
	
	 public int m_Typ;
	 public int m_TextAnzahl;
	
	 public int m_Wert;
	 public int m_MinWert;
	 public int m_MaxWert;
	 public int m_Intervall;
	
	 public float m_KlickIntervall;
	 public string[] m_Text = new string[100];
	
	 public PR_BildButton hochButton;
	 public PR_BildButton runterButton;
	 Texture2D MitteButton;
	 Rect MitteButtonGr;
	
	 PR_GUI_Token guiToken;
	
	 PR_Label MitteButtonText;
	
	 public PR_SelektFeld ()
	{
	
		m_KlickIntervall = 0;
		m_Ueberrolllen = true;
		
		// Font size rises by one for each threshold that either side reaches: 480x800 gives 3 and
		// 720x1280 gives 4.
		m_Fontgr = 1;
		if (Screen.width >= 600 || Screen.height >= 600)
		m_Fontgr = m_Fontgr + 1;
		if (Screen.width >= 800 || Screen.height >= 800)
		m_Fontgr = m_Fontgr + 1;
		if (Screen.width >= 1020 || Screen.height >= 1020)
		m_Fontgr = m_Fontgr + 1;
		
		
		m_Intervall = 1;
		m_MinWert = 0;
		m_MaxWert = -1;
		m_Wert = 0;
		
		m_gestrecht = false;
		
		m_Groesse = new Rect (100, 100, 240, 50);
		
		guiToken = (PR_GUI_Token)GameObject.Find ("GUI_Token").GetComponent ("PR_GUI_Token");
		
		// Unfilled entries hold "leer" plus their index, and Configuration uses this marker to
		// step back off an unfilled entry.
		for (int i = 0; i < m_Text.Length; i++)
		{
			m_Text[i] = "leer" + i;
		}
		MitteButtonText = new PR_Label (false);
		
		m_TextAnzahl = 0;
		hochButton = new PR_BildButton ();
		runterButton = new PR_BildButton ();
		
		hochButton.m_Bild = guiToken.SFeldL; 
		hochButton.m_Bild_h = guiToken.SFeldL_h;

		runterButton.m_Bild = guiToken.SFeldR; 
		runterButton.m_Bild_h = guiToken.SFeldR_h;
	
		MitteButton = guiToken.SFeldM;
		
	
	}
	public void FuellemitProdZeiten()
	{
		
		m_Text[0] = "5 Min."; 
		m_Text[1] = "10 Min.";
		m_Text[2] = "30 Min.";
		m_Text[3] = "1 St.";
		m_Text[4] = "2 St.";
		m_Text[5] = "4 St.";
		m_Text[6] = "8 St.";
		m_Text[7] = "1 Tag";
	
		// Limits stepping to indexes 0 to 7, so later placeholder entries are never chosen.
		m_TextAnzahl = 8;
			
	}
	
	public int Paint ()
	{
		
		// Configuration runs before the buttons, so the label shows the value from before this
		// frame's click, and the change appears on the next Paint.
		Configuration ();
		
		GUI.DrawTexture(MitteButtonGr, MitteButton);
		MitteButtonText.Paint();
		
		switch (m_Typ)
		{
			case 0:
			{
				if (hochButton.Paint ())
				{
					m_Wert = m_Wert + m_Intervall;
				}
			
				if (runterButton.Paint())
				{
					m_Wert = m_Wert - m_Intervall;
				}
			
			
				if (m_Ueberrolllen)
				{
					if (m_Wert < m_MinWert)
					{
						// Wrapping example: with min 0, max 10 and interval 5, stepping down from
						// 0 gives -5 and jumps to 10, while stepping up from 10 gives 15 and jumps
						// to 0.
						m_Wert = m_MaxWert >= 0 ? m_MaxWert : m_MinWert;
					}
					if (m_Wert > m_MaxWert && m_MaxWert >= 0)
					{
						m_Wert = m_MinWert;
					}
				}
				else
				{
					if (m_Wert < m_MinWert)
					{
						m_Wert = m_MinWert;
					}
					if (m_Wert > m_MaxWert && m_MaxWert >= 0)
					{
						m_Wert = m_MaxWert;
					}
				}
			}
			break;		
		
		
			case 1:
			{
				// Here the directions are reversed from numeric mode: the left button moves back
				// through the list and the right button moves forward.
				if (hochButton.Paint ())
				{
					m_Wert--;
				}
			
				if (runterButton.Paint())
				{
					m_Wert ++;
				}
			
			
				if (m_Ueberrolllen)
				{
					// With 8 entries, stepping forward from 7 wraps to 0 and stepping back from 0
					// wraps to 7.
					if (m_Wert < 0)
					{
						m_Wert = m_TextAnzahl - 1;
					}
					if (m_Wert >= m_TextAnzahl)
					{
						m_Wert = 0;
					}
				}
				else
				{
					if (m_Wert < 0)
					{
						m_Wert =0;
					}
					if (m_Wert >= m_TextAnzahl)
					{
						m_Wert = m_TextAnzahl - 1;
					}
				}
			}
			break;
		}
		return m_Wert;
	}
	public void PaintTooltip ()
	{}
	private void Configuration()
	{
	
		string wert = "";
		MitteButtonGr = new Rect(m_Groesse.xMin, m_Groesse.yMin, m_Groesse.width, m_Groesse.height);
		
		switch (m_Typ)
		{
			case 0:
			{
				wert = m_Wert.ToString ();
			}
			break;
			case 1:
			{
				// The index must stay below 100, the size of m_Text.
				if (m_Wert < 0)
				{
					m_Wert = 0;
				}
				wert = m_Text[m_Wert];
				// If the chosen entry is still a placeholder, the index drops by one, so over
				// successive frames the display settles on the last filled entry.
				if (wert == "leer" + m_Wert && m_Wert > 0)
				{
					m_Wert--;
				}
				wert = m_Text[m_Wert];
			}
			break;
		}	
		
		
		
		MitteButtonText.m_Groesse = MitteButtonGr;
		MitteButtonText.m_Farbe = 1;
		MitteButtonText.m_Fontgr = m_Fontgr;
		MitteButtonText.m_Text = wert;

		// Each arrow is width/5.5 wide and inset width/50: the default 240-wide field gives
		// buttons about 43.6 wide, inset 4.8.
		hochButton.m_Groesse = new Rect (m_Groesse.xMin + m_Groesse.width/50, m_Groesse.yMin , m_Groesse.width/5.5f, m_Groesse.height);
		runterButton.m_Groesse = new Rect (m_Groesse.xMax - m_Groesse.width/5.5f - m_Groesse.width/50, m_Groesse.yMin , m_Groesse.width/5.5f, m_Groesse.height);
		
	}
	 
}
