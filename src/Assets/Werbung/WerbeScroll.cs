/*
 * Draws a left or right arrow from the Werbung component and lays an invisible repeat button over
 * it. The button returns true at most once per click interval while it is held.
 */
using UnityEngine;

public class WerbeScroll
{
	public Rect m_Groesse;
	
	public bool m_links = false;
	public bool m_gestrecht = false;
	private Werbung werbung;
	public bool m_Repeat = true;
	
	public float m_KlickIntervall = 0.6f;	// Zeitdauer bis erneuter Klick
	/// <summary>
	/// Realtime before which presses are ignored; starting at 0 lets the first press count.
	/// </summary>
	private float m_Klicktime = 0;
	
	
	public WerbeScroll()
	{	
		GameObject werbeObj = GameObject.Find("WerbeBox");
		// Without an object named WerbeBox, Find returns null and this line throws.
		werbung = (Werbung)werbeObj.GetComponent("Werbung");
	}

	public bool Paint()
	{
		Configuration();
		if(m_links)
		{
			GUI.DrawTexture(m_Groesse, werbung.Pfeillinks);
		}
		else
		{
			GUI.DrawTexture(m_Groesse, werbung.Pfeilrechts);
		}
		Texture2D PopUpIcon = null;
		// nur an der Skin rummachen, wenn auch gezeichnet wird
		if(m_Repeat)
		{
			// Example: a press at 10.0 seconds with the default 0.6 fires, then again at 10.6 or
			// later.
			if(GUI.RepeatButton(m_Groesse, PopUpIcon) && Time.realtimeSinceStartup > m_Klicktime)
			{
				m_Klicktime = Time.realtimeSinceStartup + m_KlickIntervall;
				return(true);
			}
		}
		return(false);
	}
	
	//------------------------------------------
	//  alle Buttonseinstellung auf diese reduzieren
	//  die anderen lassen
	
	private void Configuration()
	{
		Color fontcol;
		fontcol.r = 0.2f;
		fontcol.g = 0.2f;
		fontcol.b = 0.2f;
		fontcol.a = 1f;
		// SCHALTFLAECHE:
		GUI.skin.button.normal.background = null;
		GUI.skin.button.normal.textColor = fontcol;
		GUI.skin.button.hover.background = null;
		GUI.skin.button.hover.textColor = Color.white;
		fontcol.r = 0.4f;
		fontcol.g = 0.4f;
		fontcol.b = 0.4f;
		fontcol.a = 1f;
		GUI.skin.button.active.background = null;
		GUI.skin.button.active.textColor = fontcol;
	}
}
