/*
 * Places and moves the 3D pieces of a 12x8 board: stones, cross markers, floating score text and
 * the current stone waiting on its holder. Cells are scene objects named "Feld[x:z]", found by
 * name and cached in Feld. Placed stones are named and tagged "Stein[x:z]" so they can be found
 * again. On an orientation change, Spielbrett_Suchen swaps the active board, re-finds the cells
 * and moves every placed stone and the current stone onto the new layout.
 */
using UnityEngine;

public class PR_GameObjekt_Token : MonoBehaviour 
{
	GameObject Parent_Stein;
	public GameObject Pref_Stein;
	public GameObject Pref_Kreuz;
	public GameObject Pref_Punkte;
	public GameObject Spielbrett_Horizontal;
	public GameObject Spielbrett_Vertikal;
	
	public GameObject[] Spiel_Modus = new GameObject[0];
	
	public GameObject Spielbrett_Boden;
	public GameObject Spielbrett_Halterung_Stein;
	Vector3 Halterung;
	
	public GameObject Ausgebe_Balken;
	
	public GameObject[] Ausgabe_Leben = new GameObject[2];
	public GameObject[] Ausgabe_Zeit = new GameObject[4];
	public GameObject[] Ausgabe_Menge = new GameObject[3];
	public GameObject[] Ausgabe_Punkte = new GameObject[8];
	
	public GameObject Ausgebe_Balken_BG;
	
	public Vector3 Balken_BG_Start_Position;
	public Vector3 Balken_BG_Start_Scale;
	
	/// <summary>
	/// Used with 1-based indexes, x from 1 to 12 and z from 1 to 8, so index 0 on either axis stays
	/// empty.
	/// </summary>
	GameObject[,] Feld = new GameObject[13,9];
	
	PR_GUI_Token GUI_Token;
	PR_Optionen pr_Optionen;
	
	public GameObject WechselIcon;
	public Texture2D[] WechselIconTexture = new Texture2D[3];
	
	void Start () 
	{
		Parent_Suchen ();
	
		GUI_Token = (PR_GUI_Token)GameObject.Find("GUI_Token").GetComponent("PR_GUI_Token");
		pr_Optionen = (PR_Optionen)GUI_Token.GetComponent ("PR_Optionen");
		
		Balken_BG_Start_Position = Ausgebe_Balken_BG.transform.localPosition; 
		Balken_BG_Start_Scale = Ausgebe_Balken_BG.transform.localScale; 
		
		Halterung = Spielbrett_Halterung_Stein.transform.position;
		
		for (int x = 1; x <= 12; x++)
		{
			for (int z = 1; z <= 8; z++)
			{
				Feld[x,z] = GameObject.Find ("Feld[" + x + ":" + z + "]");
			}
		}
	}

	public void Kreuz_Setzen(int x, int z)
	{
		
		Vector3 Neue_Position;
		Neue_Position.x = Feld[x,z].transform.position.x;
		// Raised by a full stone height so the marker sits on top of a stone, whereas placed
		// stones are centered at half height.
		Neue_Position.y = Spielbrett_Boden.transform.position.y + Pref_Stein.transform.localScale.y;
		Neue_Position.z = Feld[x,z].transform.position.z;
	
		Instantiate (Pref_Kreuz, Neue_Position, Quaternion.identity );
	}
	
	public void Punkte_Setzen (int x, int z, string Text)
	{
		Vector3 Neue_Position;
		Neue_Position.x = Feld[x,z].transform.position.x;
		Neue_Position.y = Spielbrett_Boden.transform.position.y + Pref_Stein.transform.localScale.y ;
		Neue_Position.z = Feld[x,z].transform.position.z;
	
		GameObject Punkt = (GameObject) Instantiate (Pref_Punkte, Neue_Position, Quaternion.identity );
		// Reading .material gives this renderer its own material instance, so the color change
		// affects only this score object.
		Punkt.transform.GetComponent<Renderer>().material.SetColor ("Black", new Color (1,1,1,1));
		
		
		TextMesh Text3D = (TextMesh) Punkt.GetComponent ("TextMesh");
		Text3D.text = Text;
	}

	public void Stein_Erzeugen (int ID)
	{
		PR_Stein pr_Stein;
		
		// Only one current stone is kept: any object already tagged "Aktueller_Stein" is told to
		// Kill before the new one is created.
		GameObject TemportGO = GameObject.FindWithTag ("Aktueller_Stein");
		if (TemportGO != null)
		{
			pr_Stein = (PR_Stein) TemportGO.GetComponent ("PR_Stein");
			pr_Stein.Kill ();
		}
		
		TemportGO = (GameObject) Instantiate (Pref_Stein, Halterung, Quaternion.identity  );
		// Lifted 0.045 above the holder, while Ziel_Hoehe below is the resting height on the board
		// floor.
		TemportGO.transform.position = TemportGO.transform.position + new Vector3(0,0.045f,0);
		
		TemportGO.name = "Aktueller_Stein";
		// Unity throws when a tag is not defined in the project's tag list, so "Aktueller_Stein"
		// and each "Stein[x:z]" tag must exist.
		TemportGO.tag = "Aktueller_Stein";
		
		GameObject Stein = GameObject.Find ("Stein");
		if (Stein != null)
		{
			TemportGO.transform.parent = Stein.transform;
		}
		
		TemportGO.GetComponent<Renderer>().material = GUI_Token.Stein_Marerial[1];
		GetRenderTexture (ID, TemportGO);
		
		pr_Stein = (PR_Stein) TemportGO.GetComponent ("PR_Stein");
		pr_Stein.ID = ID;
		pr_Stein.Ziel_Hoehe = Spielbrett_Boden.transform.position.y + (Pref_Stein.transform.localScale.y / 2) ;

	}
	 
