/*
 * Lets the player drag this object vertically, following the pointer in world space with X and Z
 * held and Y limited to Ysmall..Ybig. It plays SE_005 via SoundManegers at drag start and sends
 * Drugend to MainCamera when the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrugHandler02 : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{	
	public float Ysmall;
	public float Ybig;
	private GameObject SoundManegers;
	private GameObject MainCamera;
	void Start () {

		SoundManegers = GameObject.Find("SoundManegers");
		MainCamera = GameObject.Find("MainCamera");
	}
	
	public void OnBeginDrag(PointerEventData eventData)
	{	
		SoundManegers.SendMessage("SE_005");
	}
	
	public void OnDrag(PointerEventData eventData)
	{		
		// Converting through the object's own screen depth keeps the pointer mapped onto the plane
		// the object sits in, not onto the camera's near plane.
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
		Vector3 pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 pos2 = Camera.main.ScreenToWorldPoint(pos);
		pos2.x = transform.position.x;
		pos2.z = transform.position.z;
		transform.position = pos2;

		// Past Ysmall or Ybig, the bound is written as the local Y.
		if(transform.position.y <= Ysmall){
			transform.localPosition = new Vector3(transform.position.x,Ysmall , transform.position.z);
		}
		if(transform.position.y >= Ybig){
			transform.localPosition = new Vector3(transform.position.x,Ybig , transform.position.z);
		}

	}
	
	public void OnEndDrag(PointerEventData eventData)
	{
		MainCamera.SendMessage("Drugend");
	}
}
