using UnityEngine;

public class PR_Kreuz : MonoBehaviour
{
    float Spawnzeit; // Hier wird die Spawnzeit gespeichert

    void Awake() // Hier wird die Spawnzeit gespeichert
    {
        Spawnzeit = Time.time;
        // Runs in Awake so the facing is set before the marker's first rendered frame.
        Rotation();
    }

    void Update()
    {
        if (Spawnzeit + 0.8f < Time.time) // Wenn das Objekt 0.8 Sekunde alt ist wird es zerstoert
        {
            Destroy(gameObject);
        }
    }

    void Rotation()
    {
        transform.eulerAngles = new Vector3(0, 90, 0);
    }
}
