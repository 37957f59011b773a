/*
 * Runs one puzzle stage: Start looks up the scene objects by name, Update watches the
 * accelerometer for shakes, and the other handlers move props with DOTween tweens and play sounds
 * by sending messages to SoundManegers. Five separate shakes knock oke loose. Once it has settled
 * it can be collected as the fourth item, used on toub06, selected again and spent in cleargra,
 * which sets clearflug for the next clear check. Each of the four toub01–toub04 handlers sets its
 * own block flag. With all four set, the signal turns green and the next handle pull sends
 * doorslider to the camera.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
 
public class Stage26 : MonoBehaviour {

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
	/// <summary>
	/// Item slot states: 1 means held but not selected and 2 means selected; Sentakukaijyo turns
	/// any 2 back into 1, so at most one slot is selected at a time.
	/// </summary>
	int Item01 = 1;
	int Item02 = 1;
	int Item03 = 1;
	int Item05 = 1;

	GameObject BackYajirishi;

	/// <summary>
	/// Item04 starts at 0, so slot four cannot be selected until okeoke sets it to 1. It then
	/// toggles 1↔2, becomes 4 in toub06, toggles 4↔5, and drops back to 1 in cleargra.
	/// </summary>
	int Item04;

	bool clearflug;

	bool doorslideflug;

	bool block01;
	bool block02;
	bool block03;
	bool block04;

	bool totte_active;
	GameObject Totte01;

	bool otoshi;
	bool otoshi2;
	/// <summary>
	/// An axis counts as shaken when it reads above 1.5 or below -1.95 (1.3 × 1.5); the negative
	/// side needs a harder swing.
	/// </summary>
	float violence = 1.5f;
	float acx, acy, acz;
	bool shake1;
	/// <summary>
	/// chienjyo is the debounce lock for shakes, and ochihen counts accepted shakes; the count
	/// stops at 5 because otoshi halts detection there.
	/// </summary>
	bool chienjyo;
	int ochihen;

	GameObject oke;

	GameObject denwas;
	bool denwasflug;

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
		Totte01       = GameObject.Find ("totte01");
		oke           = GameObject.Find ("okeoke");
		denwas = GameObject.Find ("denwa");
	}
	
	// Update is called once per frame
	void Update () {

		// After the fifth shake sets otoshi, the accelerometer is never read again.
		if (otoshi == false) {
			//動き
			acx = Input.acceleration.x;
			acy = Input.acceleration.y;
			acz = Input.acceleration.z;

			if (acx > violence || acx < -1.3*violence) {
				shake1 = true;
			}

			if (acy > violence || acy < -1.3*violence) {
				shake1 = true;
			}

			if (acz > violence || acz < -1.3*violence) {
				shake1 = true;
			}

			// 振ったことを検知する処理
			if (shake1 && chienjyo == false) {
				chienjyo = true;
				ochihen++;

				// Shakes one to four each hop oke 0.05 to the left over 0.24 s; only the fifth
				// releases it.
				if (ochihen == 1) {
					SoundManegers.SendMessage ("SE_004");

					oke.transform.DOLocalJump (new Vector3 (
						oke.transform.localPosition.x-0.05f,
						oke.transform.localPosition.y,
						oke.transform.localPosition.z
					), 0.1f, 1, 0.24f);
				} else if (ochihen == 2) {
					SoundManegers.SendMessage ("SE_004");

					oke.transform.DOLocalJump (new Vector3 (
						oke.transform.localPosition.x-0.05f,
						oke.transform.localPosition.y,
						oke.transform.localPosition.z
					), 0.1f, 1, 0.24f);
				} else if (ochihen == 3) {
					SoundManegers.SendMessage ("SE_004");

					oke.transform.DOLocalJump (new Vector3 (
						oke.transform.localPosition.x-0.05f,
						oke.transform.localPosition.y,
						oke.transform.localPosition.z
					), 0.1f, 1, 0.24f);
				} else if (ochihen == 4) {
					SoundManegers.SendMessage ("SE_004");

					oke.transform.DOLocalJump (new Vector3 (
						oke.transform.localPosition.x-0.05f,
						oke.transform.localPosition.y,
						oke.transform.localPosition.z
					), 0.1f, 1, 0.24f);
				} else if (ochihen == 5) {
					SoundManegers.SendMessage ("SE_004");
					otoshi = true;
					// Clearing every constraint hands oke to physics, and the upward, leftward
					// impulse plus the spin throw it off its perch.
					oke.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
					oke.GetComponent<Rigidbody> ().AddForce(new Vector3(-0.2f, 1, 0), ForceMode.Impulse);
					oke.GetComponent<Rigidbody> ().AddTorque(0f,0f,4f,ForceMode.VelocityChange);
					// otoshi2 becomes true only 0.95 s after release, and okeoke needs it, so oke
					// cannot be collected right after it is knocked loose.
					Invoke ("Timechien2", 0.95f);
				}

				Invoke ("Timechien1", 0.25f);
			}

			// Cleared every frame, so each frame's decision rests only on that frame's reading.
			shake1 = false;
		}
	}

	void Timechien1(){
		chienjyo = false;
	}

	void Timechien2(){
		SoundManegers.SendMessage ("SE_008");
		otoshi2 = true;
	}

	void denwa(){
		// denwasflug blocks repeats for 0.35 s, slightly longer than the 0.3 s punch tween.
		if (!denwasflug) {
			denwasflug = true;

			SoundManegers.SendMessage ("SE_004");
			denwas.transform.DOPunchRotation (new Vector3(
				denwas.transform.localPosition.x,
				denwas.transform.localPosition.y,
				5), 0.3f, 10, 1);

			Invoke ("denwachi1", 0.35f);
		}

	}

	void denwachi1(){
		denwasflug = false;
	}

	void okeoke(){
		// Both flags are needed, so oke can be taken only after the fifth shake and the 0.95 s
		// delay.
		if (otoshi && otoshi2) {
			SoundManegers.SendMessage ("SE_007");
			Item04 = 1;
			itemwaku04.SendMessage ("ChangeSp01");
			itemwaku04.GetComponent<Image> ().color = new Color (1, 1, 1, 1);

			Destroy (GameObject.Find ("okeoke"));
		}
	}

	void toub06(){
		if (Item04 == 2) {
			SoundManegers.SendMessage ("SE_007");
			Item04 = 4;
			itemwaku04.SendMessage ("ChangeSp02");
			// The selection frame is moved away because the selected state 2 has just been
			// replaced by 4.
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);

			Destroy (GameObject.Find ("toub06"));

			GameObject Pbig = (GameObject)Resources.Load("BigSplash2");
			Instantiate(Pbig, new Vector3(-1.6f, -0.39f, -15), Quaternion.identity);
		}
	}

	void totte01(){
		// Each pull moves the handle to y 3, returns it to 3.8 after 0.5 s, and re-arms 0.2 s
		// later, so presses are at least 0.7 s apart.
		if (totte_active == false) {
			totte_active = true;

			SoundManegers.SendMessage ("SE_004");
			Totte01.transform.DOLocalMove (new Vector3 (
				Totte01.transform.localPosition.x,
				3f,
				Totte01.transform.localPosition.z
			), 0.15f);

			Invoke ("TotteChi1", 0.5f);
		}
	}

	void TotteChi1(){
		Totte01.transform.DOLocalMove (new Vector3 (
			Totte01.transform.localPosition.x,
			3.8f,
			Totte01.transform.localPosition.z
		), 0.15f);

		// doorslideflug makes the door open once, on the first pull after all four blocks are set.
		if (doorslideflug == false && block01 && block02 && block03 && block04) {
			doorslideflug = true;
			MainCamera.SendMessage ("doorslider");
		}

		Invoke ("TotteChi2", 0.2f);
	}

	void TotteChi2(){
		totte_active = false;
	}

	//シーソー1
	void toub01(){
		Destroy (GameObject.Find ("toub01"));

		SoundManegers.SendMessage ("SE_008");
		block01 = true;
		GameObject oshikabe01 = GameObject.Find ("oshikabe01");
		oshikabe01.transform.DOLocalMove (new Vector3 (
			oshikabe01.transform.localPosition.x,
			oshikabe01.transform.localPosition.y,
			-1.42f), 0.2f);

		// hantei waits 0.2 s, the length of the wall tween, so the signal changes after the wall
		// has moved.
		Invoke ("hantei", 0.2f);
	}

	//シーソー2
	void toub02(){
		Destroy (GameObject.Find ("toub02"));

		SoundManegers.SendMessage ("SE_008");
		block02 = true;
		GameObject oshikabe02 = GameObject.Find ("oshikabe02");
		oshikabe02.transform.DOLocalMove (new Vector3 (
			oshikabe02.transform.localPosition.x,
			oshikabe02.transform.localPosition.y,
			-1.42f), 0.2f);

		Invoke ("hantei", 0.2f);
	}

	//シーソー3
	void toub03(){
		Destroy (GameObject.Find ("toub03"));

		SoundManegers.SendMessage ("SE_008");
		block03 = true;
		GameObject oshikabe03 = GameObject.Find ("oshikabe03");
		oshikabe03.transform.DOLocalMove (new Vector3 (
			oshikabe03.transform.localPosition.x,
			oshikabe03.transform.localPosition.y,
			-1.42f), 0.2f);

		Invoke ("hantei", 0.2f);
	}

	//シーソー4
	void toub04(){
		Destroy (GameObject.Find ("toub04"));

		SoundManegers.SendMessage ("SE_008");
		block04 = true;
		GameObject oshikabe04 = GameObject.Find ("oshikabe04");
		oshikabe04.transform.DOLocalMove (new Vector3 (
			oshikabe04.transform.localPosition.x,
			oshikabe04.transform.localPosition.y,
			-1.42f), 0.2f);

		Invoke ("hantei", 0.2f);
	}

	void hantei(){
		// Each toub01–toub04 handler schedules this check; only the last of the four turns
		// signal01 green.
		if (block01 && block02 && block03 && block04) {
			SoundManegers.SendMessage ("SE_011");
			GameObject signal01 = GameObject.Find ("signal01");
			signal01.GetComponent<SpriteRenderer> ().color = new Color (0.1f, 0.9f, 0, 1);
		}
	}

	//屋上に行く
	void toub05(){
		// Camera moves to the alternate view; the back arrow appears 0.3 s into the 0.5 s move.
		SoundManegers.SendMessage ("SE_001");

		MainCamera.transform.DOLocalMove (new Vector3 (
			0.46f,
			1.45f,
			-11
		), 0.5f);

		MainCamera.transform.DORotate (new Vector3 (
			0,
			21.5f,
			0), 0.5f);

		Invoke ("YajiActive", 0.3f);
	}

	void YajiActive(){
		BackYajirishi.gameObject.SetActive (true);

	}

	//元の位置に戻る
	public void CameraBackes(){
		// Restores the default camera pose that toub05 changed and hides the back arrow straight
		// away.
		SoundManegers.SendMessage ("SE_001");

		MainCamera.transform.DOLocalMove (new Vector3 (
			0,
			2,
			-27), 0.5f);

		MainCamera.transform.DORotate (new Vector3 (
			3,
			0,
			0), 0.5f);

		BackYajirishi.gameObject.SetActive (false);
	}

	void cleargra(){
		// clearflug is checked before the Item04 branch sets it, so the call that spends the item
		// does not clear the stage; a later call does.
		if (clearflug) {
			MainCamera.SendMessage ("stageclear");
		}

		// Spending the item also resets slot four to state 1 and its first sprite.
		if (Item04 == 5) {
			Item04 = 1;
			itemwaku04.SendMessage ("ChangeSp01");

			SoundManegers.SendMessage ("SE_003");
			SoundManegers.SendMessage ("SE_024");
			GameObject Pf = (GameObject)Resources.Load ("kemuri01");
			Instantiate (Pf, new Vector3 (0, 0, -2), Quaternion.identity);
			GameObject Pb = (GameObject)Resources.Load ("BigSplash2");
			Instantiate (Pb, new Vector3 (0, -0.1f, -1.5f), Quaternion.identity);
			Destroy (GameObject.Find ("FireMobilebig"));

			clearflug = true;
		}
	}

	void clearfluger(){
	}

	/// <summary>
	/// Each ItemSelect method selects its slot, or deselects it if it is already selected. The
	/// frame x positions -420, -210, 0, 210 and 420 are 210 apart, one per slot.
	/// </summary>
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

		// This check runs after the first one. States 1 and 2 never become 4 or 5 there, so at
		// most one branch acts in a call.
		if (Item04 == 4) {
			Sentakukaijyo ();
			Item04 = 5;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210, -33, 0);
		} else if (Item04 == 5) {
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
	/// Clears the selection: moves the frame to (0, -1000) and returns every selected state to its
	/// unselected one, with 5 going back to 4 for slot four.
	/// </summary>
	void Sentakukaijyo(){
		SoundManegers.SendMessage ("SE_001");
		itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
		if (Item01 == 2)Item01 = 1;
		if (Item02 == 2)Item02 = 1;
		if (Item03 == 2)Item03 = 1;
		if (Item04 == 2)Item04 = 1;
		if (Item04 == 5)Item04 = 4;
		if (Item05 == 2)Item05 = 1;
	}

}
