/*
 * Teleports the Tamatama object when the player enters one of the named trigger zones, and the
 * bell zone reports a Hit to the camera.
 */
using UnityEngine;

public class Stage38Triger : MonoBehaviour
{
    GameObject ball;
    void Start(){
        ball = GameObject.Find("Tamatama");
    }
    void OnTriggerEnter(Collider collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            string myname=gameObject.name;
                               
           // The target is chosen by this object's own name, and positions are local to Tamatama's
           // parent. A name that is not listed does nothing.
           if (myname == "Triger01"){ball.transform.localPosition = new Vector3(0.0f, 12.8f, -2.8f);}
           else if (myname == "Triger02"){ball.transform.localPosition = new Vector3(-5.0f, 9.0f, -4.8f);}
           else if (myname == "Triger03"){ball.transform.localPosition = new Vector3(4.9f, 5.7f, -6.8f);}
           else if (myname == "Triger04"){ball.transform.localPosition = new Vector3(-4.0f, 3.0f, -8.8f);}
           else if (myname == "Triger05"){ball.transform.localPosition = new Vector3(5.0f, 10.5f, -2.8f);}
           else if (myname == "bell"){GameObject.Find ("MainCamera").SendMessage("Hit");}
        }
    }
}
