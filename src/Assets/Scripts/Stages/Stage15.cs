/*
 * Runs a four-dial combination lock, a door handle, some camera close-ups and a five-slot item bar
 * for one stage. Each dial press moves the dial's digit on by one and calls Checker01, which turns
 * the signal green only for 2-5-7-3 once the second item has been picked up by toub01. Pulling the
 * handle opens the door through the camera only if the last check was green, and after that the
 * dials are locked. Selecting the second item and then calling toub04 sets off a fire and fades in
 * four hidden sprites one after another. Item slots use 0 for empty, 1 for held and 2 for held and
 * selected.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Stage15 : MonoBehaviour
{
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

	private GameObject BackYajirishi;

	/// <summary>
	/// Slot states: 0 means empty and not selectable, 1 held, 2 held and selected. The first and
	/// fifth slots start out held.
	/// </summary>
	private int Item01 = 1;
	private int Item02;
	private int Item03;
	private int Item04;
	private int Item05 = 1;

	private bool clearflug;
	/// <summary>
	/// Set once by TotteChi1 and never cleared, so every dial press is ignored after the door
	/// starts to slide.
	/// </summary>
	private bool doorslideflug;

	/// <summary>
	/// Press locks that make a dial ignore new presses until its release tween has been started.
	/// </summary>
	private bool btn01fl;
	private bool btn02fl;
	private bool btn03fl;
	private bool btn04fl;
	private GameObject btnb01n;
	private GameObject btnb02n;
	private GameObject btnb03n;
	private GameObject btnb04n;

	/// <summary>
	/// Digits shown on the dials. They start at 1 and step 1..9 and then 0.
	/// </summary>
	private int numb1 = 1;
	private int numb2 = 1;
	private int numb3 = 1;
	private int numb4 = 1;
	private GameObject numgra01;
	private GameObject numgra02;
	private GameObject numgra03;
	private GameObject numgra04;

	private GameObject objname;
	private GameObject signl;
	/// <summary>
	/// Result of the most recent Checker01. TotteChi1 reads it, so it only changes when a dial is
	/// pressed.
	/// </summary>
	private bool sigglyg;

	/// <summary>
	/// Stays true for about 0.7 s per pull (0.5 s down plus 0.2 s), so repeated pulls in that time
	/// are ignored.
	/// </summary>
	private bool totte_active;
	private GameObject Totte01;

	// Start is called before the first frame update
	void Start()
	{
		// The lookup has to come before the deactivation because GameObject.Find does not return
		// inactive objects.
		BackYajirishi = GameObject.Find("BackYajirishi");
		BackYajirishi.gameObject.SetActive(false);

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

		btnb01n = GameObject.Find("btnb01n");
		btnb02n = GameObject.Find("btnb02n");
		btnb03n = GameObject.Find("btnb03n");
		btnb04n = GameObject.Find("btnb04n");

		numgra01 = GameObject.Find("num001");
		numgra02 = GameObject.Find("num002");
		numgra03 = GameObject.Find("num003");
		numgra04 = GameObject.Find("num004");

		signl = GameObject.Find("signal01");

		Totte01 = GameObject.Find("totte01");
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	/// <summary>
	/// Advances the first dial: it presses the button down over 0.08 s, steps the digit, picks the
	/// matching sprite message, re-checks the combination and schedules the release.
	/// </summary>
	private void btnb01()
    {
		if (!btn01fl && !doorslideflug)
		{
			btn01fl = true;
			btnb01n.transform.DOLocalMove(new Vector3(0, -0.28f, 0), 0.08f);
			numb1++;
			// Wraps 9 to 0. For example, 9 becomes 10 here and is reset to 0, which sends
			// ChangeSp10, and the next press gives 1 again.
			if(numb1 == 10)
            {
				numb1 = 0;
			}
			objname = numgra01;
			switch (numb1)
            {
				case 1:
					objname.SendMessage("ChangeSp01");
                break;

				case 2:
					objname.SendMessage("ChangeSp02");
					break;

				case 3:
					objname.SendMessage("ChangeSp03");
					break;

				case 4:
					objname.SendMessage("ChangeSp04");
					break;

				case 5:
					objname.SendMessage("ChangeSp05");
					break;

				case 6:
					objname.SendMessage("ChangeSp06");
					break;

				case 7:
					objname.SendMessage("ChangeSp07");
					break;

				case 8:
					objname.SendMessage("ChangeSp08");
					break;

				case 9:
					objname.SendMessage("ChangeSp09");
					break;

				case 0:
					objname.SendMessage("ChangeSp10");
					break;

				// Never reached, because the digit always stays within 0..9.
				default:
				break;
            }

			// The check runs on every press, so the click sound and signal colour always match the
			// new combination.
			Checker01();

			// The 0.12 s delay lets the 0.08 s press-down tween finish before the button moves
			// back.
			Invoke("btnb01chi", 0.12f);
		}
	}
	/// <summary>
	/// Same steps as btnb01, for the second dial.
	/// </summary>
	private void btnb02()
	{
		if (!btn02fl && !doorslideflug)
		{
			btn02fl = true;
			btnb02n.transform.DOLocalMove(new Vector3(0, -0.28f, 0), 0.08f);
			numb2++;
			if (numb2 == 10)
			{
				numb2 = 0;
			}
			objname = numgra02;
			switch (numb2)
			{
				case 1:
					objname.SendMessage("ChangeSp01");
					break;

				case 2:
					objname.SendMessage("ChangeSp02");
					break;

				case 3:
					objname.SendMessage("ChangeSp03");
					break;

				case 4:
					objname.SendMessage("ChangeSp04");
					break;

				case 5:
					objname.SendMessage("ChangeSp05");
					break;

				case 6:
					objname.SendMessage("ChangeSp06");
					break;

				case 7:
					objname.SendMessage("ChangeSp07");
					break;

				case 8:
					objname.SendMessage("ChangeSp08");
					break;

				case 9:
					objname.SendMessage("ChangeSp09");
					break;

				case 0:
					objname.SendMessage("ChangeSp10");
					break;

				default:
					break;
			}

			Checker01();

			Invoke("btnb02chi", 0.12f);
		}
	}
	/// <summary>
	/// Same steps as btnb01, for the third dial.
	/// </summary>
	private void btnb03()
	{
		if (!btn03fl && !doorslideflug)
		{
			btn03fl = true;
			btnb03n.transform.DOLocalMove(new Vector3(0, -0.28f, 0), 0.08f);
			numb3++;
			if (numb3 == 10)
			{
				numb3 = 0;
			}
			objname = numgra03;
			switch (numb3)
			{
				case 1:
					objname.SendMessage("ChangeSp01");
					break;

				case 2:
					objname.SendMessage("ChangeSp02");
					break;

				case 3:
					objname.SendMessage("ChangeSp03");
					break;

				case 4:
					objname.SendMessage("ChangeSp04");
					break;

				case 5:
					objname.SendMessage("ChangeSp05");
					break;

				case 6:
					objname.SendMessage("ChangeSp06");
					break;

				case 7:
					objname.SendMessage("ChangeSp07");
					break;

				case 8:
					objname.SendMessage("ChangeSp08");
					break;

				case 9:
					objname.SendMessage("ChangeSp09");
					break;

				case 0:
					objname.SendMessage("ChangeSp10");
					break;

				default:
					break;
			}

			Checker01();

			Invoke("btnb03chi", 0.12f);
		}
	}
	/// <summary>
	/// Same steps as btnb01, for the fourth dial.
	/// </summary>
	private void btnb04()
	{
		if (!btn04fl && !doorslideflug)
		{
			btn04fl = true;
			btnb04n.transform.DOLocalMove(new Vector3(0, -0.28f, 0), 0.08f);
			numb4++;
			if (numb4 == 10)
			{
				numb4 = 0;
			}
			objname = numgra04;
			switch (numb4)
			{
				case 1:
					objname.SendMessage("ChangeSp01");
					break;

				case 2:
					objname.SendMessage("ChangeSp02");
					break;

				case 3:
					objname.SendMessage("ChangeSp03");
					break;

				case 4:
					objname.SendMessage("ChangeSp04");
					break;

				case 5:
					objname.SendMessage("ChangeSp05");
					break;

				case 6:
					objname.SendMessage("ChangeSp06");
					break;

				case 7:
					objname.SendMessage("ChangeSp07");
					break;

				case 8:
					objname.SendMessage("ChangeSp08");
					break;

				case 9:
					objname.SendMessage("ChangeSp09");
					break;

				case 0:
					objname.SendMessage("ChangeSp10");
					break;

				default:
					break;
			}

			Checker01();

			Invoke("btnb04chi", 0.12f);
		}
	}

	/// <summary>
	/// Tweens the first button back to its local origin and then releases the press locks.
	/// </summary>
	private void btnb01chi()
	{
		btnb01n.transform.DOLocalMove(new Vector3(0, 0, 0), 0.08f);
		btnpushfchi();
	}
	private void btnb02chi()
	{
		btnb02n.transform.DOLocalMove(new Vector3(0, 0, 0), 0.08f);
		btnpushfchi();
	}
	private void btnb03chi()
	{
		btnb03n.transform.DOLocalMove(new Vector3(0, 0, 0), 0.08f);
		btnpushfchi();
	}
	private void btnb04chi()
	{
		btnb04n.transform.DOLocalMove(new Vector3(0, 0, 0), 0.08f);
		btnpushfchi();
	}
	/// <summary>
	/// Clears the locks of all four dials, not only the one whose release called it.
	/// </summary>
	private void btnpushfchi()
	{
		btn01fl = false;
		btn02fl = false;
		btn03fl = false;
		btn04fl = false;
	}

	/// <summary>
	/// Sets the signal colour and sound from the current digits. The match plays SE_011 and shows
	/// green, and anything else plays SE_001 and shows dark red.
	/// </summary>
	private void Checker01()
    {
		// Item02 != 0 accepts both held (1) and selected (2), so the code only counts once toub01
		// has run.
		if(numb1 == 2 && numb2 == 5 && numb3 == 7 && numb4 == 3 && Item02 != 0)
        {
			sigglyg = true;
			SoundManegers.SendMessage("SE_011");
			signl.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);
		}
		else
        {
			sigglyg = false;
			SoundManegers.SendMessage("SE_001");
			signl.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0f, 0f, 1f);
		}
	}

	/// <summary>
	/// Picks up the second item: it marks the slot as held, shows its sprite at full opacity and
	/// destroys the two scene objects it came from.
	/// </summary>
	private void toub01()
    {
		SoundManegers.SendMessage("SE_007");
		Item02 = 1;
		this.itemwaku02.SendMessage("ChangeSp01");
		itemwaku02.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		Destroy(GameObject.Find("taimatsu"));
		Destroy(GameObject.Find("toub01"));
	}

	/// <summary>
	/// Pulls the handle down to local y 3 in 0.15 s. TotteChi1 raises it again 0.5 s later.
	/// </summary>
	private void totte01()
	{
		if (!totte_active)
		{
			totte_active = true;
			SoundManegers.SendMessage("SE_004");
			Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3f, Totte01.transform.localPosition.z), 0.15f);
			Invoke("TotteChi1", 0.5f);
		}
	}
	/// <summary>
	/// Raises the handle back to y 3.8. If the signal was green and the door is not already
	/// sliding, it asks the camera to slide the door.
	/// </summary>
	private void TotteChi1()
	{
		Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f);
		if (!doorslideflug && sigglyg)
		{
			doorslideflug = true;
			MainCamera.SendMessage("doorslider");
		}
		Invoke("TotteChi2", 0.2f);
	}
	private void TotteChi2()
	{
		totte_active = false;
	}

	/// <summary>
	/// Does anything only while the second item is selected (state 2). In that case it removes two
	/// objects, enables toub02's collider and spawns the fire prefab.
	/// </summary>
	private void toub04()
	{
		if(Item02 == 2)
        {
			SoundManegers.SendMessage("SE_003");
			Destroy(GameObject.Find("toub04"));
			Destroy(GameObject.Find("toub05"));
			GameObject.Find("toub02").GetComponent<BoxCollider>().enabled = true;
			// The prefab is loaded by name from a Resources folder and placed at a fixed world
			// position with no rotation.
			GameObject MobileFabs02 = (GameObject)Resources.Load("FireMobile13");
			Instantiate(MobileFabs02, new Vector3(-3.2f, 0.87f, -3.025f), Quaternion.identity);

			// Staggers the four sprite fades 0.4 s apart, starting 1 s after the fire appears.
			Invoke("aburi01", 1f);
			Invoke("aburi02", 1.4f);
			Invoke("aburi03", 1.8f);
			Invoke("aburi04", 2.2f);
		}
	}
	/// <summary>
	/// Fades one sprite's alpha to 0.8 over 3 s and leaves its RGB unchanged.
	/// </summary>
	private void aburi01()
    {
		SpriteRenderer spRenderer = GameObject.Find("znum01").GetComponent<SpriteRenderer>();
		DOTween.ToAlpha(() => spRenderer.color, color => spRenderer.color = color, 0.8f, 3f);
	}
	private void aburi02()
	{
		SpriteRenderer spRenderer = GameObject.Find("znum02").GetComponent<SpriteRenderer>();
		DOTween.ToAlpha(() => spRenderer.color, color => spRenderer.color = color, 0.8f, 3f);
	}
	private void aburi03()
	{
		SpriteRenderer spRenderer = GameObject.Find("znum03").GetComponent<SpriteRenderer>();
		DOTween.ToAlpha(() => spRenderer.color, color => spRenderer.color = color, 0.8f, 3f);
	}
	private void aburi04()
	{
		SpriteRenderer spRenderer = GameObject.Find("znum04").GetComponent<SpriteRenderer>();
		DOTween.ToAlpha(() => spRenderer.color, color => spRenderer.color = color, 0.8f, 3f);
	}

	/// <summary>
	/// Moves the camera to a close-up over 0.5 s. toub05 uses the same view.
	/// </summary>
	private void toub02()
    {
		SoundManegers.SendMessage("SE_001");
		//％矢印出現位置カメラ移動
		MainCamera.transform.DOLocalMove(new Vector3(0.0f, 4.0f, -10.0f), 0.5f);
		//％矢印出現角度カメラ移動
		MainCamera.transform.DORotate(new Vector3(21.5f, -24.7f, 0.0f), 0.5f);
		// The back arrow appears at 0.3 s, before the 0.5 s camera move ends.
		Invoke("YajiActive", 0.3f);
	}
	private void toub05()
	{
		SoundManegers.SendMessage("SE_001");
		//％矢印出現位置カメラ移動
		MainCamera.transform.DOLocalMove(new Vector3(0.0f, 4.0f, -10.0f), 0.5f);
		//％矢印出現角度カメラ移動
		MainCamera.transform.DORotate(new Vector3(21.5f, -24.7f, 0.0f), 0.5f);
		Invoke("YajiActive", 0.3f);
	}

	/// <summary>
	/// Moves the camera to a different close-up from the one used by toub02 and toub05.
	/// </summary>
	private void toub03()
	{
		SoundManegers.SendMessage("SE_001");
		//％矢印出現位置カメラ移動
		MainCamera.transform.DOLocalMove(new Vector3(0.4f, 1.3f, -10.0f), 0.5f);
		//％矢印出現角度カメラ移動
		MainCamera.transform.DORotate(new Vector3(0.0f, 20.0f, 0.0f), 0.5f);
		Invoke("YajiActive", 0.3f);
	}

	private void YajiActive()
	{
		BackYajirishi.gameObject.SetActive(true);
	}

	/// <summary>
	/// Returns the camera to the stage's default position and angle and hides the back arrow at
	/// once.
	/// </summary>
	public void CameraBackes()
	{
		SoundManegers.SendMessage("SE_001");
		//下記はカメラ初期位置戻し---------------------
		//矢印から戻すカメラ移動
		MainCamera.transform.DOLocalMove(new Vector3(0.0f, 2.0f, -27.0f), 0.5f);
		//矢印から戻すカメラ角度移動
		MainCamera.transform.DORotate(new Vector3(3.0f, 0.0f, 0.0f), 0.5f);
		BackYajirishi.gameObject.SetActive(false);
	}

    /// <summary>
    /// Sends the stage-clear message only after clearfluger has run at some earlier point.
    /// </summary>
    private void cleargra()
	{
		if (clearflug)
		{
			MainCamera.SendMessage("stageclear");
		}
	}

	private void clearfluger()
	{
		clearflug = true;
	}

	/// <summary>
	/// Selects the first item if it is held. If it is already selected, the Sentakukaijyo call
	/// deselects it, so a second tap toggles it off. An empty slot does nothing.
	/// </summary>
	public void ItemSelect01m()
	{
		if (Item01 == 1)
		{
			Sentakukaijyo();
			Item01 = 2;
			// The selection frame moves to each slot's x: -420, -210, 0, 210 and 420 for slots one
			// to five.
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420, -33, 0);
		}
		else if (Item01 == 2)
		{
			Sentakukaijyo();
		}
	}

	public void ItemSelect02m()
	{
		if (Item02 == 1)
		{
			Sentakukaijyo();
			Item02 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210, -33, 0);
		}
		else if (Item02 == 2)
		{
			Sentakukaijyo();
		}
	}

	public void ItemSelect03m()
	{
		if (Item03 == 1)
		{
			Sentakukaijyo();
			Item03 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -33, 0);
		}
		else if (Item03 == 2)
		{
			Sentakukaijyo();
		}
	}

	public void ItemSelect04m()
	{
		if (Item04 == 1)
		{
			Sentakukaijyo();
			Item04 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210, -33, 0);
		}
		else if (Item04 == 2)
		{
			Sentakukaijyo();
		}
	}

	public void ItemSelect05m()
	{
		if (Item05 == 1)
		{
			Sentakukaijyo();
			Item05 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420, -33, 0);
		}
		else if (Item05 == 2)
		{
			Sentakukaijyo();
		}
	}

	/// <summary>
	/// Deselects every item: it plays a click, hides the frame by moving it to y -1000 and turns
	/// any state 2 back to 1. Slots at 0 stay at 0.
	/// </summary>
	private void Sentakukaijyo()
	{
		SoundManegers.SendMessage("SE_001");
		itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
		if (Item01 == 2)
		{
			Item01 = 1;
		}
		if (Item02 == 2)
		{
			Item02 = 1;
		}
		if (Item03 == 2)
		{
			Item03 = 1;
		}
		if (Item04 == 2)
		{
			Item04 = 1;
		}
		if (Item05 == 2)
		{
			Item05 = 1;
		}
	}
}
