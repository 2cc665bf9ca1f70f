/*
 * Shows progress in two ways. Paint layers background, clipped fill and frame textures in IMGUI,
 * hiding m_Abzug pixels of the fill. Paint_3D scales and moves m_Balken_BG beside m_Balken by the
 * share of m_Zeitlimet that has run before m_Anlegzeit.
 */
using UnityEngine;

public class PR_ProgressBar {
	
	public Rect m_Groesse;
	public Texture2D m_Bild;
	public Texture2D m_Bild_BG;
	public Texture2D m_Bild_RAH;
	
	public int m_Type;
	public float m_Abzug;
	
	public float m_Zeitlimet;
	public float m_Verbrauchtzeit;
	
	public Vector3 m_Start_Position;
	public Vector3 m_Start_Scale;
	
	public float m_Anlegzeit;
	
	public GameObject m_Balken;
	public GameObject m_Balken_BG;
	
	public PR_ProgressBar()
	{
		m_Type = 1;
		m_Groesse = new Rect(0,0,0,0);
	}
	
	public void Paint()
	{
		
		if(m_Type == 1)
		{
			// Type 1 hides the fill from the left: the inner group starts at m_Abzug and the fill
			// is drawn back at -m_Abzug so it stays aligned. With width 200 and m_Abzug 50, fill
			// shows from 50 to 200; the other type shows 0 to 150.
			GUI.BeginGroup(m_Groesse);
			GUI.DrawTexture(new Rect(0,0,m_Groesse.width,m_Groesse.height), m_Bild_BG);
			GUI.BeginGroup(new Rect(m_Abzug,0,m_Groesse.width ,m_Groesse.height));
			GUI.DrawTexture(new Rect(0-m_Abzug,0,m_Groesse.width ,m_Groesse.height), m_Bild);
			GUI.EndGroup();
			GUI.DrawTexture(new Rect(0,0,m_Groesse.width,m_Groesse.height), m_Bild_RAH);
			GUI.EndGroup();
		}
		else
		{
			GUI.BeginGroup(m_Groesse);
			GUI.DrawTexture(new Rect(0,0,m_Groesse.width,m_Groesse.height), m_Bild_BG);
			GUI.BeginGroup(new Rect(0,0,m_Groesse.width-m_Abzug ,m_Groesse.height));
			GUI.DrawTexture(new Rect(0,0,m_Groesse.width ,m_Groesse.height), m_Bild);
			GUI.EndGroup();
			GUI.DrawTexture(new Rect(0,0,m_Groesse.width,m_Groesse.height), m_Bild_RAH);
			GUI.EndGroup();
		}

			
	}
	
	public void Paint_3D()
	{
		float Tatsaechlich = m_Balken.transform.localPosition.x - m_Start_Position.x;
		float Maximal = m_Balken.transform.localScale.x;
		float NeuMax = Zeit(Maximal);
		
		float NeuPos = m_Start_Position.x + Zeit(Tatsaechlich);
		
	
		// A negative scale, as when more than m_Zeitlimet is still left, restores the stored start
		// position and scale.
		if(NeuMax >= 0)
		{
			m_Balken_BG.transform.localPosition = new Vector3(NeuPos , m_Balken.transform.localPosition.y, m_Balken.transform.localPosition.z+0.001f);
			m_Balken_BG.transform.localScale = new Vector3(NeuMax, m_Balken.transform.localScale.y, m_Balken.transform.localScale.z);
		}
		else
		{
			m_Balken_BG.transform.position = m_Start_Position;
			m_Balken_BG.transform.localScale = m_Start_Scale;
		}
	}
	
	private float Zeit(float Max)
	{
		// While m_Anlegzeit is ahead, returns Max times elapsed over m_Zeitlimet: a limit of 30
		// with 12 s left gives 18 / 0.3 = 60, so Max 2 becomes 1.2. Afterwards, Max is returned
		// whole.
		if(m_Anlegzeit > Time.time)
		{
			float Progress = m_Zeitlimet /100;
			float Max_P1 =  Max/100;
			float Laufzeit = m_Zeitlimet - (m_Anlegzeit - Time.time);
			float Zeit = (Laufzeit/Progress);
			
			
			return (Max_P1*Zeit);
		}
		return Max;
		
	}
}
