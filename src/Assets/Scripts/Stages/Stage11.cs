/*
 * Runs another stage. Each frame, the device's sideways tilt is fed into global physics gravity.
 * Two dials turn in 45-degree steps on tap. The handle sends the door slide message once, only
 * when the first dial reads 0 and the second 45, and after that the dials stop responding. Item
 * selection uses the same owned/selected counters with all five items owned from the start, and
 * cleargra needs clearfluger to have run first.
 */
using UnityEngine;

using DG.Tweening;

public class Stage11 : MonoBehaviour {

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

	private int Item01 = 1;
	private int Item02 = 1;
	private int Item03 = 1;
	private int Item04 = 1;
	private int Item05 = 1;
	private bool clearflug = false;
	private bool doorslideflug = false;
    private GameObject guru01;
	private GameObject guru02;
	private bool gurupush01 = false;
	private bool gurupush02 = false;
	private bool totte_active = false;
	/// <summary>
	/// Dial angles in degrees, kept at multiples of 45 from 0 to 315. gk1 goes 270, 225, ... 0 in
	/// six presses; gk2 goes 90, 135, ... 315, 0, 45 in seven.
	/// </summary>
	private int gk1 = 270;
	private int gk2 =  90;
	private GameObject Totte01;
	private float acx;

	// Use this for initialization
	void Start () {
		SoundManegers = GameObject.Find ("SoundManegers");
		MainCamera = GameObject.Find ("MainCamera");
		dooors = GameObject.Find ("doorss");
		Canvas = GameObject.Find ("Canvas");
		itemwaku01 = GameObject.Find ("itemwaku01");
		itemwaku02 = GameObject.Find ("itemwaku02");
		itemwaku03 = GameObject.Find ("itemwaku03");
		itemwaku04 = GameObject.Find ("itemwaku04");
		itemwaku05 = GameObject.Find ("itemwaku05");
		itemwakuChoice = GameObject.Find ("itemwakusen");
		guru01 = GameObject.Find ("gurug01");
		guru02 = GameObject.Find ("gurug02");
		Totte01 = GameObject.Find ("totte01");
	}

	// Update is called once per frame
	void Update () {

		// Scales sideways tilt by 3 into gravity x: a reading of 0.5 gives 1.5 while y stays
		// -9.81. Physics.gravity is global, so the last value remains after this object stops
		// updating.
		acx=Input.acceleration.x;
		Physics.gravity=new Vector3(acx*3f,-9.81f,0);

	}
    void totte01() {
        if (!totte_active)
        {
            totte_active = true;
            SoundManegers.SendMessage("SE_004");
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3f, Totte01.transform.localPosition.z), 0.15f);
            Invoke("TotteChi1", 0.5f);
        }
    }
    void TotteChi1()
    {
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f);
        // The door opens only for the dial combination 0 and 45.
        if (!doorslideflug && gk1 == 0 && gk2 == 45)
        {
            doorslideflug = true;
            MainCamera.SendMessage("doorslider");
        }
        Invoke("TotteChi2", 0.2f);
    }
    void TotteChi2()
    {
        totte_active = false;
    }
    void gurug01(){
		// Both dials freeze once the door slide has started.
		if (!gurupush01 && !doorslideflug) {
			gurupush01 = true;
			gk1 = gk1 - 45;
			// Wraps below zero: 0 - 45 becomes 315.
			if (gk1 == -45) {
				gk1 = 315;
			}
			SoundManegers.SendMessage ("SE_001");
			guru01.transform.DORotate (new Vector3(0,0,gk1), 0.12f);
			// The 0.13 s lock outlasts the 0.12 s rotation, so a new turn never starts over a
			// running one.
			Invoke("guruchi1",0.13f);
}
	}
	void guruchi1(){
		gurupush01 = false;
	}
	void gurug02(){
		if (!gurupush02 && !doorslideflug) {
			gurupush02 = true;
			gk2 = gk2 + 45;
			// Wraps at a full turn: 315 + 45 becomes 0.
			if (gk2 == 360) {
				gk2 = 0;
			}
			SoundManegers.SendMessage ("SE_001");
			guru02.transform.DORotate (new Vector3(0,0,gk2), 0.12f);
			Invoke("guruchi2",0.13f);
		}
	}
	void guruchi2(){
		gurupush02 = false;
	}
	void cleargra(){
		if (clearflug) {
			MainCamera.SendMessage ("stageclear");
		}
	}

	void clearfluger(){
		clearflug = true;
	}
	/// <summary>
	/// Owned (1): clears other selections, marks this item 2 and moves the frame; selected (2):
	/// deselects.
	/// </summary>
	public void ItemSelect01m(){
		if (Item01 == 1) {
			Sentakukaijyo ();
			Item01 = 2;
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (-420, -33, 0);
		} else if (Item01 == 2) {
			Sentakukaijyo ();
		}
	}
	public void ItemSelect02m(){
		if (Item02 == 1) {
			Sentakukaijyo ();
			Item02 = 2;
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (-210, -33, 0);
		} else if (Item02 == 2) {
			Sentakukaijyo ();
		}
	}
	public void ItemSelect03m(){
		if (Item03 == 1) {
			Sentakukaijyo ();
			Item03 = 2;
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, -33, 0);
		} else if (Item03 == 2) {
			Sentakukaijyo ();
		}
	}
	public void ItemSelect04m(){
		if (Item04 == 1) {
			Sentakukaijyo ();
			Item04 = 2;
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (210, -33, 0);
		} else if (Item04 == 2) {
			Sentakukaijyo ();
		}
	}
	public void ItemSelect05m(){
		if (Item05 == 1) {
			Sentakukaijyo ();
			Item05 = 2;
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (420, -33, 0);
		} else if (Item05 == 2) {
			Sentakukaijyo ();
		}
	}

	/// <summary>
	/// Parks the frame at y -1000 and resets every selected counter to 1.
	/// </summary>
	void Sentakukaijyo(){
		SoundManegers.SendMessage ("SE_001");	
		itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, -1000, 0);
		if (Item01 == 2) {
			Item01 = 1;
		}
		if (Item02 == 2) {
			Item02 = 1;
		}
		if (Item03 == 2) {
			Item03 = 1;
		}
		if (Item04 == 2) {
			Item04 = 1;
		}
		if (Item05 == 2) {
			Item05 = 1;
		}

	}




}
