/*
 * Draws a themed text button with Unity IMGUI and reports clicks, with an optional held-repeat
 * mode. Each Paint first rewrites the shared GUI.skin.button: font size from m_klein and the
 * screen size, backgrounds and text colours from PR_GUI_Token textures for small or normal and
 * selected or unselected buttons, and alignment from m_Alligment. In repeat mode, a held button
 * reports true once per m_KlickIntervall seconds.
 */
using UnityEngine;

public class PR_Button {
	
	public Rect m_Groesse;
	public bool m_selektiert;
	public int m_Typ;
	public string m_Text;
	public bool m_klein;
	
	public bool m_Tooltip_an;
	public string m_Tooltip_Text;
	public float TT_Verzoegerung = 1;
	public int m_Tooltip_Typ;
	
	private PR_GUI_Token GUI_Token;
	
	public bool m_Repeat;
	public float m_KlickIntervall;
	
	private float m_Klicktime;
	
	public int m_Alligment;

	/// <summary>
	/// Configuration recomputes this on every Paint from m_klein and the screen size, so values set
	/// here or by callers are overwritten.
	/// </summary>
	public int m_Fontgr = 2;
	public bool m_gestrecht = true;
	
	public enum alligment {MiddleCenter,UpperLeft,MiddleLeft,MiddleRight,UpperRight,UpperCenter};
	
	public PR_Button(bool klein = false)
	{

		m_klein = klein;
		m_Repeat = false;
		m_KlickIntervall = 0.1f;
		m_Alligment = 0;
		// The constructor body runs after the field initializers, so a new button has m_gestrecht
		// false.
		m_gestrecht = false;
		
		m_selektiert = false;
		
		// A GameObject named GUI_Token carrying a PR_GUI_Token component must exist when the
		// button is constructed.
		GUI_Token = (PR_GUI_Token)GameObject.Find("GUI_Token").GetComponent("PR_GUI_Token");
	}
	
	public bool Paint()
	{
		Configuration();
		
		if(m_Repeat)
		{
			// A held RepeatButton is true on every frame; only the first frame past m_Klicktime
			// returns true, and it pushes the next allowed time m_KlickIntervall ahead.
			if(GUI.RepeatButton(m_Groesse, m_Text) & Time.realtimeSinceStartup > m_Klicktime)
			{
				m_Klicktime = Time.realtimeSinceStartup+m_KlickIntervall;
			
				return true;
			}
		}
		else
		{
			if (GUI.Button(m_Groesse, m_Text))
			{
				return true;
			}
		}
		return false;
	}
	
