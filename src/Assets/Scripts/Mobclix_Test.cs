/*
 * Draws a Banner texture as a 320x50 strip centred along the bottom edge of the screen.
 */
using UnityEngine;

public class Mobclix_Test : MonoBehaviour {
	
	public Texture2D Banner;
	
	void OnGUI() {
            // 320x50 banner sample  
                GUI.DrawTexture(new Rect(Screen.width/2 - 160, Screen.height - 50, 320, 50), Banner);
	}
}
