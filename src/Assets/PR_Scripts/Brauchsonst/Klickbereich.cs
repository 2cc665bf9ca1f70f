/*
 * Draws an invisible GUI button over m_Groesse and reports a click. It clears the shared skin's
 * button backgrounds, which also affects buttons drawn later.
 */
using UnityEngine;

public class Klickbereich{
	public Rect m_Groesse;
	
	public Klickbereich(){
		
	}
	
	public bool Paint()
	{
		Configuration();
		Texture2D theImage = null;
		if (GUI.Button(m_Groesse,theImage))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	void Configuration()
	{
		GUI.skin.button.normal.background = null;
		GUI.skin.button.hover.background = null;
		GUI.skin.button.active.background = null;
	}
}
