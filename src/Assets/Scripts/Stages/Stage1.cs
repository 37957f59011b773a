/*
 * Scripts one stage. The totte01 message plays SE_004 and tweens the object totte01 to local Y 3.
 * Half a second later it tweens the object to 3.8 and, the first time only, sends doorslider to
 * MainCamera. cleargra sends stageclear only after clearfluger has run.
 */
using UnityEngine;
using DG.Tweening;

public class Stage1 : MonoBehaviour {

	private GameObject SoundManegers;
	private GameObject MainCamera;
	private GameObject dooors;
	private GameObject Canvas;
	private bool clearflug;
	private bool doorslideflug;
	private bool totte_active;
	private GameObject Totte01;
	// Use this for initialization
	void Start () {
		SoundManegers = GameObject.Find("SoundManegers");
		MainCamera = GameObject.Find("MainCamera");
		dooors = GameObject.Find("doorss");
		Canvas = GameObject.Find("Canvas");
		Totte01 = GameObject.Find("totte01");
	}
	
	// Update is called once per frame
	void Update () {

	}

	void totte01(){
		// totte_active blocks repeat presses until TotteChi2 clears it, 0.7 s after the press (0.5
		// + 0.2).
		if(totte_active == false){
			totte_active = true;
			SoundManegers.SendMessage("SE_004");
			Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3, Totte01.transform.localPosition.z), 0.15f);
			Invoke("TotteChi1",0.5f);}
	}
	void TotteChi1(){
		Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f);
		if(doorslideflug == false){
			doorslideflug = true;
			MainCamera.SendMessage("doorslider");
		}
		Invoke("TotteChi2",0.2f);
	}
	void TotteChi2(){
		totte_active = false;
	}
	void cleargra(){
		if(clearflug == true){
			MainCamera.SendMessage("stageclear");
		}
	}
	void clearfluger(){
		clearflug = true;
	}
}
