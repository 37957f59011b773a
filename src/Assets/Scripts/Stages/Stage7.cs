/*
 * Runs one puzzle stage as a chain of handlers. Picking up a block fills item slot four. Selecting
 * that item and using it on the platform drops five stair pieces in turn, which unlocks a camera
 * move. The camera move turns on colliders for a handle step, and the first run of that step asks
 * the camera object to slide the door. Progress lives in the flag fields and in Item04, and each
 * step acts only after the one before has set its flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Stage7 : MonoBehaviour {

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
	/// <summary>
	/// Item values mean 0 not held, 1 held and 2 selected, and Item04 also uses 3 once spent; slots
	/// one to three start held, four and five start empty.
	/// </summary>
	int Item01=1;
	int Item02=1;
	int Item03=1;
	int Item04;
	int Item05;

	bool clearflug = false;
	bool doorslideflug = false;
	/// <summary>
	/// kakudaiflug1 is set when the stair sequence ends and gates toub02; kakudaiflug2 is set once
	/// the zoomed view's colliders are on.
	/// </summary>
	bool kakudaiflug1 = false;
	bool kakudaiflug2 = false;
	/// <summary>
	/// daiflug keeps toub01 from re-entering while the platform is moving; after a successful use
	/// it stays true.
	/// </summary>
	bool daiflug = false;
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
		itemwakuChoice =GameObject.Find("itemwakusen");
	}

	// Update is called once per frame
	void Update () {

	}
	void toub02(){
		// Does nothing until Chi6 has run, so the camera move opens only after the stairs have
		// fallen.
		if(kakudaiflug1 == true){
			SoundManegers.SendMessage ("SE_001");
			MainCamera.transform.DOLocalMove (new Vector3 (0, 6, -15.81f), 0.5f);
			MainCamera.transform.DORotate (new Vector3 (0, 0, 0), 0.5f);
			// The 0.5 s delay equals the tween length, so the colliders switch on as the camera
			// arrives.
			Invoke("kakuchi",0.5f);
		}
	}
	void kakuchi(){
		kakudaiflug2 = true;
		GameObject.Find ("Barrel_BG_A").GetComponent<MeshCollider>().enabled = true;
		GameObject.Find ("toub03").GetComponent<BoxCollider>().enabled = true;
	}
	void toub03(){
		Destroy(GameObject.Find("toub03"));
		SoundManegers.SendMessage ("SE_004");
		GameObject totte01 = GameObject.Find("totte01");
		// The handle moves to y 8.2 in 0.15 s, then TotteChi1 raises it to y 9 half a second
		// later.
		totte01.transform.DOLocalMove(new Vector3(totte01.transform.localPosition.x,8.2f,totte01.transform.localPosition.z), 0.15f);
		Invoke("TotteChi1",0.5f);
	}
	void TotteChi1(){
		GameObject totte01 = GameObject.Find("totte01");
		totte01.transform.DOLocalMove(new Vector3(totte01.transform.localPosition.x,9f,totte01.transform.localPosition.z), 0.15f);
		// The door message fires only on the first call.
		if(doorslideflug == false){
			doorslideflug = true;
			MainCamera.SendMessage("doorslider");
		}
	}
	void mochiblock(){
		SoundManegers.SendMessage ("SE_007");
		// Marks slot four held (1) so ItemSelect04m can select it.
		Item04 = 1;
		itemwaku04.SendMessage ("ChangeSp01");


		Destroy(GameObject.Find("mochiblock"));
	}
	void toub01(){
		if(daiflug == false){
			daiflug = true;
			// Only a selected slot-four item (2) starts the stair sequence; any other state just
			// bounces the platform.
			if(Item04 == 2){
				// The item is spent (3), its slot dimmed to 20% alpha and the selection frame
				// parked at y -1000.
				Item04 = 3;
				itemwaku04.GetComponent<Image> ().color = new Color (1, 1, 1, 0.2f);
				itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,-1000,0);

				SoundManegers.SendMessage ("SE_004");

				GameObject okiblock = GameObject.Find("okiblock");
				okiblock.transform.localPosition = new Vector3(0,1.5475f,0);


				GameObject dainose02 = GameObject.Find("dainose02");
				dainose02.transform.DOLocalMove(new Vector3(dainose02.transform.localPosition.x,-0.02f,dainose02.transform.localPosition.z), 0.4f);
				// Stair pieces drop every 0.4 s, from kaidan05 at 0.4 s down to kaidan01 at 2.0 s,
				// and Chi6 sets kakudaiflug1 at 2.6 s.
				Invoke("Chi1",0.4f);
				Invoke("Chi2",0.8f);
				Invoke("Chi3",1.2f);
				Invoke("Chi4",1.6f);
				Invoke("Chi5",2f);
				Invoke("Chi6",2.6f);
			}else{
				SoundManegers.SendMessage ("SE_004");
				GameObject dainose02 = GameObject.Find("dainose02");
				dainose02.transform.DOLocalMove(new Vector3(dainose02.transform.localPosition.x,-0.02f,dainose02.transform.localPosition.z), 0.2f);
				// daimodoshi1 raises the platform back to y 0.1 at 0.5 s, and daimodoshi2 clears
				// daiflug 0.21 s later, just after that 0.2 s tween ends.
				Invoke("daimodoshi1",0.5f);
			}
		}
	}
	void daimodoshi1(){
		GameObject dainose02 = GameObject.Find("dainose02");
		dainose02.transform.DOLocalMove(new Vector3(dainose02.transform.localPosition.x,0.1f,dainose02.transform.localPosition.z), 0.2f);
		Invoke("daimodoshi2",0.21f);
	}
	void daimodoshi2(){
		daiflug = false;
	}
	void Chi1(){
		SoundManegers.SendMessage ("SE_008");
		GameObject kaidan05 = GameObject.Find("kaidan05");
		kaidan05.transform.DORotate(new Vector3(0,0,0),0.7f).SetEase(Ease.OutBounce);
	}
	void Chi2(){
		SoundManegers.SendMessage ("SE_008");
		GameObject kaidan04 = GameObject.Find("kaidan04");
		kaidan04.transform.DORotate(new Vector3(0,0,0),0.7f).SetEase(Ease.OutBounce);
	}
	void Chi3(){
		SoundManegers.SendMessage ("SE_008");
		GameObject kaidan03 = GameObject.Find("kaidan03");
		kaidan03.transform.DORotate(new Vector3(0,0,0),0.7f).SetEase(Ease.OutBounce);
	}
	void Chi4(){
		SoundManegers.SendMessage ("SE_008");
		GameObject kaidan02 = GameObject.Find("kaidan02");
		kaidan02.transform.DORotate(new Vector3(0,0,0),0.7f).SetEase(Ease.OutBounce);
	}
	void Chi5(){
		SoundManegers.SendMessage ("SE_008");
		GameObject kaidan01 = GameObject.Find("kaidan01");
		kaidan01.transform.DORotate(new Vector3(0,0,0),0.7f).SetEase(Ease.OutBounce);
	}
	void Chi6(){
		kakudaiflug1 = true;
	}
	void cleargra(){
		if(clearflug == true){
			MainCamera.SendMessage("stageclear");
		}
	}
	void clearfluger(){
		clearflug = true;
	}

	public void ItemSelect01m(){
		// A held item (1) is selected after clearing any other selection, a selected one (2) is
		// deselected, and states 0 and 3 are ignored.
		if(Item01 == 1){
			Sentakukaijyo ();
			Item01 = 2;
			// Frame x positions step by 210 across the slots: -420, -210, 0, 210, 420.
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
	/// Plays a click, moves the frame to y -1000 and turns every 2 back to 1, leaving 0 and 3
	/// unchanged.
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
