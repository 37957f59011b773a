/*
 * Relays pointer presses and releases on this object to the scene object named MainCamera as
 * SendMessage calls.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickHandler4 : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	private GameObject MainCamera;

	void Start () {

		this.MainCamera = GameObject.Find("MainCamera");
	}
	
	public void OnPointerDown (PointerEventData eventData)
	{	
            // The object's own name is the method invoked on MainCamera, so renaming the object
            // changes which method runs.
            string num = this.gameObject.name;
            MainCamera.SendMessage(num);
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
            MainCamera.SendMessage("PointerUp");
	}
}
