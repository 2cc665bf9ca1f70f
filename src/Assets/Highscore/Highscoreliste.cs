using UnityEngine;
using System;
using System.Globalization;

//-----------------------------------------------------------------
// eine Highscoreliste mit zehn Einträgen, lokal oder online
// lokal:  in den PlayerPrefs unter m_Name, verschlüsselt (Hilfsfunktionen.Verschl)
// online: aus m_Rohtext, den Highscoreelement geholt und entschlüsselt hat
// Zeilen: Name,Punkte,Datum  -  getrennt durch ;
//-----------------------------------------------------------------
public class Highscoreliste
{
	/// <summary>
	/// Key for PlayerPrefs. The local and the online list share the same name.
	/// </summary>
	public string m_Name;
	/// <summary>
	/// When true, lower scores rank higher. ListenPosition and SortiereListe read this flag.
	/// </summary>
	public bool m_kleinistgut;
	//--------------------------------
	// -1 == unsichtbar
	//  0 == lokal
	// +1 == online
	public int m_Typ;
	public int m_InetID;
	public bool m_funktioniert;
	public string m_Rohtext;
	public string m_Uebertext;
	public int m_AnzeigeAnzahl;
	public Rect m_Groesse;

	private const int MaxEintraege = 10;
	// so sieht eine zurückgesetzte Liste aus (wie im Highscoremenü)
	private const int StandardPunkte = 100;
	private const string StandardName = "puzzle vendor";

	private bool m_lokal;
	/// <summary>
	/// The ten entry objects are created once and afterwards only reordered. WertEintragen reuses
	/// the last object for the new entry, so the array always holds ten distinct objects.
	/// </summary>
	private HighscoreEintrag[] m_Eintraege = new HighscoreEintrag[MaxEintraege];
	/// <summary>
	/// Number of filled entries, from 0 to MaxEintraege. Only slots below this count hold read or
	/// entered data.
	/// </summary>
	private int m_Belegt;
	private HighscoreEintrag m_Kopf;
	private int m_Fontgr;

	private PR_Sprache m_Sprache;
	private PR_GUI_Token m_GUI_Token;
	private PR_Label m_Titel;
	private PR_Label m_Hinweis;
	private PR_Button m_Zurueck;

	public Highscoreliste(bool lokal)
	{
		m_lokal = lokal;
		m_Name = string.Empty;
		m_kleinistgut = false;
		if(lokal) { m_Typ = 0; } else { m_Typ = 1; }
		m_InetID = 0;
		// eine lokale Liste geht immer, eine online-Liste erst, wenn sie geholt ist
		m_funktioniert = lokal;
		m_Rohtext = string.Empty;
		m_Uebertext = string.Empty;
		m_AnzeigeAnzahl = MaxEintraege;
		m_Groesse = new Rect(0, 0, 400, 400);
		m_Fontgr = 2;
		for(int i = 0; i < m_Eintraege.Length; i++)
		{
			m_Eintraege[i] = new HighscoreEintrag();
		}
		m_Belegt = 0;
		m_Kopf = new HighscoreEintrag();
	}

	#region Laden und Speichern

	// lokal aus den PlayerPrefs, online aus m_Rohtext
	public void LadeHighscore()
	{
		string text = string.Empty;
		if(m_lokal)
		{
			string gespeichert = PlayerPrefs.GetString(m_Name, string.Empty);
			if(gespeichert == string.Empty)
			{
				// noch nie gespeichert
				ResetListeinPlayerPrefs(StandardPunkte, StandardName);
				return;
			}
			// A stored value that fails to decrypt is overwritten with the default list, so its
			// old content is lost.
			try
			{
				text = Hilfsfunktionen.Entschl(gespeichert);
			}
			catch(Exception)
			{
				Debug.Log("Highscoreliste " + m_Name + " defekt, wird zurückgesetzt");
				ResetListeinPlayerPrefs(StandardPunkte, StandardName);
				return;
			}
		}
		else
		{
			// A null or empty raw text gives an empty online list. Only a local list is reset when
			// empty.
			if(m_Rohtext != null) { text = m_Rohtext; }
		}

		LeseZeilen(text);
		// A local list with no valid line is refilled with ten default entries rather than left
		// empty.
		if(m_lokal && m_Belegt == 0)
		{
			ResetListeinPlayerPrefs(StandardPunkte, StandardName);
			return;
		}
		// Stored or fetched text may be out of order. Because the sort is stable, equal scores
		// keep their order from the text.
		SortiereListe(false);
	}

	// nur die lokale Liste; online speichert Highscoreelement.SpeichereListeinInetText
	// (beide Listen tragen denselben m_Name)
	public void SpeichereHighscore()
	{
		if(!m_lokal) { return; }
		PlayerPrefs.SetString(m_Name, Hilfsfunktionen.Verschl(ListeAlsText()));
		PlayerPrefs.Save();
	}

