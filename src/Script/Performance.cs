/*
 * Survives scene loads and applies graphics savings. If the stored quality setting is negative,
 * MobileEinsparungen replaces it with GetGenerationEinsparung's 0 and writes it back. Levels 1 and
 * 2 remove the scene objects "Tiere" and "LaufPunkte".
 */
using UnityEngine;

public class Performance : MonoBehaviour
{
	public string dasGeraet ;
	public int GenEinsparung;
	
	PR_Optionen pr_Optionen;
	public int nWert;
	
	bool Pruefaus;
    
    void Awake()
    {
    	Pruefaus = false;
    	
    	// Throws if no "GUI_Token" object is in the scene when this component wakes.
    	pr_Optionen = (PR_Optionen) GameObject.Find ("GUI_Token").GetComponent ("PR_Optionen");
    }
    
    void Start()
    {
    	GenEinsparung  = -1;
    	
    	
		DontDestroyOnLoad(gameObject );   
    }
    
      
       
    bool istOriginal()
    {
    	if (PR_Settings.Amazon)
    	{
    		return true;
    	}
    	
    	if (Pruefaus)
    	{
    		return true;
    	}
    	
		if (Application.genuineCheckAvailable && !Application.genuine)
		{	
    		return false;
		}
		
		return true;
	}
	    
	/// <summary>
	/// Always sets and returns 0, overwriting the -1 set in Start.
	/// </summary>
	public int GetGenerationEinsparung()
	{
		GenEinsparung = 0;
		return GenEinsparung;
	}

	public void MobileEinsparungen ()
	{
		// GenEinsparung einstlellen
		GameObject TemportGO;
		
		if(pr_Optionen.Grafikquali < 0)
		{
			pr_Optionen.Grafikquali = this.GetGenerationEinsparung ();
			pr_Optionen.Config_Write (10);
		}
		
		nWert = pr_Optionen.Grafikquali;
		
		// Level 0 keeps everything, while levels 1 and 2 remove the same two objects.
		switch (pr_Optionen.Grafikquali)
		{
			case 0:
			{
			
			}break;			
			
			case 1:
			{
				TemportGO = GameObject.Find ("Tiere");
				if (TemportGO != null)
				{
					Destroy(TemportGO);
				}
				
				TemportGO = GameObject.Find ("LaufPunkte");
				if (TemportGO != null)
				{
					Destroy(TemportGO);
				}
			}break;		
			
			
			case 2:
			{
				TemportGO = GameObject.Find ("Tiere");
				if (TemportGO != null)
				{
					Destroy(TemportGO);
				}
				TemportGO = GameObject.Find ("LaufPunkte");
				if (TemportGO != null)
				{
					Destroy(TemportGO);
				}
			}break;			
		}
	}
}
