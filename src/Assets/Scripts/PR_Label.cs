/*
 * Draws a text label with Unity IMGUI after setting the shared GUI.skin.label colour, font size
 * and alignment from its integer fields. The constructor argument picks which scene object is
 * looked up: GUI_Token with PR_GUI_Token normally, or Main with a splash component.
 */
using UnityEngine;

public class PR_Label {
	
	public Rect m_Groesse;
	public string m_Text;
	public int m_Alligment;
	public int m_Fontgr;
	public int m_Farbe;
	
	private PR_GUI_Token GUI_Token;
	private splash S_Token;
	
	public bool m_Sonder;
	
	public bool m_gestrecht = true;

	public enum alligment {MiddleCenter,UpperLeft,MiddleLeft,MiddleRight,UpperRight,UpperCenter};
	public enum fontgr {font8,font10,font12,font16,font20,font32,font40,font64, font14};
	
	/// <summary>
	/// Defaults are a 240x50 rect at 100,100, white text, size 10 and centred; m_gestrecht ends
	/// false because the constructor runs after the field initializer.
	/// </summary>
	public PR_Label(bool Sonderfall = false)
	{
		m_gestrecht = false;
		m_Groesse = new Rect(100,100,240,50);
		m_Text = string.Empty;
		m_Alligment = 0;
		m_Fontgr = 1;
		m_Farbe = 0;
		m_Sonder = Sonderfall;
		
		if(Sonderfall == false)
		{
			GUI_Token = (PR_GUI_Token)GameObject.Find("GUI_Token").GetComponent("PR_GUI_Token");
		}
		else
		{
			S_Token = (splash)GameObject.Find("Main").GetComponent("splash");
		}
		
	}
	
	public void Paint()
	{
		
		Configuration();
		GUI.Label(m_Groesse,m_Text);

	}
	
	private void Configuration()
	{
		
		// The colour starts white, so any m_Farbe other than 0 or 1 still gives white text.
		Color Hcolor = new Color(1,1,1,1);

			switch (m_Farbe)
			{
			case 0:
				Hcolor.r = 1;
				Hcolor.g = 1;
				Hcolor.b = 1;
				Hcolor.a = 1;
				
				break;
			case 1:
				Hcolor.r = 0;
				Hcolor.g = 0;
				Hcolor.b = 0;
				Hcolor.a = 1;
				
				break;
			}
		
		
			GUI.skin.label.normal.textColor = Hcolor;
			GUI.skin.label.hover.textColor = Hcolor;
		
			// Pixel sizes come from this switch; an m_Fontgr outside 0 to 8 keeps the skin's
			// current size.
			switch(m_Fontgr)
			{
			case 0:
				GUI.skin.label.fontSize = 8;
				break;
			case 1:
				GUI.skin.label.fontSize = 10;
				break;
			case 2:
				GUI.skin.label.fontSize = 12;
				break;
			case 3:
				GUI.skin.label.fontSize = 16;
				break;
			case 4:
				GUI.skin.label.fontSize = 20;
				break;
			case 5:
				GUI.skin.label.fontSize = 32;
				break;
			case 6:
				GUI.skin.label.fontSize = 40;
				break;
			case 7:
				GUI.skin.label.fontSize = 24;
				break;
			case 8:
				GUI.skin.label.fontSize = 58;
				break;
		}
			
			// The cases follow the same 0 to 5 order as the alligment enum.
			switch(m_Alligment)
			{
			case 0:
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				break;
			case 1:
				GUI.skin.label.alignment = TextAnchor.UpperLeft;
				break;
			case 2:
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
				break;
			case 3:
				GUI.skin.label.alignment = TextAnchor.MiddleRight;
				break;
			case 4:
				GUI.skin.label.alignment = TextAnchor.UpperRight;
				break;
			case 5:
				GUI.skin.label.alignment = TextAnchor.UpperCenter;
				break;
		}
	}
}
