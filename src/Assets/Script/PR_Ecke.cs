/*
 * Latches Camera_Bick true once any camera is about to render this object.
 */
using UnityEngine;

public class PR_Ecke : MonoBehaviour
{


    public bool Camera_Bick = false;

    void Update()
    {

    }

    void OnWillRenderObject()
    {
        Camera_Bick = true;
    }
}
