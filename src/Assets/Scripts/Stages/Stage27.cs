/*
 * Runs another puzzle stage. Three gear handlers turn overlapping sets of gears in 45° steps, and
 * guruchi01 marks the puzzle solved when every gear sits at 180 or 360. A handle pull while solved
 * disables the gear colliders and removes toub01, and the first solved pull also slides
 * movingyuka; that unlocks the two-step toub02 camera sequence. With item five selected, toub03
 * releases the nekko bodies and sets clearflug 0.8 s later, after which cleargra sends stageclear.
 * handlec1 opens the door on its own.
 */
using UnityEngine;
using DG.Tweening;
 
public class Stage27 : MonoBehaviour {

	//<--- サウンド関係 --->
	GameObject SoundManegers;

	//<--- カメラ等 ---->
	GameObject MainCamera;
	GameObject dooors;

	//<--- その他 --->
	GameObject Canvas;
	GameObject itemwaku01;
	GameObject itemwaku02;
	GameObject itemwaku03;
	GameObject itemwaku04;
	GameObject itemwaku05;
	GameObject itemwakuChoice;
	int Item01 = 1;
	int Item02 = 1;
	int Item03 = 1;
	int Item04 = 1;
	int Item05 = 1;

	GameObject BackYajirishi;

	bool clearflug;

	bool doorslideflug;

	GameObject guru2;
	GameObject guru3;
	GameObject guru4;

	/// <summary>
	/// Target z angles for guru02, guru03 and guru04; each step subtracts 45, and 0 is stored as
	/// 360, so values cycle through 45…360.
	/// </summary>
	int gk1 = 180;
	int gk2 = 90;
	int gk3 = 135;
	/// <summary>
	/// gurupush01 blocks gear input until guruchi01 runs, and guruawase records whether all three
	/// angles are 180 or 360.
	/// </summary>
	bool gurupush01;
	bool guruawase;

	/// <summary>
	/// tottehikiawase goes from 0 to 1 on the first solved handle pull and from 1 to 2 on the first
	/// toub02 tap; at 0, toub02 does nothing.
	/// </summary>
	int tottehikiawase;

	bool totte_active;
	GameObject Totte01;

	GameObject moveyuka;


	// Use this for initialization
	void Start () {

		BackYajirishi   = GameObject.Find ("BackYajirishi");
		BackYajirishi.gameObject.SetActive (false);

		SoundManegers = GameObject.Find ("SoundManegers");
		MainCamera    = GameObject.Find ("MainCamera");
		dooors        = GameObject.Find ("doorss");
		Canvas        = GameObject.Find ("Canvas");
		itemwaku01    = GameObject.Find ("itemwaku01");
		itemwaku02    = GameObject.Find ("itemwaku02");
		itemwaku03    = GameObject.Find ("itemwaku03");
		itemwaku04    = GameObject.Find ("itemwaku04");
		itemwaku05    = GameObject.Find ("itemwaku05");
		itemwakuChoice = GameObject.Find ("itemwakusen");

		guru2 = GameObject.Find ("guru02");
		guru3 = GameObject.Find ("guru03");
		guru4 = GameObject.Find ("guru04");
		Totte01 = GameObject.Find ("totte01");

		moveyuka = GameObject.Find ("movingyuka");
	}
	
	// Update is called once per frame
	void Update () {

	}

	//歯車1
	void guru02(){
		if (gurupush01 == false) {
			gurupush01 = true;

			gk1-=45;
			if (gk1 == 0)gk1 = 360;

			SoundManegers.SendMessage ("SE_019");

			guru2.transform.DORotate (new Vector3 (
				0,
				0,
				gk1), 0.3f);

			Invoke ("guruchi01", 0.32f);
		}
	}

	//歯車2
	void guru03(){
		// Button 2 turns gears 1 and 2, and button 3 turns all three. For example, three guru04
		// presses take (180, 90, 135) to (45, 315, 360); three guru03 presses then give (270, 180,
		// 360); and two guru02 presses give (180, 180, 360), which is solved.
		if (gurupush01 == false) {
			gurupush01 = true;

			gk1-=45;
			if (gk1 == 0)gk1 = 360;
			gk2 -= 45;
			if (gk2 == 0) gk2 = 360;

			SoundManegers.SendMessage ("SE_019");

			guru2.transform.DORotate (new Vector3 (
				0,
				0,
				gk1), 0.3f);

			guru3.transform.DORotate (new Vector3 (
				0,
				0,
				gk2), 0.3f);

			Invoke ("guruchi01", 0.32f);
		}
	}

