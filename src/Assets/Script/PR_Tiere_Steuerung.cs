/*
 * Starts one animal animation at a time, chosen by PR_Optionen.Hintergrund, and schedules the next
 * start. Once Time.time passes nAnimTime (first at 1 s), StarteAnimation calls Lauf or Flug and
 * pushes nAnimTime 10 to 79 s ahead, depending on the animal. With Hintergrund 4 nothing is called
 * and nAnimTime stays unchanged, so the check repeats every frame.
 */
using UnityEngine;

public class PR_Tiere_Steuerung : MonoBehaviour
{
	public PR_Tiger Tiger;
	public PR_Hase Hase;
	public PR_Butterfly Schmetterling;
	public PR_Fish[] Fische = new PR_Fish[2];
	private float nAnimTime = 1f;
	public PR_Optionen pr_Optionen;
	
	void Update() {
		if (Time.time > nAnimTime) {
			StarteAnimation();
		}
	}
	
	void StarteAnimation() {
		int z = Random.Range(0, 100);
		int prob = 100 / Fische.Length;
		
		if (pr_Optionen.Hintergrund == 5) {
			Hase.Lauf();
			nAnimTime = Time.time + 40f + Random.Range (0, 40);
			return;
		}
		
		if (pr_Optionen.Hintergrund == 1) {
			if (z < prob) {
				Fische[0].Flug();
				nAnimTime = Time.time + 20f + Random.Range (0, 20);
			}
			else if (z < prob*2) {
				Fische[1].Flug();
				nAnimTime = Time.time + 20f + Random.Range (0, 20);
			}
			else if (z < prob*3) {
				Fische[2].Flug();
				nAnimTime = Time.time + 20f + Random.Range (0, 20);
			}
			else if (z < prob*4) {
				Fische[4].Flug();
				nAnimTime = Time.time + 20f + Random.Range (0, 20);
			}
			else {
				Fische[3].Flug();
				nAnimTime = Time.time + 20f + Random.Range (0, 20);
			}	
		}
		else if (pr_Optionen.Hintergrund == 0) {
			// A roll z below 80 picks the butterfly, so it is chosen 80 times in 100.
			if (z < 80) {
				Schmetterling.Flug();
				nAnimTime = Time.time + 15f + Random.Range (0, 20);
			}
			else {
				Tiger.Lauf();
				nAnimTime = Time.time + 40f + Random.Range (0, 20);
			}
		}
		else if (pr_Optionen.Hintergrund != 4) {
				Schmetterling.Flug();
				nAnimTime = Time.time + 10f + Random.Range (0, 20);
		}
	}
}
