/*
 * Draws a single-line Unity IMGUI text or password field and returns the edited string after
 * filtering. Paint is meant to run in an OnGUI pass: it restyles the shared GUI.skin.textField
 * from m_Typ and m_Fontgr using textures on the scene's PR_GUI_Token, draws the field, strips a
 * fixed set of punctuation unless m_mitSonderzeichen is set, and cuts the result to m_MaxZeichen.
 * The skin is global, so this style stays on it for any later text field drawn in the same pass.
 */
using UnityEngine;

public class IWTextfeld
{
	public Rect m_Groesse;
	public int m_MaxZeichen;
	public bool m_mitSonderzeichen; 
	public bool m_Passwort;
	public string m_Text;
	public int m_Fontgr;
	public int m_Typ;

	private PR_GUI_Token guiToken;
	
	public IWTextfeld()
		{
			m_Typ				= 0;
			m_Text				= string.Empty;
			m_Groesse			= new Rect(100,100,250,50);
			m_MaxZeichen		= 255;
			m_mitSonderzeichen	= false;
			m_Passwort 			= false;
			m_Fontgr			= 1;
			// A GameObject named GUI_Token with a PR_GUI_Token component has to exist when the
			// field is constructed; its textures are read again on every Paint.
			guiToken			= (PR_GUI_Token)GameObject.Find("GUI_Token").GetComponent("PR_GUI_Token");
		}
	/// <summary>
	/// The field shows the Text argument, not m_Text, so the caller must pass the returned value
	/// back in on the next OnGUI call or typed input is lost.
	/// </summary>
	public string Paint(string Text)
	{
		string Test;	
			////////////////////////
			/// setup ////
			////////////////////////

		Test  = Text;
		Configuration();
			////////////////////////
			/// Eingabe-Stringwert einlesen ////
			////////////////////////
				if(m_Passwort)
				{Test  = GUI.PasswordField(m_Groesse, Test, "*"[0]);}
				else
				{Test  = GUI.TextField(m_Groesse, Test);}

			////////////////////////
			/// Sonderzeichen beschneiden ////
			////////////////////////
				if(!m_mitSonderzeichen)
				{
					// Removes every : . ; # < > * and , so a pasted "a.b,c" comes back as "abc".
					Test = Test.Replace(":",string.Empty);
					Test = Test.Replace(".",string.Empty);
					Test = Test.Replace(";",string.Empty);
					Test = Test.Replace("#",string.Empty);
					Test = Test.Replace("<",string.Empty);
					Test = Test.Replace(">",string.Empty);
					Test = Test.Replace("*",string.Empty);
					Test = Test.Replace(",",string.Empty);
				}
			////////////////////////
			/// Länge beschränken ////
			////////////////////////
				if(Test.Length > m_MaxZeichen & m_MaxZeichen != 0)
				Test = Test.Substring(0,m_MaxZeichen);
				// Just above, an m_MaxZeichen of 0 turns the length cut off; with the default 255,
				// a 300-character entry keeps its first 255 characters.
				m_Text = Test;
				return Test;
	}
	
	private void Configuration()
	{
		Color Hcolor;
		
		Hcolor.r = 0.4f;
		Hcolor.g = 0.4f;
		Hcolor.b = 0.4f;
		Hcolor.a = 1;
		
		// These skin values are written on every call; the font size 20 stays only when m_Fontgr
		// falls outside 0 to 8.
		GUI.skin.textField.margin.left = 8;
		GUI.skin.textField.padding.left = 8;
		GUI.skin.textField.fontSize = 20;
		
			// m_Typ 0 gives grey text and 1 gives white text over the same three backgrounds; any
			// other value leaves the skin as the last widget set it.
			switch (m_Typ)
			{
			case 0:
				Hcolor.r = 0.7f;
				Hcolor.g = 0.7f;
				Hcolor.b = 0.7f;
				Hcolor.a = 1;
				
				GUI.skin.textField.normal.background = guiToken.IWTextfield;
				GUI.skin.textField.normal.textColor =  Hcolor;
				GUI.skin.textField.hover.background = guiToken.IWTextfield_h;
				GUI.skin.textField.hover.textColor =  Hcolor;
				GUI.skin.textField.active.background = guiToken.IWTextfield_h;
				GUI.skin.textField.active.textColor =  Hcolor;
				GUI.skin.textField.focused.background = guiToken.IWTextfield_f;
				break;
			case 1:
				Hcolor.r = 1;
				Hcolor.g = 1;
				Hcolor.b = 1;
				Hcolor.a = 1;
				

				GUI.skin.textField.normal.background = guiToken.IWTextfield;
				GUI.skin.textField.normal.textColor =  Hcolor;
				GUI.skin.textField.hover.background = guiToken.IWTextfield_h;
				GUI.skin.textField.hover.textColor =  Hcolor;
				GUI.skin.textField.active.background = guiToken.IWTextfield_h;
				GUI.skin.textField.active.textColor =  Hcolor;
				GUI.skin.textField.focused.background = guiToken.IWTextfield_f;
				GUI.skin.textField.active.textColor =  Hcolor;
				break;
			}
			
			// Maps the m_Fontgr index to a pixel size, so the constructor default of 1 gives 10.
			switch(m_Fontgr)
			{
			case 0:
				GUI.skin.textField.fontSize = 8;
				break;
			case 1:
				GUI.skin.textField.fontSize = 10;
				break;
			case 2:
				GUI.skin.textField.fontSize = 12;
				break;
			case 3:
				GUI.skin.textField.fontSize = 16;
				break;
			case 4:
				GUI.skin.textField.fontSize = 20;
				break;
			case 5:
				GUI.skin.textField.fontSize = 32;
				break;
			case 6:
				GUI.skin.textField.fontSize = 40;
				break;
			case 7:
				GUI.skin.textField.fontSize = 24;
				break;
			case 8:
				GUI.skin.textField.fontSize = 58;
				break;
			}
	}
}
