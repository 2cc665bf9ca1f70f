using UnityEngine;

public class PR_Feld : MonoBehaviour
{
    public int Position_X; // Wound Gebraucht um die PR_Stein ziele zu berechnen
    public int Position_Z; // Wound Gebraucht um die PR_Stein ziele zu berechnen
    public bool Markiert;
	public float Spawnzeit;

    /// <summary>
    /// Time.time counts seconds since game start, so fields made in the same frame share a
    /// Spawnzeit.
    /// </summary>
    void Awake()
    {
		Spawnzeit = Time.time; // wird gebraucht um sich das aelttere Feld aussuchen zu koennen.
    }
}
