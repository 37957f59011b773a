/*
 * Handles two purchases, DisableAds and UnlockStage. On start it reads their PlayerPrefs flags and
 * moves blocker1 or blocker2. The purchase callbacks play SE_001, move the same element and send
 * the purchase name to Commons.
 */
using UnityEngine;

public class MoneyPlus : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// 購入状態を取得する
		int disable = PlayerPrefs.GetInt("DisableAds");
		// GetInt returns 0 for a missing key, so only a stored 1 counts as bought.
		int unlocked = PlayerPrefs.GetInt("UnlockStage");

		//データがあったら処理
		if (disable == 1) {
			GameObject blocker = GameObject.Find("blocker1");
			blocker.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, 320, 0);
			
		}
		if (unlocked == 1) {
			GameObject blocker = GameObject.Find("blocker2");
			blocker.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, 60, 0);
			
		}
	}
	
	public void PurchaseComplete(){
		GameObject.Find("SoundManegers").SendMessage("SE_001");
		GameObject blocker = GameObject.Find("blocker1");
		blocker.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, 320, 0);
		GameObject.Find("Commons").SendMessage("DisableAds");
		
	}
	
	public void PurchaseComplete2(){
		GameObject.Find("SoundManegers").SendMessage("SE_001");
		GameObject blocker = GameObject.Find("blocker2");
		blocker.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, 60, 0);
		GameObject.Find("Commons").SendMessage("UnlockStage");
		
	}
	
	
	/// <summary>
	/// A failed purchase only plays the sound; nothing is moved or sent.
	/// </summary>
	public void PurchaseFailed(){
		GameObject.Find("SoundManegers").SendMessage("SE_001");
		
	}
}
