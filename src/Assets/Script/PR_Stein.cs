/*
 * Moves and removes one board stone. Legen records its cell and lift height and names it
 * Stein[x:z]. Vorheben lifts the stone, Drehen spins it once, Plazieren carries it in an arc to
 * field Feld[x:z], and AnimiertKill plays the removal effect chosen by AuflEffekt. Each of these
 * advances one frame's worth per call and returns true when finished. Burning stones share the
 * ScaleF found on Camp_Fire.
 */
using UnityEngine;

public class PR_Stein : MonoBehaviour {
	public bool OneFame = true; // wird gebraucht um bei MonoSpawn die bewegung um 90 Grad zu starten.
	/// <summary>
	/// A zero vector means no target has been set yet; the first Plazieren call fills it in.
	/// </summary>
	public Vector3 Ziel_Pos = new Vector3(0,0,0);
	public Vector3 Start_Pos;
	Vector3 Mitte_Pos;
	
	public int Position_X; // wird fuer den Zug ausgerechnet //
	public int Position_Z; // wird fuer den Zug ausgerechnet //
	public int ID; // wird fuer den Zug ausgerechnet //
	int Rotation_Winkel;
	public int Drehung = 0;
	
	public Vector3 Stein_Position;
	float Position_Vorheben;
	Vector3 Stein_Rotation;
	bool Neue_Drehung = false;
	
	ScaleF scaleF;
	
	public int AuflEffekt;
	public float Ziel_Hoehe;
	
	// Use this for initialization
	void Start () {
		Rotation();
		Start_Pos = transform.position;
		GameObject Feuer = GameObject.Find("Camp_Fire");
		if (Feuer != null) {
			scaleF = (ScaleF) Feuer.GetComponent("ScaleF");
		}
	}

	public void Legen(int x, int z)
	{
		Stein_Position = transform.position;
		Stein_Rotation = transform.eulerAngles;
		
		Position_Vorheben = (Stein_Position.y + transform.localScale.x/2);
		
		Position_X = x;
		Position_Z = z;

		name = "Stein[" + x + ":" + z + "]";
		tag = "Stein[" + x + ":" + z + "]";
	}
	
	
	public bool Plazieren(int x,int z)
	{
		// This lookup relies on the name set by Legen to find the child Bewegung, which leads the
		// motion.
		GameObject Winkel_Pivot = GameObject.Find(name+"/Bewegung");
		float myMovSpeed = 5;
		float height = 2; // Höhe der Steine bei der Bewegung
		
		if (Ziel_Pos == new Vector3(0f,0f,0f))
		{
			
			GameObject Ziel = GameObject.Find ("Feld[" + x + ":" + z + "]");
			Ziel_Pos.x = Ziel.transform.position.x;
			Ziel_Pos.y = Ziel_Hoehe;
			Ziel_Pos.z = Ziel.transform.position.z;
			
			float Differenz_X = transform.position.x - Ziel_Pos.x;
			float Differenz_Y = transform.position.y - Ziel_Pos.y;
			float Differenz_Z = transform.position.z - Ziel_Pos.z;
			
			transform.position = transform.position + new Vector3(0, .5f, 0);
			
			// The arc peaks at y 2, halfway between start and target. Example: start x 6 and
			// target x 2 give Mitte_Pos x 4. While the stone's x is at least 4 the pivot heads up
			// to the midpoint, then down to the target.
			Mitte_Pos = new Vector3(Ziel_Pos.x + Differenz_X/2,height, Ziel_Pos.z + Differenz_Z/2);
		
		}
		
		
		if (transform.position.x >= Mitte_Pos.x) { 
			Winkel_Pivot.transform.LookAt(Mitte_Pos);
		}
		else {
			Winkel_Pivot.transform.LookAt(Ziel_Pos);
		}
		
		
		
		Winkel_Pivot.transform.Translate(Vector3.forward * Time.deltaTime * myMovSpeed);
		
		transform.position = new Vector3(Winkel_Pivot.transform.position.x, Winkel_Pivot.transform.localPosition.y, Winkel_Pivot.transform.position.z);
		
		
		// Completion is tested on x alone, so the target must lie at a smaller x than the start.
		// On arrival the stone snaps exactly onto Ziel_Pos.
		if (transform.position.x <= Ziel_Pos.x)
		{
			transform.position = Ziel_Pos;
			return true;
		}
		
		return false;
	}
	
	public void One_Fame()
	{
		if (OneFame == true) {
			Drehung = 0;
			OneFame = false;
		}
	}
	
	public void Kill()
	{
		Destroy(gameObject);
	}
	
	public bool AnimiertKill()
	{
		if (Effekt(AuflEffekt) == true)
		{
			return true;
		}
		return false;
	}
	
	public void Rotation()
	{
		// IDs 1 to 72 face 270 degrees; all others face 90 in landscape and 0 in portrait.
		// Stein_Rotation keeps this value so Drehen can restore it.
		if (ID > 0 && ID < 73) {
			Rotation_Winkel = 270;
		}
		else {
			if (Screen.width > Screen.height) {
				Rotation_Winkel = 90;
			} else {
				Rotation_Winkel = 0;
			}
		}
		
		transform.eulerAngles = new Vector3(0f,Rotation_Winkel,0f);
		Stein_Rotation = transform.eulerAngles;
	}
	
