/*
 * Keeps this object alive across scene loads once it wakes.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	void Awake(){
		//シーンを遷移しても消えないよ
		DontDestroyOnLoad (this);
	}
}
