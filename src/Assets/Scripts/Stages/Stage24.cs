/*
 * Runs a stage puzzle built from nine toggle buttons and one pull handle, plus camera moves and a
 * five-slot item bar. Button presses only change flags and sprite colours. When the handle is
 * pulled, the handle callback compares the nine flags against one fixed on/off pattern; a match
 * makes MainCamera slide the door open, and `doorslideflug` then freezes every button. `toub01`
 * and `CameraBackes` move the camera between a close-up and the default view, showing or hiding
 * the back arrow. The item methods share the `Item0N` codes and one highlight frame, so at most
 * one slot is marked selected at a time.
 */
using UnityEngine;
using DG.Tweening;

public class Stage24 : MonoBehaviour
{
	GameObject SoundManegers;
	GameObject MainCamera;
	GameObject dooors;
	GameObject Canvas;
	
	private GameObject itemwaku01;
	private GameObject itemwaku02;
	private GameObject itemwaku03;
	private GameObject itemwaku04;
	private GameObject itemwaku05;
	private GameObject itemwakuChoice;
	private GameObject BackYajirishi;
	
	/// <summary>
	/// Slot codes used by the select methods: 0 makes that slot's select method ignore clicks, 1
	/// lets it be selected, 2 marks it as the currently selected slot.
	/// </summary>
	private int Item01 = 1;
	private int Item02 = 1;
	private int Item03 = 1;
	private int Item04 = 0;
	private int Item05 = 1;
	
	/// <summary>
	/// Set by `clearfluger`; `cleargra` sends the stage-clear message only once this is true.
	/// </summary>
	private bool clearflug;
	
	/// <summary>
	/// Becomes true once the button pattern has matched, and is never cleared here; from then on
	/// the buttons ignore presses and the pattern check cannot fire again.
	/// </summary>
	bool doorslideflug;
	
	private GameObject bbtn01;
	private GameObject bbtn02;
	private GameObject bbtn03;
	private GameObject bbtn04;
	private GameObject bbtn05;
	private GameObject bbtn06;
	private GameObject bbtn07;
	private GameObject bbtn08;
	private GameObject bbtn09;
	
	/// <summary>
	/// On/off state of each of the nine buttons, all starting off; `TotteChi1` reads them together.
	/// </summary>
	private bool btnflg01;
	private bool btnflg02;
	private bool btnflg03;
	private bool btnflg04;
	private bool btnflg05;
	private bool btnflg06;
	private bool btnflg07;
	private bool btnflg08;
	private bool btnflg09;
	
	 /// <summary>
	 /// Locks the handle for a full pull cycle, about 0.7 seconds (0.5 down plus 0.2 after the
	 /// return), so repeated clicks cannot overlap the tweens or the check.
	 /// </summary>
	 bool totte_active;
	private GameObject Totte01;
	

	// Start is called before the first frame update
	void Start()
	{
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
		BackYajirishi = GameObject.Find("BackYajirishi");
		// The back arrow is hidden until a close-up view is entered through `toub01`.
		BackYajirishi.gameObject.SetActive(false);
		
		bbtn01 = GameObject.Find("btn01");
		bbtn02 = GameObject.Find("btn02");
		bbtn03 = GameObject.Find("btn03");
		bbtn04 = GameObject.Find("btn04");
		bbtn05 = GameObject.Find("btn05");
		bbtn06 = GameObject.Find("btn06");
		bbtn07 = GameObject.Find("btn07");
		bbtn08 = GameObject.Find("btn08");
		bbtn09 = GameObject.Find("btn09");

		

		Totte01 = GameObject.Find("totte01");

	}
	
	// Update is called once per frame
	void Update()
	{

	}
	
	/// <summary>
	/// Pulls the handle down to local y 3.0 over 0.15 seconds; the combination is evaluated half a
	/// second later, in `TotteChi1`.
	/// </summary>
	void totte01() {
		if (!totte_active) {
			totte_active = true;
			
			SoundManegers.SendMessage("SE_004");
			Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.0f, Totte01.transform.localPosition.z), 0.15f);

