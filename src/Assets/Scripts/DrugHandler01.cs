/*
 * Lets the player drag this object along world X only, following the pointer between Xsmall and
 * Xbig, and plays SE_005 through SoundManegers when a drag starts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrugHandler01 : MonoBehaviour, IBeginDragHandler, IDragHandler
{	
	public float Xsmall;
	public float Xbig;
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
		// The object's current screen depth is reused so the pointer converts back to a world
		// point in the object's own plane; Y and Z are then put back.
		Vector3 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
		Vector3 pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 pos2 = Camera.main.ScreenToWorldPoint(pos);
		pos2.y = transform.position.y;
		pos2.z = transform.position.z;
		transform.position = pos2;
		
		// Past Xsmall or Xbig, the bound is written as the local X.
		if(transform.position.x <= Xsmall){
			transform.localPosition = new Vector3(Xsmall,transform.position.y , transform.position.z);
		}
		if(transform.position.x >= Xbig){
			transform.localPosition = new Vector3(Xbig,transform.position.y , transform.position.z);
		}
	}
	
}