	//歯車3
	void guru04(){
		if (gurupush01 == false) {
			gurupush01 = true;

			gk1-=45;
			if (gk1 == 0)gk1 = 360;
			gk2 -= 45;
			if (gk2 == 0) gk2 = 360;
			gk3 -= 45;
			if (gk3 == 0) gk3 = 360;

			SoundManegers.SendMessage ("SE_019");

			guru2.transform.DORotate (new Vector3 (
				0,
				0,
				gk1), 0.3f);

			guru3.transform.DORotate (new Vector3 (
				0,
				0,
				gk2), 0.3f);

			guru4.transform.DORotate (new Vector3 (
				0,
				0,
				gk3), 0.3f);

			Invoke ("guruchi01", 0.32f);
		}
	}

	void guruchi01(){
		// Runs 0.32 s after a press, just after the 0.3 s rotation, then clears the input lock.
		if (gk1 == 360 || gk1 == 180) {
			if (gk2 == 360 || gk2 == 180) {
				if (gk3 == 360 || gk3 == 180) {
					guruawase = true;
				} else {
					guruawase = false;
				}
			} else {
				guruawase = false;
			}
		} else {
			guruawase = false;
		}

		gurupush01 = false;
	}

//---------------------------------------------------------------

	//とってボタン
	void totte01(){
		if (totte_active == false) {
			totte_active = true;

			// The extra check of gurupush01 stops the gears being locked in the middle of a turn.
			if (guruawase && !gurupush01) {
				GameObject.Find ("guru02").GetComponent<MeshCollider> ().enabled = false;
				GameObject.Find ("guru03").GetComponent<MeshCollider> ().enabled = false;
				GameObject.Find ("guru04").GetComponent<MeshCollider> ().enabled = false;
				Destroy (GameObject.Find ("toub01"));
			}

			SoundManegers.SendMessage ("SE_004");

			Totte01.transform.DOLocalMove (new Vector3 (
				Totte01.transform.localPosition.x,
				9.2f,
				Totte01.transform.localPosition.z
			), 0.15f);

			Invoke ("TotteChi1", 0.5f);
		}
	}
		
	void TotteChi1(){
		Totte01.transform.DOLocalMove (new Vector3 (
			Totte01.transform.localPosition.x,
			10f,
			Totte01.transform.localPosition.z
		), 0.15f);

		// Only the first pull made while the gears are solved moves movingyuka; later pulls just
		// animate the handle.
		if (tottehikiawase == 0 && guruawase) {
			tottehikiawase = 1;

			SoundManegers.SendMessage ("SE_005");
			moveyuka.transform.DOLocalMove (new Vector3 (
				moveyuka.transform.localPosition.x,
				moveyuka.transform.localPosition.y,
				2.31f
			), 1f);
		}
			
		Invoke ("TotteChi2", 0.2f);
	}

	void TotteChi2(){
		totte_active = false;
	}

	//ハンドル
	void handlec1(){
		// The handle disables its own collider, so it works once; doorslider is sent 0.2 s later.
		GameObject.Find("handlec1").transform.DOLocalRotate (new Vector3 (
			0,
			0,
			-35
		), 0.4f);

		SoundManegers.SendMessage ("SE_011");

		GameObject.Find ("handlec1").GetComponent<SphereCollider> ().enabled = false;

		Invoke ("handlec1chi", 0.2f);
	}

	//ドアスライダー
	void handlec1chi(){
		MainCamera.SendMessage ("doorslider");
		doorslideflug = true;
	}

//---------------------------------------------------------------

	//同調1
	void toub02(){
		if (tottehikiawase == 1) {
			tottehikiawase++;

			SoundManegers.SendMessage ("SE_001");
			MainCamera.transform.DOLocalMove (
				new Vector3 (0f, 8.5f, -17f),
				0.5f
			);

			MainCamera.transform.DORotate (
				new Vector3 (30, 0, 0),
				0.5f
			);
		} 

		else if (tottehikiawase == 2) {
			// The second tap removes toub02 and tilts the camera level; toub02chi then drops it to
			// y 1.8 with a bounce once this 0.3 s move ends.
			SoundManegers.SendMessage ("SE_004");
			Destroy (GameObject.Find ("toub02"));

			MainCamera.transform.DOLocalMove (new Vector3 (
				0f,
				8.5f,
				-15
			), 0.3f).SetEase(Ease.OutCubic);;

			MainCamera.transform.DORotate (
				new Vector3 (0, 0, 0),
				0.3f
			).SetEase(Ease.OutCubic);
			Invoke ("toub02chi", 0.3f);
		}

	}

