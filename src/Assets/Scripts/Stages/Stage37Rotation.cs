/*
 * Spins the object about its y axis at 1400 degrees a second once it receives Swon, and never
 * stops.
 */
using UnityEngine;

public class Stage37Rotation : MonoBehaviour
{
    bool flug = false;
    void Update()
    {
        if(flug==true){transform.Rotate(new Vector3(0.0f,1400.0f,0.0f)*Time.deltaTime);}
    }
    void Swon(){
        flug = true;
    }
}
