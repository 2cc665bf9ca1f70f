/*
 * Places a camera for the screen's orientation, then backs it away until a set of four corner
 * markers is in view. Camera_Ausrichten sets start positions for the camera and Hintergrund from
 * the aspect ratio and PR_Settings, clears Camera_Bick on all eight PR_Ecke markers and turns on
 * Ausrichten. Update then moves the camera backward each frame until the four markers of the
 * active set all report true.
 */
using UnityEngine;

public class PR_Toggle_Camera : MonoBehaviour {

	public bool Ausrichten;
	private PR_Ecke Ecke;
	
	public GameObject Hintergrund;

	public GameObject[] Horizontal_Ecke = new GameObject[4];
	public GameObject[] Vertikal_Ecke = new GameObject[4];
	
	void Update () {
		if(Ausrichten)
		{
			if(Sicht_Pruefen() == false)
			{
				// Moves 10 units per second along the camera's negative local forward axis.
				transform.Translate(Vector3.forward * (Time.deltaTime * -10));
			}
			else
			{
				Ausrichten = false;	
			}
			
		}
	}
	
	private bool Sicht_Pruefen()
	{ 
		GameObject[] Ecken;

		// Portrait screens, where width is less than height, check Horizontal_Ecke; all others
		// check Vertikal_Ecke.
		if(Screen.width<Screen.height)
		{
			Ecken = Horizontal_Ecke;
		}
		else
		{
			Ecken = Vertikal_Ecke;
		}
		
		for(int i = 0; i<4; i++)
		{
			Ecke = (PR_Ecke)Ecken[i].GetComponent("PR_Ecke");
			if(Ecke.Camera_Bick == false)
			{
				return false;
			}
		}
		
		return true;
	}
	
	public void Camera_Ausrichten()
	{
		
		Ausrichten = true;
		
		if(Screen.width < Screen.height)
		{
			
			if(PR_Settings.Premium == 2)
			{
				transform.position = new Vector3(6.6f,4,4.49f);
				// Example: 720x1600 gives 0.45, below 0.5, so the background goes to y -4.5.
				if(((float)Screen.width/Screen.height) < 0.5f)
				{
					Hintergrund.transform.position = new Vector3(6.6f,-4.5f,4.49f);
				}
				else
				{
					Hintergrund.transform.position = new Vector3(6.6f,-6.5f,4.49f);
				}
			}
			else
			{
				transform.position = new Vector3(7.49f,5.0f,4.49f);
				if(((float)Screen.width/Screen.height) < 0.5f)
				{
					Hintergrund.transform.position = new Vector3(7.6f,-4.5f,4.49f);
				}
				else
				{
					Hintergrund.transform.position = new Vector3(7.6f,-6.5f,4.49f);
				}
			}
			
		}
		else
		{
			if(PR_Settings.Premium == 2)
			{
				transform.position = new Vector3(8.3f,4,4.49f);
				
				Hintergrund.transform.position = new Vector3(8.5f,-1.6f,4.49f);
			}
			else
			{
				if(PR_Settings.PC == true)
				{
					transform.position = new Vector3(9.37f,5.0f,4.49f);
				
					Hintergrund.transform.position = new Vector3(8.5f,-2.9f,4.49f);
				}
				else
				{
					transform.position = new Vector3(9.37f,5.0f,4.49f);
					if(((float)Screen.width/Screen.height) < 1.66f)
					{
					
						Hintergrund.transform.position = new Vector3(8.5f,-5,4.49f);
					}
					else
					{
						Hintergrund.transform.position = new Vector3(8.5f,-2.5f,4.49f);
					}			
				}
			}
		}
		
		// Both sets are cleared so flags left from an earlier layout cannot end the backing-off at
		// once.
		for(int i = 0; i<4; i++)
		{
			
			Ecke = (PR_Ecke)Horizontal_Ecke[i].GetComponent("PR_Ecke");
			Ecke.Camera_Bick = false;
			Ecke = (PR_Ecke)Vertikal_Ecke[i].GetComponent("PR_Ecke");
			Ecke.Camera_Bick = false;
		}
	}

}
