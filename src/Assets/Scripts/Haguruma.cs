/*
 * Spins about z at 90 degrees per second until Stopper halts it for good.
 */
using UnityEngine;

public class Haguruma : MonoBehaviour
{
    bool flug = true;
    void Update()
    {
        if(flug==true){transform.Rotate(new Vector3(0.0f,0.0f,90.0f)*Time.deltaTime);}
    }
    void Stopper(){
        flug = false;
    }
}
