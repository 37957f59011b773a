/*
 * Sends Hit to the object named MainCamera when a Player-tagged collider enters.
 */
using UnityEngine;

public class Stage22Triger : MonoBehaviour
{
    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            GameObject.Find("MainCamera").SendMessage("Hit");
        }
        
    }
}
