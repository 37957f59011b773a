using UnityEngine;

public class ObjectDeleter : MonoBehaviour {

public float DeleteTime;
	// Use this for initialization
	void Start () {
	// DeleteTime is in seconds, and 0 destroys the object at the end of this frame.
	Destroy(gameObject, DeleteTime);
	}
}
