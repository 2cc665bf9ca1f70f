/*
 * Sets up the scene and keeps the layout in step with the screen size. On the first Update it
 * loads the level named Clear and runs Anpassen at once, then again 1.5 s later. After that, any
 * change of width or height reruns Anpassen and stores the new size. Anpassen adjusts the board,
 * then the graphics, then the camera.
 */
using UnityEngine;


public class PR_Main : MonoBehaviour
{

    private int Screen_Width;
    private int Screen_Height;
	public bool Start;
	
	public GameObject Main_Camera;
	public GameObject Logic_Token;
	public GameObject GUI_Token;
	public GameObject GameObjekt_Token;
	public PR_GameObjekt_Token GameObjekt_T;
    public PR_Toggle_Camera Toggle_Camera;
	public PR_GUI_Token GUI_T;

    void Awake()
    {
        Screen_Width = Screen.width;
        Screen_Height = Screen.height;
        // Keeps the display from dimming or sleeping while the scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (PR_Settings.Premium == 2)
        {
            MachBanner(true);
        }
    }
	
	void MachBanner(bool neu = false)
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (! Start)
        {
			Level_Laden();
			Anpassen();
            Start = true;
            Invoke("Anpassen", 1.5f);
        }
		
        if (Screen_Width != Screen.width || Screen_Height != Screen.height)
        {
            Anpassen();
            Screen_Width = Screen.width;
            Screen_Height = Screen.height;
            MachBanner();
        }
    }

    void Anpassen()
	{
		Spielbrett_Anpassen();
		Grafik_Anpassen();
		Camera_Anpassen();
    }
	
	void Camera_Anpassen()
	{
		Toggle_Camera.Camera_Ausrichten();
	}
	
	void Level_Laden()
	{
		PR_Logic_Level logic_Level = (PR_Logic_Level)Logic_Token.GetComponent("PR_Logic_Level");
        logic_Level.Level_Lesen("Clear");
	}
	
	void Grafik_Anpassen()
	{
        GUI_T.Groessen_Unterschied();
    }

    void Spielbrett_Anpassen()
    {
        GameObjekt_T.Spielbrett_Suchen();
    }
}
