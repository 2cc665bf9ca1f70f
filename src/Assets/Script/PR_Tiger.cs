/*
 * Runs a tiger model through a timed sequence: walk from a start waypoint to PausePunkt, rest with
 * an eating or lying clip, turn toward the paired end waypoint, walk there and hide. Lauf places
 * the points at ground height 0.1 and resets Phase to 0. Update advances Phase from 0 to 8, and
 * phase 8 keeps the tiger hidden until the next Lauf. The tiger moves only while animations are on
 * and Hintergrund is 0.
 */
using UnityEngine;

public class PR_Tiger : MonoBehaviour {
    public GameObject Tiger;
	public GameObject[] Ziele = new GameObject[4];
	GameObject StartPunkt;
    GameObject ZielObjekt;
	Transform myTransform;
	public GameObject PausePunkt;
    public int Phase;
    GameObject Drehung;
	public Animation Anim;
	float AnimaT;
	PR_Optionen pr_Optionen;

    void Start()
    {
		pr_Optionen = (PR_Optionen) GameObject.Find("GUI_Token").GetComponent("PR_Optionen");
		Phase = 0;
		myTransform = transform;
		
		Drehung = new GameObject("TigerDrehung");
    }

    public void Lauf()
    {

		int t = Random.Range (0, Ziele.Length);
		int hRandom = Random.Range (0, 10);

        StartPunkt = Ziele[t];
       	StartPunkt.transform.position = new Vector3(StartPunkt.transform.position.x, .1f, StartPunkt.transform.position.z);
		Phase = 1; // nach dem PositionSetzen geht er los
		

		int n = 0;
		
        // Pairs waypoints 0 with 1 and 2 with 3; an index above 3 leaves n at 0.
        switch (t)
        {
            case 0:
                n = 1;
                break;
            case 1:
                n = 0;
                break;
		   case 2:
                n = 3;
                break;
            case 3:
                n = 2;
                break;
            
        }
        ZielObjekt = Ziele[n];
        ZielObjekt.transform.position = new Vector3(ZielObjekt.transform.position.x, .1f, ZielObjekt.transform.position.z);

		PausePunkt.transform.position = new Vector3(PausePunkt.transform.position.x, .1f, PausePunkt.transform.position.z);
		
        transform.position = StartPunkt.transform.position;
        transform.LookAt(PausePunkt.transform);
        Phase = 0;
    }

    void Update()
    {

		if (pr_Optionen.Animationen == 0 || pr_Optionen.Hintergrund != 0 || Phase == 8){
			if (Tiger.GetComponent<Renderer>().enabled == true) {
				Tiger.GetComponent<Renderer>().enabled = false;
			}
			return ;
		}
		
		if (Tiger.GetComponent<Renderer>().enabled == false) {
			Tiger.GetComponent<Renderer>().enabled = true;
		}
		
		switch (Phase)
		{
			case 0:
				Tiger.GetComponent<Renderer>().enabled = true;
				Phase = 1;
				break;
			case 1:
				myTransform.Translate(new Vector3(0, 0, Time.deltaTime*2));
	            if (Vector3.Distance(myTransform.position, PausePunkt.transform.position) < 0.5)
	            {
	                Phase = 2;
	            }					
				break;
			case 2: // Stop
				// Values 51 to 99 pass, so with a 49 in 100 chance the tiger eats for 3 s, and
				// otherwise it lies for 8 s.
				if (Random.Range (0, 100) > 50) {
					Anim.CrossFade("Eat",.2F);
					AnimaT = Time.time + 3;
				}
				else {
					Anim.CrossFade("Idle_Lie Prone",.6F);
					AnimaT = Time.time + 8;
				}
				Phase = 3;
				break;
			
			case 3:
				//immer noch Pause
				if (AnimaT <= Time.time) {
					Phase = 4;
				}
				break;	
				
			case 4: // Start Drehung
				// The helper TigerDrehung stands at the tiger and looks at the target, which gives
				// phase 5 a goal rotation without turning the tiger at once.
				Drehung.transform.position = transform.position;
		        Drehung.transform.LookAt(ZielObjekt.transform);
				AnimaT = Time.time + 4; // Dauert 4 sek bis er in richtung des Zieles ist
				Phase = 5;
				break;
			case 5:
				//Drehung Tiger zum Ziel
		        transform.rotation = Quaternion.Slerp(transform.rotation, Drehung.transform.rotation, Time.deltaTime * 2);   	
				if (AnimaT <= Time.time) {
					Phase = 6;
				}
				break;
			case 6: // Stert Flug zum Ziel
				Anim.CrossFade("Walk Fast",.4F);
				Phase = 7;
				break;
			case 7: // Flug
				myTransform.Translate(new Vector3(0, 0, Time.deltaTime*2));
	            // Arrival counts within 0.5 units. Phase 8 then keeps the tiger hidden through the
	            // guard at the top of Update.
	            if (Vector3.Distance(myTransform.position, ZielObjekt.transform.position) < 0.5)
	            {
	                Tiger.GetComponent<Renderer>().enabled = false;
	                Phase = 8; // am Ziel: versteckt bis zum naechsten Lauf
	            }									
				break;
			
		}

    }
}
