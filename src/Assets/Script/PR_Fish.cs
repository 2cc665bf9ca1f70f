/*
 * Swims a fish model in a straight line between two of four waypoint objects at Speed units per
 * second, then hides it. Flug picks the start, its paired end and opposite heights, and sets
 * fliegt. Update moves the fish and stops on arrival. The shared PR_Optionen keeps the fish shown
 * only while animations are on and Hintergrund is 1.
 */
using UnityEngine;

public class PR_Fish : MonoBehaviour {
    public GameObject Fisch;
    public GameObject[] Ziele = new GameObject[4];
    GameObject StartPunkt;
    GameObject ZielObjekt;
    public float Speed = 1.5f;
    bool fliegt;
    Transform myTransform;
    PR_Optionen pr_Optionen;
	public bool pSchwimm;

    void Start()
    {
		pr_Optionen = (PR_Optionen) GameObject.Find("GUI_Token").GetComponent("PR_Optionen");
		fliegt = false;
        myTransform = transform;
    }

    public void Flug()
    {
		int t = Random.Range (0, Ziele.Length);
		int hRandom = Random.Range (0, 10);
		
        StartPunkt = Ziele[t];
		// Six in ten swims start at y 4 and end at y 0.3, and the rest go the reverse way, because
		// the target test below is the inverse of this one.
		if (hRandom >= 4) {
        	StartPunkt.transform.position = new Vector3(StartPunkt.transform.position.x, 4, StartPunkt.transform.position.z);
		}
		else {
			StartPunkt.transform.position = new Vector3(StartPunkt.transform.position.x, .3f, StartPunkt.transform.position.z);
		}

		// Waypoints are paired 0 with 1 and 2 with 3 whether or not pSchwimm is set; any other
		// index leaves n at 0.
		int n = 0;
		if (pSchwimm) {
			if (t == 1) { n = 0; }
			else if (t == 0) { n = 1; }
			else if (t == 2) { n = 3; }
			else if (t == 3) { n = 2; }
		}
		else 
		{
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
		}
		
        ZielObjekt = Ziele[n];
		if (hRandom < 4) {
        	ZielObjekt.transform.position = new Vector3(ZielObjekt.transform.position.x, 4, ZielObjekt.transform.position.z);
		}
		else {
			ZielObjekt.transform.position = new Vector3(ZielObjekt.transform.position.x, .3f, ZielObjekt.transform.position.z);
		}
		
        transform.position = StartPunkt.transform.position;
        transform.LookAt(ZielObjekt.transform);
		// With pSchwimm, after LookAt the fish is rolled about its forward axis. The roll is 90
		// degrees when the target lies at a smaller z than the start, and 270 otherwise.
		if (pSchwimm) {
			Vector3 euler;

			if (ZielObjekt.transform.position.z < transform.position.z) {
				euler = new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 90f);
			} else {
				euler = new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 270f);
			}

			transform.eulerAngles = euler;
		}
        fliegt = true;
    }

    void Update()
    {
        if (fliegt)
        {
				if (pr_Optionen.Animationen == 0 || pr_Optionen.Hintergrund != 1){
					fliegt = false;
					if (Fisch.GetComponent<Renderer>().enabled == true) {
						Fisch.GetComponent<Renderer>().enabled = false;
					}
					return ;
				}
				if (Fisch.GetComponent<Renderer>().enabled == false) {
					Fisch.GetComponent<Renderer>().enabled = true;
				}

            // At Speed 1.5 and 60 frames per second, the fish advances about 0.025 units a frame
            // along the heading set in Flug.
            myTransform.Translate(new Vector3(0, 0, Time.deltaTime*Speed));
            if (Vector3.Distance(myTransform.position, ZielObjekt.transform.position) < 0.5)
            {
                fliegt = false;
				if (Fisch.GetComponent<Renderer>().enabled == true) {
					Fisch.GetComponent<Renderer>().enabled = false;
				}
            }
        }
    }
}
