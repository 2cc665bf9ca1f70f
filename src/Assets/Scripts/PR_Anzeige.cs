/*
 * Shows an integer score as a row of digit textures, either drawn with IMGUI or set as the main
 * texture of 3D boxes. Config runs before each draw: it reloads the ten digit textures for the
 * chosen colour, clamps a negative score, and splits m_Punkte into per-slot textures only when it
 * differs from m_PunkteAlt. Slot 1 holds the last digit and higher slots hold more significant
 * ones; unused slots get the zero texture.
 */
using UnityEngine;

public class PR_Anzeige {

	////////////////////////
	/// Anzeige  ////
	////////////////////////	
	private Texture2D[]  Anzeige  = new Texture2D[50];
	private Texture2D[]  Ziffer   = new Texture2D[10];
	
	public GameObject[] Anzeige_Box = new GameObject[50];
	public int[] Anzeigestelle = new int[50];
	public int m_Punkte;
	public int m_PunkteAlt;
	
	private PR_GUI_Token GUI_Token;
	
	public int m_Lange;
	public Rect m_Groesse;
	public Vector2 m_Beschrankung;
	public int m_Farbe;
	
	private int Stellen;

	public bool Lebensanzeige = false;
	
	public PR_Anzeige ()
	{
		
		Lebensanzeige 	   =  false;
		Stellen = 0;
		m_Punkte            = 0;
		// -1 differs from the starting score of 0, so the Config call in the constructor fills the
		// slots straight away.
		m_PunkteAlt         = -1;
		GUI_Token 			 = (PR_GUI_Token)GameObject.Find("GUI_Token").GetComponent("PR_GUI_Token");
		m_Lange              = 12;
		m_Farbe              = 0;
		m_Beschrankung.x    = 0;
		m_Beschrankung.y    = 0;
		Config();
		
	}
	
	public void Paint()
	{
		Config();
		// Slot i is drawn i cells left of the rect's right edge, so slot 1 is the right-most cell,
		// each cell being m_Groesse.width / m_Lange wide.
		for(int i = 0; i<=m_Lange; i++)
		{
			if(Anzeige[i] != null)
			{
					GUI.DrawTexture(new Rect(m_Groesse.x+m_Groesse.width-i*m_Groesse.width/m_Lange,m_Groesse.y ,m_Groesse.width/m_Lange,m_Groesse.height), Anzeige[i]);
			}
		}
	}
	
	public void Paint_3D()
	{
		Config();
		for(int i = 1; i<=m_Lange; i++)
		{

		    // In life mode, slot 3 shows LebenIcon until the value has three or more digits;
		    // otherwise slot 9 shows PunkteIcon until the value has nine or more.
		    if(Lebensanzeige == true)
			{

				if(i == 3)
				{
					if(Stellen >= 3)
					{
						if((Anzeige[i] != null)&&(Anzeige_Box[i] != null))
						{
							Anzeige_Box[i].GetComponent<Renderer>().material.mainTexture = Anzeige[i];
						}						
					}
					else
					{
						Anzeige_Box[i].GetComponent<Renderer>().material.mainTexture = GUI_Token.LebenIcon;
					}

				}
				else
				{	
					if((Anzeige[i] != null)&&(Anzeige_Box[i] != null))
					{
						Anzeige_Box[i].GetComponent<Renderer>().material.mainTexture = Anzeige[i];
					}
				}
			}
			else
			{

				if(i == 9)
				{
					if(Stellen >= 9)
					{
						if((Anzeige[i] != null)&&(Anzeige_Box[i] != null))
						{
							Anzeige_Box[i].GetComponent<Renderer>().material.mainTexture = Anzeige[i];
						}
					}
					else
					{
						Anzeige_Box[i].GetComponent<Renderer>().material.mainTexture = GUI_Token.PunkteIcon;
					}
				}
				else
				{	
					if((Anzeige[i] != null)&&(Anzeige_Box[i] != null))
					{
						Anzeige_Box[i].GetComponent<Renderer>().material.mainTexture = Anzeige[i];
					}
				}
			}
	
		}
	}
	
	private void Config()
	{
		Farbe();
		Punkte_Beschrankung();
		
		// Slots keep the textures picked at the last split, so changing m_Farbe alone does not
		// recolour them until m_Punkte changes.
		if(m_PunkteAlt != m_Punkte)
		{
			Punkte_Zerlegen();
		}
	}
	
	private void Punkte_Beschrankung()
	{
		// A negative score is set to 0 only while both limits are 0; any other limit leaves
		// m_Punkte as it is.
		if(m_Beschrankung.x == 0)
		{
			if(m_Beschrankung.y == 0)
			{
				if(m_Punkte <0)
				{
				m_Punkte = 0;
				}
			}
		}
	}
	
	private void Punkte_Zerlegen()
	{
		string UmW = m_Punkte.ToString();
		char[] Zlist =  new char[UmW.Length];
		Stellen = UmW.Length;
		int Dis;
		Zlist = UmW.ToCharArray();
		
		if(UmW.Length < m_Lange)
		{Dis = UmW.Length;}
		else{Dis = m_Lange;}
		
		// Example: 375 with m_Lange 12 gives Dis 3, so slot 3 = 3, slot 2 = 7 and slot 1 = 5, and
		// slots 4 to 12 get the zero texture. With more digits than m_Lange, only the first
		// m_Lange digits are kept.
		for(int i = Dis; i>0; --i)
		{
			int Ziff = int.Parse(Zlist[Dis-i].ToString());			
			Anzeige[i] = Ziffer[Ziff];	
		}
		
		Dis = Dis+1;
		for(int i = Dis; i<=m_Lange; i++)
		{
			Anzeige[i] = Ziffer[0];	
		}
		
		m_PunkteAlt = m_Punkte;
	}
	
	private void Farbe()
	{
		// Any m_Farbe other than 0 to 3 keeps the previous digit textures.
		switch(m_Farbe)
		{
			case 0:
			for(int i = 0;i<10; i++)
			{
				Ziffer[i] =  GUI_Token.Ziffer_Gruen[i];
			}
			break;
			case 1:
			for(int i = 0;i<10; i++)
			{
				Ziffer[i] =  GUI_Token.Ziffer_Rot[i];
			}
			break;
			case 2:
			for(int i = 0;i<10; i++)
			{
				Ziffer[i] =  GUI_Token.Ziffer_Gelb[i];
			}
			break;
			case 3:
			for(int i = 0;i<10; i++)
			{
				Ziffer[i] =  GUI_Token.Ziffer_Blau[i];
			}
			break;
		}
	}
}
