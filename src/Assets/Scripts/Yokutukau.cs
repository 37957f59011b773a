using UnityEngine;

/// <summary>
/// This component adds no behaviour, and Start is empty.
/// </summary>
public class Yokutukau : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	

}
