/*
 * Flies a butterfly model in a straight line between two of four waypoint objects and hides it on
 * arrival. Flug picks a random material, a start waypoint and its paired end, moves the two to
 * opposite heights and sets fliegt. Update then advances the flight each frame. It reads the
 * PR_Optionen on GUI_Token and hides the model whenever animations are off or Hintergrund is 1 or
 * 4.
 */
using UnityEngine;

public class PR_Butterfly : MonoBehaviour {
    public GameObject Schmetterling;
	public GameObject[] Ziele = new GameObject[4];
	public Material[] Arten = new Material[3];
	GameObject StartPunkt;
    GameObject ZielObjekt;
	bool fliegt;
	Transform myTransform;
	PR_Optionen pr_Optionen;

    void Start()
    {
		pr_Optionen = (PR_Optionen) GameObject.Find("GUI_Token").GetComponent("PR_Optionen");
		fliegt = false;
        myTransform = transform;
		
		int i = Random.Range (0, Arten.Length);
		Schmetterling.GetComponent<Renderer>().material = Arten[i];
    }

    public void Flug()
    {
		int t = Random.Range (0, Ziele.Length);
		int k = Random.Range (0, Arten.Length);
		int hRandom = Random.Range (0, 10);
		Schmetterling.GetComponent<Renderer>().material = Arten[k];

        StartPunkt = Ziele[t];
		// hRandom is 0 to 9, so 6 in 10 flights start high at y 4 and end low at y 0.3, and the
		// rest go the other way. The target test below is the inverse, so both ends never share a
		// height. Example: t 2 and hRandom 7 give start Ziele[2] at y 4 and target Ziele[3] at y
		// 0.3.
		if (hRandom >= 4) {
        	StartPunkt.transform.position = new Vector3(StartPunkt.transform.position.x, 4, StartPunkt.transform.position.z);
		}
		else {
			StartPunkt.transform.position = new Vector3(StartPunkt.transform.position.x, .3f, StartPunkt.transform.position.z);
		}

		int n = 0;
		
        // Pairs waypoints 0 with 1 and 2 with 3; any index above 3 leaves n at 0.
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
		if (hRandom < 4) {
        	ZielObjekt.transform.position = new Vector3(ZielObjekt.transform.position.x, 4, ZielObjekt.transform.position.z);
		}
		else {
			ZielObjekt.transform.position = new Vector3(ZielObjekt.transform.position.x, .3f, ZielObjekt.transform.position.z);
		}
		
        transform.position = StartPunkt.transform.position;
        transform.LookAt(ZielObjekt.transform);
        fliegt = true;
    }

    void Update()
    {
        if (fliegt)
        {
				if (pr_Optionen.Animationen == 0 || pr_Optionen.Hintergrund == 1 || pr_Optionen.Hintergrund == 4){
					fliegt = false;
					if (Schmetterling.GetComponent<Renderer>().enabled == true) {
						Schmetterling.GetComponent<Renderer>().enabled = false;
					}
					return ;
				}
				if (Schmetterling.GetComponent<Renderer>().enabled == false) {
					Schmetterling.GetComponent<Renderer>().enabled = true;
				}
            // The model moves 2 units per second along its local z, which LookAt in Flug pointed
            // at the target.
            myTransform.Translate(new Vector3(0, 0, Time.deltaTime * 2));
            if (Vector3.Distance(myTransform.position, ZielObjekt.transform.position) < 0.5)
            {
                fliegt = false;
				if (Schmetterling.GetComponent<Renderer>().enabled == true) {
					Schmetterling.GetComponent<Renderer>().enabled = false;
				}

            }
        }
    }
}
