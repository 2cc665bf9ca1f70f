/*
 * Every half second, starting one second after Start, keeps this object active only while the
 * referenced PR_Optionen has Hintergrund 5.
 */
using UnityEngine;

public class PR_HaseHide : MonoBehaviour {

	public PR_Optionen pr_Optionen;

    void Start() {
        InvokeRepeating("UpdateVisibility", 1f, 0.5f);
    }

    void UpdateVisibility() {
        if (pr_Optionen.Hintergrund == 5) {
            gameObject.SetActive(true);
        } else {
            gameObject.SetActive(false);
        }
    }
}