	public void Stein_Setzen(int x, int z, int ID, bool Anfansstein)
	{
		Vector3 Neue_Position;
		Neue_Position.x = Feld[x,z].transform.position.x;
		Neue_Position.y = Spielbrett_Boden.transform.position.y + (Pref_Stein.transform.localScale.y / 2) ;
		Neue_Position.z = Feld[x,z].transform.position.z;
	
		GameObject TemportGO = (GameObject) Instantiate (Pref_Stein, Neue_Position, Quaternion.identity  );
		if (Anfansstein)
		{
			TemportGO.GetComponent<Renderer>().material = GUI_Token.Stein_Marerial[0];
		}
		else
		{
			
			TemportGO.GetComponent<Renderer>().material = GUI_Token.Stein_Marerial[1];
		}
		GetRenderTexture (ID, TemportGO);
		
		// The name and tag encode the cell, which Steine_Anpassen relies on to find each stone
		// after a layout change.
		TemportGO.name = "Stein[" + x + ":" + z + "]";
		TemportGO.tag = "Stein[" + x + ":" + z + "]";
		
		GameObject Stein = GameObject.Find ("Stein");
		if (Stein != null)
		{
			TemportGO.transform.parent = Stein.transform;
		}
		
		PR_Stein pr_Stein = (PR_Stein) TemportGO.GetComponent ("PR_Stein");
		pr_Stein.ID = ID;
		pr_Stein.Legen (x,z);
		
	}
	
	void GetRenderTexture(int ID, GameObject Stein)
	{
		// With premium active, Steineset is forced to 2 on each texture assignment, and the
		// texture itself comes from Grafik_Stein[ID].
		if (PR_Settings.Premium == 1)
		{
			pr_Optionen.Steineset = 2;
		}
		
		Stein.GetComponent<Renderer>().material.mainTexture = GUI_Token.Grafik_Stein[ID];
	}
	
	void Parent_Suchen ()
	{
		GameObject Suche = GameObject.Find ("Stein");
		if (Suche != null)
		{
			Parent_Stein = Suche;
		}
	}
	
	public void Spielbrett_Suchen ()
	{
		
		
		// Portrait screens activate Spielbrett_Horizontal and landscape screens activate
		// Spielbrett_Vertikal.
		if (Screen.width < Screen.height)
		{
			Spielbrett_Horizontal.SetActiveRecursively(true);
			Spielbrett_Vertikal.SetActiveRecursively(false);
		}
		else
		{
			Spielbrett_Horizontal.SetActiveRecursively(false);
			Spielbrett_Vertikal.SetActiveRecursively(true);
		}
		
		Steine_Anpassen ();
		Aktueller_Stein_Anpassen ();
		
	}
	
	public void Aktueller_Stein_Anpassen ()
	{
		GameObject TemportGO = GameObject.FindWithTag ("Aktueller_Stein");
		if (TemportGO != null)
		{
			PR_Stein pr_Stein = (PR_Stein) TemportGO.GetComponent ("PR_Stein");
			pr_Stein.Rotation ();
		}
		
	}
	
	void Steine_Anpassen ()
	{
		// GameObject.Find returns only active objects, so searching again after the board switch
		// picks up the cells of the now-active board.
		for (int x = 1; x <= 12; x++)
		{
			for (int z = 1; z <= 8; z++)
			{
				Feld[x,z] = GameObject.Find ("Feld[" + x + ":" + z + "]");
			}
		}
		
		
		PR_Stein pr_Stein;
		for (int x = 1; x <= 12; x++)
		{
			for (int z = 1; z <= 8; z++)
			{
				GameObject TemportGO = GameObject.FindWithTag ("Stein[" + x + ":" + z + "]");
				if (TemportGO != null)
				{
				
					Vector3 Neue_Position;
					Neue_Position.x = Feld[x,z].transform.position.x;
					Neue_Position.y = Spielbrett_Boden.transform.position.y + (Pref_Stein.transform.localScale.y / 2) ;
					Neue_Position.z = Feld[x,z].transform.position.z;
				
					pr_Stein = (PR_Stein) TemportGO.GetComponent ("PR_Stein");
					pr_Stein.transform.position = Neue_Position;
					// Both the transform and the stored Stein_Position are updated, then Rotation
					// realigns the stone.
					pr_Stein.Stein_Position = Neue_Position;
					
					pr_Stein.Rotation ();
				}
			}
		}
	}
}