			Invoke("TotteChi1" , 0.5f);
		}
	}

	/// <summary>
	/// Returns the handle to local y 3.8, then checks the buttons. For example, the door opens with
	/// buttons 1, 4, 5, 6 and 9 lit and 2, 3, 7 and 8 dark; one extra or one missing light fails
	/// the check without any feedback.
	/// </summary>
	void TotteChi1() {
		
		Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f);
		
		if (doorslideflug == false &&
		btnflg01 == true &&
		btnflg02 == false &&
		btnflg03 == false &&
		btnflg04 == true &&
		btnflg05 == true &&
		btnflg06 == true &&
		btnflg07 == false &&
		btnflg08 == false &&
		btnflg09 == true) {
			// The flag is set before the message is sent, so a later pull cannot trigger the door
			// a second time.
			doorslideflug = true;
			MainCamera.SendMessage("doorslider");
		}
		
		// The handle lock is released 0.2 seconds after the return tween starts, which is after
		// that 0.15-second tween has finished.
		Invoke("TotteChi2" , 0.2f);
	}
	
		void TotteChi2() {
			totte_active = false;
		}
	
	/// <summary>
	/// Each of the nine button methods follows the same rule: while the door is closed, a press
	/// flips that button's flag and plays the same sound whichever way it flips; the colour shows
	/// the new state.
	/// </summary>
	void btn01() {
		if (doorslideflug == false) {
			if (btnflg01 == false) {
			btnflg01 = true;
			SoundManegers.SendMessage("SE_001");
			// Orange marks "on"; the grey used when switching off marks "off".
			bbtn01.GetComponent<SpriteRenderer>().color = new Color( 1.0f, 0.7f, 0.0f, 1.0f);	
			} else {
			btnflg01 = false;
			SoundManegers.SendMessage("SE_001");
			bbtn01.GetComponent<SpriteRenderer>().color = new Color( 0.4f, 0.4f, 0.4f, 1.0f);
			}
		}
	}
	void btn02() {
		if (doorslideflug == false) {
			if (btnflg02 == false) {
			btnflg02 = true;
			SoundManegers.SendMessage("SE_001");
			bbtn02.GetComponent<SpriteRenderer>().color = new Color( 1.0f, 0.7f, 0.0f, 1.0f);	
			} else {
			btnflg02 = false;
			SoundManegers.SendMessage("SE_001");
			bbtn02.GetComponent<SpriteRenderer>().color = new Color( 0.4f, 0.4f, 0.4f, 1.0f);
			}
		}
	}
	void btn03() {
		if (doorslideflug == false) {
			if (btnflg03 == false) {
			btnflg03 = true;
			SoundManegers.SendMessage("SE_001");
			bbtn03.GetComponent<SpriteRenderer>().color = new Color( 1.0f, 0.7f, 0.0f, 1.0f);	
			} else {
			btnflg03 = false;
			SoundManegers.SendMessage("SE_001");
			bbtn03.GetComponent<SpriteRenderer>().color = new Color( 0.4f, 0.4f, 0.4f, 1.0f);
			}
		}
	}
	void btn04() {
		if (doorslideflug == false) {
			if (btnflg04 == false) {
			btnflg04 = true;
			SoundManegers.SendMessage("SE_001");
			bbtn04.GetComponent<SpriteRenderer>().color = new Color( 1.0f, 0.7f, 0.0f, 1.0f);	
			} else {
			btnflg04 = false;
			SoundManegers.SendMessage("SE_001");
			bbtn04.GetComponent<SpriteRenderer>().color = new Color( 0.4f, 0.4f, 0.4f, 1.0f);
			}
		}
	}
	void btn05() {
		if (doorslideflug == false) {
			if (btnflg05 == false) {
			btnflg05 = true;
			SoundManegers.SendMessage("SE_001");
			bbtn05.GetComponent<SpriteRenderer>().color = new Color( 1.0f, 0.7f, 0.0f, 1.0f);	
			} else {
			btnflg05 = false;
			SoundManegers.SendMessage("SE_001");
			bbtn05.GetComponent<SpriteRenderer>().color = new Color( 0.4f, 0.4f, 0.4f, 1.0f);
			}
		}
	}
	void btn06() {
		if (doorslideflug == false) {
			if (btnflg06 == false) {
			btnflg06 = true;
			SoundManegers.SendMessage("SE_001");
			bbtn06.GetComponent<SpriteRenderer>().color = new Color( 1.0f, 0.7f, 0.0f, 1.0f);	
			} else {
			btnflg06 = false;
			SoundManegers.SendMessage("SE_001");
			bbtn06.GetComponent<SpriteRenderer>().color = new Color( 0.4f, 0.4f, 0.4f, 1.0f);
			}
		}
	}
	void btn07() {
		if (doorslideflug == false) {
			if (btnflg07 == false) {
			btnflg07 = true;
			SoundManegers.SendMessage("SE_001");
			bbtn07.GetComponent<SpriteRenderer>().color = new Color( 1.0f, 0.7f, 0.0f, 1.0f);	
			} else {
			btnflg07 = false;
			SoundManegers.SendMessage("SE_001");
			bbtn07.GetComponent<SpriteRenderer>().color = new Color( 0.4f, 0.4f, 0.4f, 1.0f);
			}
		}
	}
	void btn08() {
		if (doorslideflug == false) {
			if (btnflg08 == false) {
			btnflg08 = true;
			SoundManegers.SendMessage("SE_001");
			bbtn08.GetComponent<SpriteRenderer>().color = new Color( 1.0f, 0.7f, 0.0f, 1.0f);	
			} else {
			btnflg08 = false;
			SoundManegers.SendMessage("SE_001");
			bbtn08.GetComponent<SpriteRenderer>().color = new Color( 0.4f, 0.4f, 0.4f, 1.0f);
			}
		}
	}
	void btn09() {
		if (doorslideflug == false) {
			if (btnflg09 == false) {
			btnflg09 = true;
			SoundManegers.SendMessage("SE_001");
			bbtn09.GetComponent<SpriteRenderer>().color = new Color( 1.0f, 0.7f, 0.0f, 1.0f);	
			} else {
			btnflg09 = false;
			SoundManegers.SendMessage("SE_001");
			bbtn09.GetComponent<SpriteRenderer>().color = new Color( 0.4f, 0.4f, 0.4f, 1.0f);
			}
		}
	}
	
	/// <summary>
	/// Moves and levels the camera into a close-up over 0.5 seconds; the back arrow appears after
	/// 0.3 seconds, before the move has finished.
	/// </summary>
	void toub01(){
		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(-3.34f, 2.7f, -8.9f ) , 0.5f);
		MainCamera.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f,RotateMode.Fast);
		Invoke("YajiActive", 0.3f);
	}
	
	void YajiActive() {
		BackYajirishi.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Restores the default camera position, with a slight 3-degree downward tilt, over 0.5
	/// seconds, and hides the back arrow at once rather than after the move.
	/// </summary>
	public void CameraBackes() {
		SoundManegers.SendMessage("SE_001");
		
		MainCamera.transform.DOLocalMove(new Vector3( 0f ,2.0f ,-27.0f ) , 0.5f);
		MainCamera.transform.DORotate(new Vector3(3.0f, 0f, 0f), 0.5f,RotateMode.Fast);
		BackYajirishi.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Sends the stage-clear message to MainCamera only if `clearfluger` ran earlier; otherwise the
	/// call does nothing.
	/// </summary>
	void cleargra() {
		if (clearflug == true) {
			MainCamera.SendMessage("stageclear");
		}
	}
	void clearfluger() {
		clearflug = true;
	}
	/// <summary>
	/// Toggles selection of slot 1. From state 1 it first clears every selection and then marks
	/// this slot; from state 2 the clearing alone deselects it. States other than 1 or 2 are
	/// ignored.
	/// </summary>
	public void ItemSelect01m() {
		if (Item01 == 1) {
			// The order matters: clearing after setting the value to 2 would reset this slot
			// straight back to 1.
			Sentakukaijyo();
			Item01 = 2;
			// The frame x positions step by 210 across the five slots: -420, -210, 0, 210 and 420,
			// all at y -33.
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D  = new Vector3(-420f, -33f, 0.0f);
		}else if(Item01 == 2) {
			Sentakukaijyo();
		}
		
	}
	public void ItemSelect02m() {
		if (Item02 == 1) {
			Sentakukaijyo();
			Item02 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D  = new Vector3(-210f, -33f, 0.0f);
		}else if(Item02 == 2) {
			Sentakukaijyo();
		}
		
	}
	public void ItemSelect03m() {
		if (Item03 == 1) {
			Sentakukaijyo();
			Item03 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D  = new Vector3(0f, -33f, 0.0f);
		}else if(Item03 == 2) {
			Sentakukaijyo();
		}
		
	}
	/// <summary>
	/// `Item04` starts at 0, and this class only ever changes it from 2 back to 1, so this method
	/// does nothing unless another object first sets it to 1.
	/// </summary>
	public void ItemSelect04m() {
		if (Item04 == 1) {
			Sentakukaijyo();
			Item04 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D  = new Vector3(210f, -33f, 0.0f);
		}else if(Item04 == 2) {
			Sentakukaijyo();
		}
		
	}
	public void ItemSelect05m() {
		if (Item05 == 1) {
			Sentakukaijyo();
			Item05 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D  = new Vector3(420f, -33f, 0.0f);
		}else if(Item05 == 2) {
			Sentakukaijyo();
		}
		
	}
	
	/// <summary>
	/// Plays the click sound, parks the highlight frame off-screen at y -1000, and turns any slot
	/// in state 2 back to state 1. Slots in state 0 are left unchanged.
	/// </summary>
	private void Sentakukaijyo() {
		SoundManegers.SendMessage("SE_001");
		itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D  = new Vector3(0f, -1000f, 0.0f);
		if(Item01 == 2) {
			Item01 = 1;
		}
		if(Item02 == 2) {
			Item02 = 1;
		}
		if(Item03 == 2) {
			Item03 = 1;
		}
		if(Item04 == 2) {
			Item04 = 1;
		}
		if(Item05 == 2) {
			Item05 = 1;
		}
	}
	
}
