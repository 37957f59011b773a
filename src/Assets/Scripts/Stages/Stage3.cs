/*
 * Runs one stage scene. Each frame, the device's sideways tilt pushes gravity left or right. Two
 * wall-hit handlers each light one signal, once. A handle press animates and, once both signals
 * are lit, asks the camera to slide the door a single time. Clearing is passed to the camera only
 * after clearfluger has run. Five item slots share one selection frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Stage3 : MonoBehaviour {

	private GameObject SoundManegers;
	private GameObject MainCamera;
	private GameObject dooors;
	private GameObject Canvas;

	private GameObject itemwaku01;
	private GameObject itemwaku02;
	private GameObject itemwaku03;
	private GameObject itemwaku04;
	private GameObject itemwaku05;
	private GameObject itemwakuChoice;

	/// <summary>
	/// Slot states: 1 is selectable, 2 is selected, and 0 (the default for slots 3–5) makes the
	/// select method do nothing.
	/// </summary>
	private int Item01 = 1;
	private int Item02 = 1;
	private int Item03;
	private int Item04;
	private int Item05;

	private bool clearflug = false;
	private bool doorslideflug = false;
	private bool totte_active = false;

	private GameObject Totte01;

	private bool sig01 = false;
	private bool sig02 = false;

	private float acx;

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
		itemwakuChoice = GameObject.Find("itemwakusen");

		Totte01 = GameObject.Find("totte01");
	}

	// Update is called once per frame
	void Update () {
		acx = Input.acceleration.x;
		// A tilt of 0.5 gives a sideways gravity of 1.5.
		Physics.gravity = new Vector3(acx*3 ,-9.81f,0 );
	}

		void Hitkabe01(){
			// The latch keeps the sound and colour change from repeating on later hits.
			if(sig01 == false){
				sig01 = true;
				SoundManegers.SendMessage("SE_011");

				GameObject siggraphic = GameObject.Find("signal01");
				siggraphic.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0, 1);

			}
		}

		void Hitkabe02(){
			if(sig02 == false){
				sig02 = true;
				SoundManegers.SendMessage("SE_011");

				GameObject siggraphic = GameObject.Find("signal02");
				siggraphic.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0, 1);
			
			}
		}

		void totte01(){
			// totte_active blocks re-presses until TotteChi2 clears it, 0.7 seconds after the
			// press.
			if(totte_active==false){
				totte_active=true;
				SoundManegers.SendMessage("SE_004");
				Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x,Totte01.transform.localPosition.y-0.9f,Totte01.transform.localPosition.z),0.15f);

				Invoke("TotteChi1",0.5f);
			}
		}
		void TotteChi1(){
				// This reads the current position, so it returns the handle up 0.9 from where the
				// 0.15-second down move finished.
				Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x,Totte01.transform.localPosition.y+0.9f,Totte01.transform.localPosition.z),0.15f);
				// doorslideflug makes the door request fire at most once, and only on a press made
				// after both signals are lit.
				if(doorslideflug==false && sig01==true && sig02==true){
					doorslideflug= true;
					MainCamera.SendMessage("doorslider");			
				}
				Invoke("TotteChi2",0.2f);
		}

		void TotteChi2(){
				totte_active=false;
		}

		void cleargra(){
			// This does nothing unless clearfluger has already set the flag.
			if(clearflug==true){
				MainCamera.SendMessage("stageclear");
			}
		}

		void clearfluger(){
			clearflug=true;
		}


		public void ItemSelect01m(){
			// Any selection is cleared before this slot is marked and the frame is moved to it, so
			// pressing the selected slot again just deselects it.
			if(Item01 == 1){
				Sentakukaijyo();
				Item01 = 2;
				itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420,-33,0);
			}else if(Item01 == 2){
				Sentakukaijyo();
			}
		}
		public void ItemSelect02m(){
			if(Item02 == 1){
				Sentakukaijyo();
				Item02 = 2;
				itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210,-33,0);
			}else if(Item02 == 2){
				Sentakukaijyo();
			}
		}
		public void ItemSelect03m(){
			if(Item03 == 1){
				Sentakukaijyo();
				Item03 = 2;
				itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,-33,0);
			}else if(Item03 == 2){
				Sentakukaijyo();
			}
		}
		public void ItemSelect04m(){
			if(Item04 == 1){
				Sentakukaijyo();
				Item04 = 2;
				itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210,-33,0);
			}else if(Item04 == 2){
				Sentakukaijyo();
			}
		}
		public void ItemSelect05m(){
			if(Item05 == 1){
				Sentakukaijyo();
				Item05 = 2;
				itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420,-33,0);
			}else if(Item05 == 2){
				Sentakukaijyo();
			}
		}
		void Sentakukaijyo(){
			SoundManegers.SendMessage("SE_001");
			// This parks the frame far below the slots and returns every selected slot to 1,
			// leaving 0 slots unchanged.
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
