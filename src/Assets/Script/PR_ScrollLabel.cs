/*
 * Draws a boxed, scrollable text panel with an optional centered image above the text, up/down
 * arrow buttons and one captioned button below it. Callers set m_Groesse, m_Text, m_Hoehe and
 * m_Bildhohe, then call Paint from GUI code each frame. Paint first runs Config, which copies
 * these fields into the inner PR_Label and rebuilds the scroll content rectangle. The constructor
 * needs a scene object named "GUI_Token" carrying PR_GUI_Token and PR_Sprache.
 */
using UnityEngine;
public class PR_ScrollLabel 
{
	public Vector2 scrollPosition;
	public string longString = "This is a long-ish string";
	Rect scrollViewRect = new Rect (0, 0, 10, 600);
	public Rect m_Groesse;
	public Rect m_InnerGroesse;
	
	public PR_Label dLabel;
	
	private PR_BildButton hoch;
	private PR_BildButton runter;
	private PR_Button zButton;
	
	private PR_GUI_Token guiToken;
	
	public string  m_Text = null;
	public Texture2D m_Bild = null;
	public int  m_Hoehe = 0;
	public int m_Bildhohe = 0;
	public int m_Fontgr = 1;
	
	PR_Sprache pr_Sprache;
	public PR_ScrollLabel ()
	{
		guiToken = (PR_GUI_Token)GameObject.Find ("GUI_Token").GetComponent ("PR_GUI_Token");
		dLabel = new PR_Label (false);
		
		pr_Sprache = (PR_Sprache)guiToken.GetComponent ("PR_Sprache");
		
		hoch = new PR_BildButton ();
		hoch.m_Bild = guiToken.hoch;
		hoch.m_Bild_h = guiToken.hoch_h;
		
		runter = new PR_BildButton ();
		runter.m_Bild = guiToken.runter;
		runter.m_Bild_h = guiToken.runter_h;
		
		hoch.m_Repeat = true;
		runter.m_Repeat = true;
		
		zButton = new PR_Button(false);
	}
	public bool Paint ()
	{
		Config ();
		GUI.DrawTexture(new Rect(m_Groesse.xMin, m_Groesse.yMin, m_Groesse.width, m_Groesse.height), guiToken.blank);
		
		Rect sichtBereich = new Rect(m_Groesse.xMin, m_Groesse.yMin, m_Groesse.width, m_Groesse.height);
		
		// The visible area loses 4 px at the top and 8 at the bottom, so a 200-high panel gets a
		// 188-high view.
		sichtBereich.yMin = sichtBereich.yMin + 4;
		sichtBereich.yMax = sichtBereich.yMax - 8;
		
		scrollPosition = GUI.BeginScrollView(sichtBereich, scrollPosition, scrollViewRect);
		if (m_Bild != null)
		{
			// Content coordinates start at the view origin, so this centers the square image:
			// width 300 and m_Bildhohe 100 give x = 100.
			GUI.DrawTexture(new Rect(m_Groesse.width/2 - m_Bildhohe/2 , m_InnerGroesse.yMin, m_Bildhohe, m_Bildhohe), m_Bild);
		}
		if (dLabel != null)
		{
			dLabel.Paint ();
		}
		
		GUI.EndScrollView();
		
		// Arrow size follows the screen: 50x45 up to 320 high, 100x90 when either side exceeds
		// 1500, and 70x60 otherwise. The arrows sit just below the panel at its two edges.
		if (Screen.height <= 320)
		{
			hoch.m_Groesse = new Rect(m_Groesse.xMin, m_Groesse.yMax, 50, 45);
			runter.m_Groesse = new Rect(m_Groesse.xMax - 50, m_Groesse.yMax, 50, 45);	
		}
		else if (Screen.height > 1500 || Screen.width > 1500)
		{
			hoch.m_Groesse = new Rect(m_Groesse.xMin, m_Groesse.yMax, 100, 90);
			runter.m_Groesse = new Rect(m_Groesse.xMax - 100, m_Groesse.yMax, 100, 90);	
		}
		else
		{
			hoch.m_Groesse = new Rect(m_Groesse.xMin, m_Groesse.yMax, 70, 60);
			runter.m_Groesse = new Rect(m_Groesse.xMax - 70, m_Groesse.yMax, 70, 60);

		}

		// Arrows appear only when the content is taller than the panel, and each press moves the
		// view 20 px.
		if (m_Hoehe + m_Bildhohe > m_Groesse.height)
		{
			if (hoch.Paint())
			{
				scrollPosition.y = scrollPosition.y - 20;
			}
			if (runter.Paint ())
			{
				scrollPosition.y = scrollPosition.y + 20;	
			}
		}


		if (Screen.height <= 320)
		{
			// The bottom button spans the middle half of the panel, starting at width/4.
			zButton.m_Groesse = new Rect(m_Groesse.xMin + m_Groesse.width/4, m_Groesse.yMax, m_Groesse.width/2, 50);
		}
		else if (Screen.height > 1500 || Screen.width > 1500)
		{
			zButton.m_Groesse = new Rect(m_Groesse.xMin + m_Groesse.width/4, m_Groesse.yMax, m_Groesse.width/2, 90);
		}
		else
		{
			zButton.m_Groesse = new Rect(m_Groesse.xMin + m_Groesse.width/4, m_Groesse.yMax, m_Groesse.width/2, 65);

		}
		
		if (zButton.Paint ())
		{
			return true;
		}
		return false;
		
	 
	}
	
	private void Config ()
	{
		
		// This changes the shared GUI.skin itself, so GUI code drawn later also sees these styles
		// cleared.
		GUI.skin.verticalScrollbarThumb = null;
		GUI.skin.verticalSlider = null;
		GUI.skin.verticalSliderThumb = null;
		GUI.skin.verticalScrollbar = null;
	
		zButton.m_Text = pr_Sprache.Text (7);
		
		dLabel.m_Text = m_Text;
		dLabel.m_Fontgr = m_Fontgr;
		dLabel.m_Alligment = 1;
		
		// Equal side margins of width/30: width 300 gives x 10 and inner width 280.
		m_InnerGroesse = new Rect(m_Groesse.width/30, 5, m_Groesse.width- m_Groesse.width/15, m_Hoehe + m_Bildhohe);
		
		dLabel.m_Groesse = new Rect(m_InnerGroesse.xMin, m_InnerGroesse.yMin + m_Bildhohe, m_InnerGroesse.width, m_Hoehe + m_Bildhohe);
		
	
		scrollViewRect = new Rect (0, 0, m_Groesse.width, m_Hoehe + m_Bildhohe);
	}
} 
