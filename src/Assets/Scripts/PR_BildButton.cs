/*
 * Draws an image button with Unity IMGUI and reports a click. Paint restyles the shared
 * GUI.skin.button with m_Bild, m_Bild_h and a font size, then draws either a normal button or a
 * repeat button whose hold is throttled by m_KlickIntervall.
 */
using UnityEngine;

public class PR_BildButton {

	public Rect m_Groesse;
	public Texture2D m_Bild;
	public Texture2D m_Bild_h;
	public string m_Text;
	public int m_Fontgr;
	
	private PR_GUI_Token GUI_Token;
	
	public bool m_Repeat;
	public float m_KlickIntervall;
	private float m_Klicktime;
	
	public PR_BildButton()
	{
		m_Text       = string.Empty;
		m_KlickIntervall = 0.1f;
		m_Repeat     = false;
		GUI_Token = (PR_GUI_Token)GameObject.Find("GUI_Token").GetComponent("PR_GUI_Token");
	}
	public bool Paint()
	{
		Configuration();
		
		if(m_Repeat)
		{
			// RepeatButton is true on every frame the button is held, and m_Klicktime lets one
			// true through per interval: held from 5.00 s with 0.1, it fires at 5.00 and next
			// after 5.10.
			if(GUI.RepeatButton(m_Groesse, m_Text)& Time.realtimeSinceStartup > m_Klicktime)
			{
			m_Klicktime = Time.realtimeSinceStartup+m_KlickIntervall;
			return true;
			}
		}
		else
		{
			if (GUI.Button(m_Groesse, m_Text)){return true;}
		}
		return false;
	}
	
	private void Configuration()
	{
		
			GUI.skin.button.normal.background = m_Bild;
			GUI.skin.button.active.background = m_Bild_h;
			
			// Without a pressed image, every button state uses m_Bild.
			if(m_Bild_h == null)
			{
				GUI.skin.button.active.background = m_Bild;
				GUI.skin.button.hover.background = m_Bild;
				GUI.skin.button.onFocused.background = m_Bild;	
			}
			else
			{
				GUI.skin.button.hover.background = m_Bild_h;
				GUI.skin.button.onFocused.background = m_Bild_h;
			}


			// m_Fontgr is not set in the constructor, so it starts at 0 and gives size 8.
			switch(m_Fontgr)
			{
			case 0:
				GUI.skin.button.fontSize = 8;
				break;
			case 1:
				GUI.skin.button.fontSize = 10;
				break;
			case 2:
				GUI.skin.button.fontSize = 12;
				break;
			case 3:
				GUI.skin.button.fontSize = 16;
				break;
			case 4:
				GUI.skin.button.fontSize = 20;
				break;
			case 5:
				GUI.skin.button.fontSize = 32;
				break;
			case 6:
				GUI.skin.button.fontSize = 40;
				break;
			case 7:
				GUI.skin.button.fontSize = 24;
				break;
			case 8:
				GUI.skin.button.fontSize = 58;
				break;
		}
	}
}
