/*
 * Slides this object along Y by the pointer's per-frame screen movement divided by 200, limited to
 * Ysmall..Ybig, and plays SE_005 at drag start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrugHandler04 : MonoBehaviour, IBeginDragHandler, IDragHandler
{	
	public float Ysmall;
	public float Ybig;
	private GameObject SoundManegers;
	void Start () {

		SoundManegers = GameObject.Find("SoundManegers");
	}
	
	public void OnBeginDrag(PointerEventData eventData)
	{	
		SoundManegers.SendMessage("SE_005");
	}
	
	public void OnDrag(PointerEventData eventData)
	{	
		// The delta is in pixels, so a 40-pixel upward drag raises the object by 0.2 world units.
		GetComponent<Transform>().position += new Vector3(0, eventData.delta.y / 200, 0);
		if(transform.position.y <= Ysmall){
			transform.localPosition = new Vector3(transform.position.x,Ysmall , transform.position.z);
		}
		if(transform.position.y >= Ybig){
			transform.localPosition = new Vector3(transform.position.x,Ybig , transform.position.z);
		}
	}
}
