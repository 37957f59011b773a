/*
 * When an object tagged Player enters this trigger, it sends Hit to the MainCamera object. It then
 * spawns the ExplosionMobile5 prefab from Resources at this object's position and removes this
 * object.
 */
using UnityEngine;

public class Stage37Triger : MonoBehaviour
{
    void OnTriggerEnter(Collider collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            GameObject.Find ("MainCamera").SendMessage("Hit");
            var particleObj = (GameObject)Resources.Load ("ExplosionMobile5");
			Instantiate (particleObj, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);			            
            Destroy (gameObject, 0.0f);
        }
    }
}
