/*
 * Runs a stage where each of five buttons makes a light step along a track a fixed number of
 * times, and stopping the light at the centre opens the door. A press sinks its button, sets the
 * step count and starts a coroutine that ticks every 0.25 s. After the last step the coroutine
 * stops and btnmodoshi checks the light's x position. A miss resets the buttons and allows a new
 * press, while a hit plays another sound, asks the camera object to slide the door and leaves
 * pressing locked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Stage8 : MonoBehaviour {

	GameObject SoundManegers;
	GameObject MainCamera;
	GameObject dooors;
	GameObject Canvas;
	GameObject itemwaku01;
	GameObject itemwaku02;
	GameObject itemwaku03;
	GameObject itemwaku04;
	GameObject itemwaku05;
	GameObject itemwakuChoice;
	int Item01=1;
	int Item02=1;
	int Item03=1;
	int Item04;
	int Item05;
	GameObject btn01;
	GameObject btn02;
	GameObject btn03;
	GameObject btn04;
	GameObject btn05;
	GameObject akari;

	bool clearflug = false;
	bool doorslideflug = false;
	/// <summary>
	/// btnpushf locks all five buttons from the moment one is pressed until barci04 clears it after
	/// a miss.
	/// </summary>
	bool btnpushf = false;

	/// <summary>
	/// i counts timer ticks since memoris; contter is the number of steps the pressed button asks
	/// for.
	/// </summary>
	int i;
	int contter;

	// Use this for initialization
	void Start () {
		SoundManegers = GameObject.Find("SoundManegers");
		MainCamera = GameObject.Find("MainCamera");
		dooors = GameObject.Find("doorss");
		Canvas = GameObject.Find("Canvas");
		itemwaku01 = GameObject.Find("itemwaku01");
		itemwaku02 = GameObject.Find("itemwaku02");
		itemwaku03 = GameObject.Find("itemwaku03");
		itemwaku04 = GameObject.Find("itemwaku04");
		itemwaku05 = GameObject.Find("itemwaku05");
		btn01 = GameObject.Find("btnb01n");
		btn02 = GameObject.Find("btnb02n");
		btn03 = GameObject.Find("btnb03n");
		btn04 = GameObject.Find("btnb04n");
		btn05 = GameObject.Find("btnb05n");
		akari = GameObject.Find("akari");
		itemwakuChoice =GameObject.Find("itemwakusen");
	}

	// Update is called once per frame
	void Update () {

	}
	void toub01(){
		if(btnpushf == false){
			btnpushf = true;
			SoundManegers.SendMessage ("SE_001");
			btn01.transform.DOLocalMove(new Vector3(btn01.transform.localPosition.x,btn01.transform.localPosition.y - 0.2f,btn01.transform.localPosition.z), 0.15f);
			// Step counts per button: btn01 4, btn02 8, btn03 5, btn04 7, btn05 6.
			contter = 4;
			memoris ();
		}
	}
	void toub02(){
		if(btnpushf == false){
			btnpushf = true;
			SoundManegers.SendMessage ("SE_001");
			btn02.transform.DOLocalMove(new Vector3(btn02.transform.localPosition.x,btn02.transform.localPosition.y - 0.2f,btn02.transform.localPosition.z), 0.15f);
			contter = 8;
			memoris ();
		}
	}
	void toub03(){
		if(btnpushf == false){
			btnpushf = true;
			SoundManegers.SendMessage ("SE_001");
			btn03.transform.DOLocalMove(new Vector3(btn03.transform.localPosition.x,btn03.transform.localPosition.y - 0.2f,btn03.transform.localPosition.z), 0.15f);
			contter = 5;
			memoris ();
		}
	}
	void toub04(){
		if(btnpushf == false){
			btnpushf = true;
			SoundManegers.SendMessage ("SE_001");
			btn04.transform.DOLocalMove(new Vector3(btn04.transform.localPosition.x,btn04.transform.localPosition.y - 0.2f,btn04.transform.localPosition.z), 0.15f);
			contter = 7;
			memoris ();
		}
	}
	void toub05(){
		if(btnpushf == false){
			btnpushf = true;
			SoundManegers.SendMessage ("SE_001");
			btn05.transform.DOLocalMove(new Vector3(btn05.transform.localPosition.x,btn05.transform.localPosition.y - 0.2f,btn05.transform.localPosition.z), 0.15f);
			contter = 6;
			memoris ();
		}
	}

	void memoris(){
		// i is reset before the coroutine starts so every press counts its ticks from zero.
		i = 0;
		StartCoroutine (loop ());
	}

	IEnumerator loop(){
		while (true) {
			// Each tick waits first, so the first step comes 0.25 s after the press.
			yield return new WaitForSeconds (0.25f);
			onTimer ();
		}
	}
	void onTimer (){
		i++;
		// With contter 8, ticks 1 to 8 each move the light, 2 s in all, and tick 9 at 2.25 s ends
		// the run.
		if (i <= contter) {
			SoundManegers.SendMessage ("SE_012");
			akari.transform.localPosition = new Vector3 (akari.transform.localPosition.x+0.46f, 7.23f, -2.03f);
			// Wraps the track: from x 4.6 a step gives 5.06, above 4.62, so the light lands on
			// -4.6 instead.
			if (akari.transform.localPosition.x > 4.62) {
				akari.transform.localPosition = new Vector3 (-4.6f, 7.23f, -2.03f);
			}
		} else {
			// Stops the loop coroutine, the only one this component starts, so onTimer gets no
			// further ticks.
			StopAllCoroutines();
			btnmodoshi ();
		}
	}
	void btnmodoshi(){
		// The ±0.01 band counts x near 0 as the centre, allowing for float error from repeated
		// 0.46 additions; from -4.6, ten steps land near 0.
		if(akari.transform.localPosition.x <= -0.01 || akari.transform.localPosition.x >= 0.01){
			SoundManegers.SendMessage ("SE_004");
			// Buttons return to local y 0 rather than undoing their 0.2 offset.
			btn01.transform.DOLocalMove(new Vector3(btn01.transform.localPosition.x,0,btn01.transform.localPosition.z), 0.15f);
			btn02.transform.DOLocalMove(new Vector3(btn02.transform.localPosition.x,0,btn02.transform.localPosition.z), 0.15f);
			btn03.transform.DOLocalMove(new Vector3(btn03.transform.localPosition.x,0,btn03.transform.localPosition.z), 0.15f);
			btn04.transform.DOLocalMove(new Vector3(btn04.transform.localPosition.x,0,btn04.transform.localPosition.z), 0.15f);
			btn05.transform.DOLocalMove(new Vector3(btn05.transform.localPosition.x,0,btn05.transform.localPosition.z), 0.15f);
			// barci04 runs just after the 0.15 s return tween, so no new press can start
			// mid-animation.
			Invoke("barci04",0.16f);
		}else{
			SoundManegers.SendMessage ("SE_011");
			btn01.transform.DOLocalMove(new Vector3(btn01.transform.localPosition.x,0,btn01.transform.localPosition.z), 0.15f);
			btn02.transform.DOLocalMove(new Vector3(btn02.transform.localPosition.x,0,btn02.transform.localPosition.z), 0.15f);
			btn03.transform.DOLocalMove(new Vector3(btn03.transform.localPosition.x,0,btn03.transform.localPosition.z), 0.15f);
			btn04.transform.DOLocalMove(new Vector3(btn04.transform.localPosition.x,0,btn04.transform.localPosition.z), 0.15f);
			btn05.transform.DOLocalMove(new Vector3(btn05.transform.localPosition.x,0,btn05.transform.localPosition.z), 0.15f);
			// On a hit btnpushf is never cleared, so the buttons stay locked once the door slides.
			Invoke("doorsliderChi",0.2f);
		}
	}
	void barci04(){
		btnpushf = false;
	}
	void doorsliderChi(){
		MainCamera.SendMessage("doorslider");
	}
	void cleargra(){
		if(clearflug == true){
			MainCamera.SendMessage("stageclear");
		}
	}
	void clearfluger(){
		clearflug = true;
	}
	/// <summary>
	/// A held item (1) becomes selected (2) after clearing the others, and a selected one is
	/// deselected; frame x steps by 210 from -420 to 420.
	/// </summary>
	public void ItemSelect01m(){
		if(Item01 == 1){
			Sentakukaijyo ();
			Item01 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420f,-33,0);

		}else if(Item01 == 2){
			Sentakukaijyo ();
		}
	}
	public void ItemSelect02m(){
		if(Item02 == 1){
			Sentakukaijyo ();
			Item02 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210,-33,0);

		}else if(Item02 == 2){
			Sentakukaijyo ();
		}
	}
	public void ItemSelect03m(){
		if(Item03 == 1){
			Sentakukaijyo ();
			Item03 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,-33,0);
		}else if(Item03 == 2){
			Sentakukaijyo ();
		}
	}
	public void ItemSelect04m(){
		if(Item04 == 1){
			Sentakukaijyo ();
			Item04 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210,-33,0);
		}else if(Item04 == 2){
			Sentakukaijyo ();
		}
	}
	public void ItemSelect05m(){
		if(Item05 == 1){
			Sentakukaijyo ();
			Item05 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420,-33,0);
		}else if(Item05 == 2){
			Sentakukaijyo ();
		}
	}
	/// <summary>
	/// Plays a click, hides the frame at y -1000 and returns any selected item to held.
	/// </summary>
	void Sentakukaijyo(){
		SoundManegers.SendMessage ("SE_001");

		itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,-1000,0);
		if(Item01 == 2){
			Item01 = 1;
		}
		if(Item02 == 2){
			Item02 = 1;
		}
		if(Item03 == 2){
			Item03 = 1;
		}
		if(Item04 == 2){
			Item04 = 1;
		}
		if(Item05 == 2){
			Item05 = 1;
		}
	}
}
