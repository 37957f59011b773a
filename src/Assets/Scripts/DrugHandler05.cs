/*
 * Slides this object along X by pointer delta divided by 200, limited to Xsmall..Xbig. The first
 * time it reaches Xbig, it tells MainCamera Hikidashi.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DrugHandler05 : MonoBehaviour, IBeginDragHandler, IDragHandler
{	
	public float Xsmall;
	public float Xbig;
	private GameObject SoundManegers;
	/// <summary>
	/// Set once Hikidashi has been sent; nothing here resets it, so later drags to Xbig send
	/// nothing.
	/// </summary>
	private bool flg01;
	void Start () {

		SoundManegers = GameObject.Find("SoundManegers");
	}
	
	public void OnBeginDrag(PointerEventData eventData)
	{	
		SoundManegers.SendMessage("SE_005");
	}
	
	public void OnDrag(PointerEventData eventData)
	{	
		GetComponent<Transform>().position += new Vector3(eventData.delta.x / 200, 0, 0);
		
		if(transform.position.x <= Xsmall){
			transform.localPosition = new Vector3(Xsmall,transform.position.y , transform.position.z);
		}
		if(transform.position.x >= Xbig){
			transform.localPosition = new Vector3(Xbig,transform.position.y , transform.position.z);
			if(flg01==false){
				flg01 = true;
				GameObject.Find("MainCamera").SendMessage("Hikidashi");
			}
		}

	}
	
}