	void toub02chi(){
		
		MainCamera.transform.DOLocalMove (new Vector3 (
			0f,
			1.8f,
			-15
		), 0.5f).SetEase(Ease.OutBounce);
		;
	}

//---------------------------------------------------------------

	//棚
	void toub01(){
		SoundManegers.SendMessage ("SE_001");
		MainCamera.transform.DOLocalMove (
			new Vector3 (-0.02f, 9.2f, -17.5f),
			0.5f
		);

		MainCamera.transform.DORotate (
			new Vector3 (40, 7f, 0),
			0.5f
		);

		Invoke ("YajiActive", 0.3f);
	}

	void YajiActive(){
		BackYajirishi.gameObject.SetActive (true);

	}

	//元の位置に戻る
	public void CameraBackes(){
		SoundManegers.SendMessage ("SE_001");
		MainCamera.transform.DOLocalMove (new Vector3 (
			0,
			8.5f,
			-27), 0.5f);

		MainCamera.transform.DORotate (new Vector3 (
			0,
			0,
			0), 0.5f);

		BackYajirishi.gameObject.SetActive (false);
	}

	//クリア
	void cleargra(){
		if (clearflug) {
			MainCamera.SendMessage ("stageclear");
		}
	}

	//猫ドミノ
	void toub03(){
		// Acts only while slot five is selected, that is, while Item05 is 2.
		if (Item05 == 2) {
			Destroy (GameObject.Find ("toub03"));

			SoundManegers.SendMessage ("SE_017");

			GameObject.Find ("nekko001").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			GameObject.Find ("nekko002").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			GameObject.Find ("nekko003").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			GameObject.Find ("nekko004").GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;

			GameObject Pb = (GameObject)Resources.Load("ExplosionMobile3");
			Instantiate(Pb, new Vector3(0, 3, 0), Quaternion.identity);

			GameObject Ps = (GameObject)Resources.Load("setudan");
			Instantiate(Ps, new Vector3(0, 3, -2), Quaternion.identity);
			Invoke ("toub03chi", 0.8f);
		}
	}

	void toub03chi(){
		// The delay lets the released bodies fall before cleargra can send stageclear.
		clearflug = true;
	}

	void clearfluger(){
	}

	public void ItemSelect01m(){
		if (Item01 == 1) {
			
			Sentakukaijyo ();
			Item01 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420, -33, 0);

		} else if (Item01 == 2) {
			Sentakukaijyo ();
		}
	}

	public void ItemSelect02m(){
		if (Item02 == 1) {
			Sentakukaijyo ();
			Item02 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210, -33, 0);
		} else if (Item02 == 2) {
			Sentakukaijyo ();
		}
	}

	public void ItemSelect03m(){
		if (Item03 == 1) {
			Sentakukaijyo ();
			Item03 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -33, 0);
		} else if (Item03 == 2) {
			Sentakukaijyo ();
		}
	}

	public void ItemSelect04m(){
		if (Item04 == 1) {
			Sentakukaijyo ();
			Item04 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210, -33, 0);
		} else if (Item04 == 2) {
			Sentakukaijyo ();
		}
	}

	public void ItemSelect05m(){
		if (Item05 == 1) {
			Sentakukaijyo ();
			Item05 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420, -33, 0);
		} else if (Item05 == 2) {
			Sentakukaijyo ();
		}
	}

	/// <summary>
	/// Unlike Stage26, every slot uses only states 1 and 2, and all five start held.
	/// </summary>
	void Sentakukaijyo(){
		SoundManegers.SendMessage ("SE_001");
		itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
		if (Item01 == 2)Item01 = 1;
		if (Item02 == 2)Item02 = 1;
		if (Item03 == 2)Item03 = 1;
		if (Item04 == 2)Item04 = 1;
		if (Item05 == 2)Item05 = 1;
	}

}
