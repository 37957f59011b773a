/*
 * A tap kicks this object's Rigidbody up with an impulse of 1, plus random x and z between -0.5
 * and 0.5.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickAdforce : MonoBehaviour, IPointerClickHandler
{
	public void OnPointerClick (PointerEventData eventData)
	{	
            float xf = Random.value - 0.5f;
            float zf = Random.value - 0.5f;
            GetComponent<Rigidbody>().AddForce(new Vector3(xf, 1, zf), ForceMode.Impulse);
	}
}
