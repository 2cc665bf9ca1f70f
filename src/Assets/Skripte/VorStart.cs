/*
 * Leaves full screen if needed, waits 2 seconds, switches to a 720x560 window and loads
 * "Start_Screen" 0.1 seconds later.
 */
using UnityEngine;

public class VorStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	if(Screen.fullScreen)
	{
		Invoke("Screenfull",2);
	}
	else
	{
		Invoke("Aufl",2);
	}
	}
	
	void Screenfull()
	{
		Screen.fullScreen=false;
		// The second 2-second delay gives the switch out of full screen time before the resolution
		// is changed.
		Invoke("Aufl",2);
	}
	void Aufl()
	{
	Resolution resDummy;
	
	
	resDummy=new Resolution();
		resDummy.width=720;
		resDummy.height=560;
		Screen.SetResolution(resDummy.width,resDummy.height,false);
		Invoke("Laden",0.1f);
	}
	void Laden()
	{
		Application.LoadLevel("Start_Screen");
}

}
