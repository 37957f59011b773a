/*
 * nageruyo frees every constraint on nagemono's Rigidbody, then applies power to it as one
 * impulse.
 */
using UnityEngine;

public class Nageru : MonoBehaviour {

	public GameObject nagemono;//投げる物
	public Vector3 power;//投げる力

	void nageruyo(){
		Rigidbody rb = nagemono.GetComponent<Rigidbody>();
		rb.constraints = RigidbodyConstraints.None;
		rb.AddForce(power, ForceMode.Impulse);
	}
}
