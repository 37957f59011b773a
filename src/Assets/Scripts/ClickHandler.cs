/*
 * A tap calls the method named after this object on MainCamera, which is found once in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickHandler : MonoBehaviour, IPointerClickHandler
{
	private GameObject MainCamera;

	void Start () {

		this.MainCamera = GameObject.Find("MainCamera");
	}
	
	public void OnPointerClick (PointerEventData eventData)
	{	
            string num = this.gameObject.name;
            MainCamera.SendMessage(num);
	}
}