	private void Configuration()
	{
		
		bool Blur;
		// Blur is not changed below, so each Blur == false branch is the one that runs.
		Blur = false;
		
		if(m_klein == true)
		{ m_Fontgr = 1; }
		else
		{ m_Fontgr = 2; }
		
		// Each threshold reached by either screen side adds one size step. Example: a normal
		// button at 1280x720 goes from 2 to 5, giving 32 px; a small one at 480x320 stays at 1,
		// giving 10 px.
		if(Screen.width >= 600 | Screen.height >=600)
		{ m_Fontgr++;}
		
		if(Screen.width >= 800 | Screen.height >=800)
		{ m_Fontgr++;}
		
		if(Screen.width >= 1020 | Screen.height >=1020)
		{ m_Fontgr++;}
		
						
		Color Hcolor;
		
		// Unselected buttons get black normal and hover text; selected ones use dark red text and
		// the sel_BG textures.
		if(m_selektiert ==false)
		{
		
			Hcolor.r = 0.2f;
			Hcolor.g = 0.2f;
			Hcolor.b = 0.2f;
			Hcolor.a = 1;
			
				if(m_klein == true)
				{
					GUI.skin.button.normal.background = GUI_Token.SButtonBG;
				}
				else
				{
					GUI.skin.button.normal.background = GUI_Token.ButtonBG;
				}
				GUI.skin.button.normal.textColor = Color.black;

				if(Blur == false)
				{
					if(m_klein == true)
					{
						GUI.skin.button.hover.background = GUI_Token.SButtonBG_h;
					}
					else
					{
						GUI.skin.button.hover.background = GUI_Token.ButtonBG_h;
					}
				}
				else
				{
					if(m_klein == true)
					{
						GUI.skin.button.hover.background = GUI_Token.SButtonBG;
					}
					else
					{
						GUI.skin.button.hover.background = GUI_Token.ButtonBG;
					}
				}
				GUI.skin.button.hover.textColor = Color.black;
				
			Hcolor.a = 1;
			
			if(Blur == false)
			{
					if(m_klein == true)
					{
						GUI.skin.button.active.background = GUI_Token.SButtonBG_h;
					}
					else
					{
						GUI.skin.button.active.background = GUI_Token.ButtonBG_h;
					}
				Hcolor.r = 0.4f;
				Hcolor.g = 0.4f;
				Hcolor.b = 0.4f;
			}
			else
			{
					if(m_klein == true)
					{
						GUI.skin.button.active.background = GUI_Token.SButtonBG;
					}
					else
					{
						GUI.skin.button.active.background = GUI_Token.ButtonBG;
					}
				Hcolor.r = 0.2f;
				Hcolor.g = 0.2f;
				Hcolor.b = 0.2f;
				Hcolor.a = 1;
			}
		}
		else
		{

			Hcolor.r = 0.3f;
			Hcolor.g = 0.1f;
			Hcolor.b = 0.1f;
			Hcolor.a = 1;
	
			if(m_klein == true)
			{
				GUI.skin.button.normal.background = GUI_Token.SButtonBG_sel_BG;
			}
			else
			{
				GUI.skin.button.normal.background = GUI_Token.ButtonBG_sel_BG;
			}
		
			GUI.skin.button.normal.textColor =  Hcolor;
			
			if(Blur == false)
			{
				if(m_klein == true)
				{
					GUI.skin.button.hover.background = GUI_Token.SButtonBG_sel_BG_h;
				}
				else
				{
					GUI.skin.button.hover.background = GUI_Token.ButtonBG_sel_BG_h;
				}
			}
			else
			{
				if(m_klein == true)
				{
					GUI.skin.button.hover.background = GUI_Token.SButtonBG_sel_BG;
				}
				else
				{
					GUI.skin.button.hover.background = GUI_Token.ButtonBG_sel_BG;
				}
			}
			GUI.skin.button.hover.textColor = Hcolor;
			
			if(Blur == false)
			{
				
				if(m_klein == true)
				{
					GUI.skin.button.active.background = GUI_Token.SButtonBG_sel_BG;
				}
				else
				{
					GUI.skin.button.active.background = GUI_Token.ButtonBG_sel_BG;
				}
			}
			else
			{
				
				if(m_klein == true)
				{
					GUI.skin.button.active.background = GUI_Token.SButtonBG_sel_BG;
				}
				else
				{
					GUI.skin.button.active.background = GUI_Token.ButtonBG_sel_BG;
				}
			}
			GUI.skin.button.active.textColor = Hcolor;
		}
		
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
			
			// The cases follow the order of the alligment enum, so (int)alligment.MiddleLeft is 2
			// and gives MiddleLeft anchoring.
			switch(m_Alligment)
			{
			case 0:
				GUI.skin.button.alignment = TextAnchor.MiddleCenter;
				break;
			case 1:
				GUI.skin.button.alignment = TextAnchor.UpperLeft;
				break;
			case 2:
				GUI.skin.button.alignment = TextAnchor.MiddleLeft;
				break;
			case 3:
				GUI.skin.button.alignment = TextAnchor.MiddleRight;
				break;
			case 4:
				GUI.skin.button.alignment = TextAnchor.UpperRight;
				break;
			case 5:
				GUI.skin.button.alignment = TextAnchor.UpperCenter;
				break;
		}
	}
	
}
