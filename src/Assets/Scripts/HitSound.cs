/*
 * Plays SE_014 when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class HitSound : MonoBehaviour {

	private bool triger01;
	private GameObject SoundManegers;
	// Use this for initialization
	void Start () {
		SoundManegers = GameObject.Find("SoundManegers");
	}
	
	void OnTriggerEnter (Collider collision){
		// The first collider to enter sets the flag, Player or not, so the tag check runs only
		// once.
		if(triger01 == false){
			triger01 = true;
			if(collision.gameObject.tag == "Player"){
				SoundManegers.SendMessage("SE_014");
			}
		}
	}
}
