/*
 * Holds one highscore row and draws it as four text columns through label objects kept for reuse.
 * Paint and PaintUeberschrift both divide the row into twenty equal units and pass each column to
 * PaintSpalte, which overwrites that label's text, alignment and rectangle and draws it at once.
 */
using UnityEngine;

//-----------------------------------------------------------------
// eine Zeile einer Highscoreliste: Platz, Name, Datum, Punkte
//-----------------------------------------------------------------
public class HighscoreEintrag
{
	public int m_ID;
	public string m_Name;
	public int m_Score;
	public string m_Datum;
	public int SortWert;
	/// <summary>
	/// Labels are built once in the constructor and reused on every paint, so each call replaces
	/// the previous column settings.
	/// </summary>
	public PR_Label[] Spalte = new PR_Label[5];
	
	public HighscoreEintrag()
	{
		m_ID = 0;
		m_Name = "WWWWWWWWWWWW";
		m_Score = 0;
		m_Datum = "07.06.1974";
		for(int i = 0; i < Spalte.Length; i++)
		{
			// Each label starts with font size 2 and no stretching; PaintSpalte leaves these two
			// settings unchanged.
			Spalte[i] = new PR_Label(false);
			Spalte[i].m_Fontgr = 2;
			Spalte[i].m_gestrecht = false;
		}
	}
	
	// einen Eintrag mit Platznummer zeichnen
	public void Paint(Rect Position, int nr)
	{
		// Columns start at units 0, 2, 10 and 14 with widths 2, 8, 5 and 6.
		float breite = Position.width / 20f;
		string punkte = Hilfsfunktionen.FormatGTZ(m_Score.ToString(), 0, false);
		
		PaintSpalte(0, nr.ToString() + ".", 2, Position, 0f, 2f, breite);
		PaintSpalte(1, m_Name, 2, Position, 2f, 8f, breite);
		PaintSpalte(2, m_Datum, 2, Position, 10f, 5f, breite);
		PaintSpalte(3, punkte, 0, Position, 14f, 6f, breite);
	}
	
	// Überschriftzeile zeichnen, Datum (Text4) vor den Punkten (Text3)
	public void PaintUeberschrift(Rect Position, string Text1, string Text2, string Text3, string Text4)
	{
		float breite = Position.width / 20f;
		
		PaintSpalte(0, Text1, 2, Position, 0f, 2f, breite);
		PaintSpalte(1, Text2, 2, Position, 2f, 8f, breite);
		PaintSpalte(2, Text4, 2, Position, 10f, 5f, breite);
		PaintSpalte(3, Text3, 0, Position, 14f, 6f, breite);
	}
	
	// eine Spalte setzen und zeichnen; Start und Weite in Zwanzigsteln der Zeilenbreite
	private void PaintSpalte(int index, string text, int ausrichtung, Rect Position, float start, float weite, float breite)
	{
		// Index must lie from 0 to 4, the length of Spalte.
		Spalte[index].m_Text = text;
		Spalte[index].m_Alligment = ausrichtung;
		// Example: Position x 100, width 400 gives breite 20; start 10 and weite 5 produce a
		// rectangle from x 300, 100 wide, at the row's full height.
		Spalte[index].m_Groesse = new Rect(Position.xMin + breite * start, Position.yMin, breite * weite, Position.height);
		Spalte[index].Paint();
	}
}