	public bool Vorheben()
	{
		int Vorheben_Speed = 3;
		
		if (transform.position.y < Position_Vorheben) {
			transform.Translate(new Vector3(0, Time.deltaTime * Vorheben_Speed, 0));
			return false;
		} else {
			Stein_Position = new Vector3(transform.position.x,Position_Vorheben,transform.position.z);
			return true;
		}
	}
	
	public bool Drehen(bool Richtung)
	{
		int Drehung_Ende = 1;
		int Drehung_Speed = 3300;

		// Portrait stones with an ID above 72 spin about z, and all others spin about x, at 3300
		// degrees per second (about 55 degrees a frame at 60 frames per second). Neue_Drehung arms
		// in one angle range, and a turn is counted on crossing back out of it. With Drehung_Ende
		// at 1, one counted turn restores the saved rotation.
		if (ID > 72 && Screen.width <= Screen.height) {

			if (Drehung >= Drehung_Ende) {
				transform.eulerAngles = Stein_Rotation;
				return true;
			} else {
				transform.Rotate (Vector3.forward * Time.deltaTime * Drehung_Speed);
				
                if (transform.eulerAngles.z <= 300)
                {
                    Neue_Drehung = true;
                }
				else if (transform.eulerAngles.z >= 300 || transform.eulerAngles.z < 50) {
					if (Neue_Drehung == true) {
						Neue_Drehung = false;
						Drehung = Drehung + 1;
					}
				}
			}
		} else {

			if (Drehung >= Drehung_Ende) {
				transform.eulerAngles = Stein_Rotation;
				return true;
			} else {
				transform.Rotate (Vector3.right * Time.deltaTime * Drehung_Speed);
				
				if (transform.eulerAngles.x >= 180)
				{
					 Neue_Drehung = true;
				}
					
				if (transform.eulerAngles.x < 180) {
					if (transform.eulerAngles.x >= 0 && Neue_Drehung == true) {
						Neue_Drehung = false;
						Drehung = Drehung + 1;
					}
				}
			}
		}
		
		return false;
	}
	
	public bool Effekt(int Eff)
	{
		// Effect 0 flies the stone away and 1 shrinks it. Effects 2 and 3 burn it when a Camp_Fire
		// was found, and shrink it otherwise. Any other value never finishes.
		switch(Eff)
		{
			case 0:
				return Verschwinden();
			case 1:
				return Ausloesen();
            case 2:
            case 3:
                if (scaleF == null) {
					return Ausloesen();
				}
				return Brennen();
		}
		return false;
	}
	
	public bool Ausloesen() {
		float schrumpfen = 7.5f;

		// Only x and z shrink, by 7.5 per second, so a scale of 1 is gone in about 0.13 s.
		if (transform.localScale.x > 0 && transform.localScale.z > 0 && transform.localScale.y > 0) {
			transform.localScale -= new Vector3 ( Time.deltaTime * schrumpfen, 0 , Time.deltaTime * schrumpfen);
			return false;
		}
		return true;
	}
	
	public bool Brennen(){
		float schrumpfen = 7.5f;
		
		// A Brennzeit of 0 starts the shared fire at this stone. Shrinking waits until Brennzeit
		// passes 0.2, and the fire is ended once the stone has shrunk away.
		if (scaleF.Brennzeit == 0) {
			scaleF.StarteBrant();
			scaleF.Feuer.transform.position = transform.position;
		}
		
		if (scaleF.Brennzeit > 0.2f) {
			if (transform.localScale.x > 0 && transform.localScale.z > 0 && transform.localScale.y > 0) {
				transform.localScale -= new Vector3 ( Time.deltaTime * schrumpfen, 0 , Time.deltaTime * schrumpfen);
				return false;
			} else {
				scaleF.EndeBrant();
				return true;
			}
		} else {
			return false;
		}
	}
	
	public bool Verschwinden(){

		int Flug_Speed = 100;

		switch (Rotation_Winkel)
		{
			case 0:
				transform.Translate(new Vector3(Time.deltaTime * Flug_Speed,0, Time.deltaTime * Flug_Speed));
				break;
			case 90:
				transform.Translate(new Vector3(-Time.deltaTime * Flug_Speed,0, Time.deltaTime * Flug_Speed));
				break;
			case 270:
				transform.Translate(new Vector3(Time.deltaTime * Flug_Speed,0, -Time.deltaTime * Flug_Speed));
				break;
		}
		
		Stein_Position = transform.position;
		
		// The stone flies 100 units per second in a diagonal set by Rotation_Winkel. It counts as
		// gone once its local x exceeds 4 and its local z exceeds 8.
		if (transform.localPosition.x > 4 && transform.localPosition.z > 8) {
			return true;
		}
		return false;
	}
}