	// alle Einträge bekommen Name und Punkte, mit heutigem Datum, und werden gespeichert
	public void ResetListeinPlayerPrefs(int punkte, string name)
	{
		string datum = Heute();
		name = NameSaeubern(name);
		for(int i = 0; i < m_Eintraege.Length; i++)
		{
			m_Eintraege[i].m_Name = name;
			m_Eintraege[i].m_Score = punkte;
			m_Eintraege[i].m_Datum = datum;
		}
		m_Belegt = m_Eintraege.Length;
		Nummerieren();
		SpeichereHighscore();
	}

	private void LeseZeilen(string text)
	{
		m_Belegt = 0;
		string[] zeilen = text.Split(';');
		// At most ten lines are read. A line with fewer than two columns or a non-integer score is
		// skipped and uses no slot. Example: "a,250;b;c,7" gives a (250) and c (7, empty date).
		for(int i = 0; i < zeilen.Length && m_Belegt < m_Eintraege.Length; i++)
		{
			string[] spalten = zeilen[i].Trim().Split(',');
			if(spalten.Length < 2) { continue; }
			int punkte = 0;
			// The invariant culture makes the same text parse the same on every device locale.
			if(!int.TryParse(spalten[1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out punkte)) { continue; }

			HighscoreEintrag eintrag = m_Eintraege[m_Belegt];
			eintrag.m_Name = spalten[0].Trim();
			eintrag.m_Score = punkte;
			if(spalten.Length > 2) { eintrag.m_Datum = spalten[2].Trim(); } else { eintrag.m_Datum = string.Empty; }
			m_Belegt++;
		}
	}

	private string ListeAlsText()
	{
		string text = string.Empty;
		for(int i = 0; i < m_Belegt; i++)
		{
			if(i > 0) { text += ";"; }
			text += m_Eintraege[i].m_Name + "," + m_Eintraege[i].m_Score.ToString(CultureInfo.InvariantCulture) + "," + m_Eintraege[i].m_Datum;
		}
		return text;
	}

	#endregion

	#region Platz und Eintragen

	// Platz (ab 1), den die Punkte bekämen; 0 == kommt nicht in die Liste
	// umgekehrt == false: Reihenfolge nach m_kleinistgut; bei Gleichstand bleibt der ältere Eintrag vorn
	public int ListenPosition(int punkte, bool umgekehrt)
	{
		// klein is m_kleinistgut XOR umgekehrt. With m_kleinistgut true and umgekehrt true, higher
		// scores rank better.
		bool klein = (m_kleinistgut != umgekehrt);
		for(int i = 0; i < m_Belegt; i++)
		{
			// The comparison is strict, so a tie goes below the existing equal scores. Example:
			// 500,300,200 plus 200 gives position 4.
			if(IstBesser(punkte, m_Eintraege[i].m_Score, klein)) { return i + 1; }
		}
		// If the score is not better than any entry, it only gets a place while a slot is still
		// free. A full list returns 0.
		if(m_Belegt < m_Eintraege.Length) { return m_Belegt + 1; }
		return 0;
	}

	// index ab 0 (PR_InGame_GUI gibt ListenPosition - 1), heutiges Datum;
	// die folgenden rutschen nach unten, der letzte fällt heraus
	public void WertEintragen(int index, int punkte, string name)
	{
		// An out-of-range index is ignored without any change.
		if(index < 0 || index >= m_Eintraege.Length) { return; }
		// Clamped so that no gap appears between filled entries.
		if(index > m_Belegt) { index = m_Belegt; }

		// Every entry from index onward moves down one slot, and the old last entry drops out.
		HighscoreEintrag neu = m_Eintraege[m_Eintraege.Length - 1];
		for(int i = m_Eintraege.Length - 1; i > index; i--)
		{
			m_Eintraege[i] = m_Eintraege[i - 1];
		}
		m_Eintraege[index] = neu;
		neu.m_Name = NameSaeubern(name);
		neu.m_Score = punkte;
		neu.m_Datum = Heute();
		// Stays at 10 once the list is full.
		if(m_Belegt < m_Eintraege.Length) { m_Belegt++; }
		Nummerieren();
	}

	// stabil sortieren (gleiche Punkte behalten ihre Reihenfolge), umgekehrt wie bei ListenPosition
	public void SortiereListe(bool umgekehrt)
	{
		bool klein = (m_kleinistgut != umgekehrt);
		// Insertion sort. IstBesser is strict, so equal scores never pass each other.
		for(int i = 1; i < m_Belegt; i++)
		{
			HighscoreEintrag eintrag = m_Eintraege[i];
			int j = i - 1;
			while(j >= 0 && IstBesser(eintrag.m_Score, m_Eintraege[j].m_Score, klein))
			{
				m_Eintraege[j + 1] = m_Eintraege[j];
				j--;
			}
			m_Eintraege[j + 1] = eintrag;
		}
		Nummerieren();
	}

	private bool IstBesser(int punkte, int vergleich, bool klein)
	{
		if(klein) { return punkte < vergleich; }
		return punkte > vergleich;
	}

	private void Nummerieren()
	{
		// All ten slots are numbered by position, including unused ones.
		for(int i = 0; i < m_Eintraege.Length; i++)
		{
			m_Eintraege[i].m_ID = i + 1;
		}
	}

	private string Heute()
	{
		// Fixed day.month.year format, independent of the device culture. The date is only stored
		// as text.
		return DateTime.Now.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
	}

	// , und ; trennen Spalten und Zeilen
	private string NameSaeubern(string name)
	{
		// A null name becomes an empty name.
		if(name == null) { return string.Empty; }
		return name.Replace(",", string.Empty).Replace(";", string.Empty);
	}

	#endregion

	#region Zeichnen

	public void SetzeFontGr(int gr)
	{
		m_Fontgr = gr;
		for(int i = 0; i < m_Eintraege.Length; i++)
		{
			SetzeSpaltenFont(m_Eintraege[i], gr);
		}
		SetzeSpaltenFont(m_Kopf, gr);
	}

	private void SetzeSpaltenFont(HighscoreEintrag eintrag, int gr)
	{
		for(int i = 0; i < eintrag.Spalte.Length; i++)
		{
			eintrag.Spalte[i].m_Fontgr = gr;
		}
	}

	// Titel, Kopfzeile, die Einträge, Zurück-Knopf unten in m_Groesse; true == zurück gedrückt
	public bool Paint()
	{
		// Components are looked up on the first Paint. This requires a scene object named
		// GUI_Token carrying both components.
		if(m_Sprache == null)
		{
			GameObject guiToken = GameObject.Find("GUI_Token");
			m_Sprache = (PR_Sprache)guiToken.GetComponent("PR_Sprache");
			m_GUI_Token = (PR_GUI_Token)guiToken.GetComponent("PR_GUI_Token");
		}
		if(m_Titel == null)
		{
			m_Titel = new PR_Label(false);
			m_Titel.m_Alligment = 0;
			m_Hinweis = new PR_Label(false);
			m_Hinweis.m_Alligment = 0;
			m_Zurueck = new PR_Button(false);
		}

		int anzahl = m_AnzeigeAnzahl;
		// A value of 0, a negative value, or more than ten shows all ten rows.
		if(anzahl <= 0 || anzahl > m_Eintraege.Length) { anzahl = m_Eintraege.Length; }

		// unten ein Sechstel für den Knopf (so hoch wie die Menüknöpfe), darüber Titel, Kopf und die Zeilen
		float knopfHoehe = m_Groesse.height / 6f;
		float abstand = m_Groesse.height / 40f;
		// Title and header take two of the rows. Example: height 400 gives a button of 66.7 and a
		// gap of 10, so ten entries get (400-66.7-10)/12 ≈ 26.9 each.
		float zeile = (m_Groesse.height - knopfHoehe - abstand) / (anzahl + 2);
		float rand = m_Groesse.width / 40f;
		float breite = m_Groesse.width - 2f * rand;
		float x = m_Groesse.xMin + rand;
		float y = m_Groesse.yMin;

		// The background covers only the title, header and entry rows, not the gap or the button.
		GUI.DrawTexture(new Rect(m_Groesse.xMin, m_Groesse.yMin, m_Groesse.width, zeile * (anzahl + 2)), m_GUI_Token.blank);

		m_Titel.m_Fontgr = m_Fontgr;
		m_Titel.m_Text = m_Uebertext;
		m_Titel.m_Groesse = new Rect(x, y, breite, zeile);
		m_Titel.Paint();
		y += zeile;

		m_Kopf.PaintUeberschrift(new Rect(x, y, breite, zeile), m_Sprache.Text(11), m_Sprache.Text(12), m_Sprache.Text(13), m_Sprache.Text(14));
		y += zeile;

		if(!m_lokal && !m_funktioniert)
		{
			// online-Liste nicht geladen: keine Verbindung
			m_Hinweis.m_Fontgr = m_Fontgr;
			m_Hinweis.m_Text = m_Sprache.Text(26);
			m_Hinweis.m_Groesse = new Rect(x, y, breite, zeile * anzahl);
			m_Hinweis.Paint();
		}
		else
		{
			// Only filled entries are drawn. The rank shown is the row position plus 1.
			for(int i = 0; i < anzahl && i < m_Belegt; i++)
			{
				m_Eintraege[i].Paint(new Rect(x, y + zeile * i, breite, zeile), i + 1);
			}
		}

		// The button is width/1.3 wide, centred horizontally and flush with the bottom of
		// m_Groesse.
		float knopfBreite = m_Groesse.width / 1.3f;
		m_Zurueck.m_Text = m_Sprache.Text(7);
		m_Zurueck.m_Groesse = new Rect(m_Groesse.xMin + (m_Groesse.width - knopfBreite) / 2f, m_Groesse.yMax - knopfHoehe, knopfBreite, knopfHoehe);
		return m_Zurueck.Paint();
	}

	#endregion
}
