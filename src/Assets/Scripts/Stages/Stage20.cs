/*
 * Runs a stage with a four-digit combination lock, a pull handle, a character that reacts to the
 * selected item, and a five-slot item bar. Each digit button advances its counter, swaps the digit
 * sprite and rechecks the code, which sets sigglyg and recolors the signal. The handle then reads
 * sigglyg and, on the right code, asks MainCamera to slide the door. Two viewpoint methods move
 * the camera and enable the toub03 collider, whose handler picks an effect from the selected item.
 * Short flags plus Invoke delays block repeated input while a tween or animation runs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Stage20 : MonoBehaviour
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
	/// Item slots hold 1 when available and unselected and 2 when selected; Item04 starts at 0, so
	/// ItemSelect04m takes neither branch while it stays 0.
	/// </summary>
	private int Item01 = 1;
	private int Item02 = 1;
	private int Item03 = 1;
	private int Item04;
	private int Item05 = 1;
	private bool clearflug;
	private bool doorslideflug;
	private GameObject btnb01n, btnb02n, btnb03n, btnb04n;
	private GameObject numgra01, numgra02, numgra03, numgra04;
	private GameObject objname;
	private GameObject Gohachiro;
	/// <summary>
	/// Digit counters begin at 1 and wrap from 9 to 0; Checker01 compares all four against the code
	/// after each press.
	/// </summary>
	private int numb1 = 1, numb2 = 1, numb3 = 1, numb4 = 1;
	/// <summary>
	/// Per-button lock, set on press and cleared by btnpushfchi once the button's return tween has
	/// been started.
	/// </summary>
	private bool btn01fl, btn02fl, btn03fl, btn04fl;
	/// <summary>
	/// GameObject.Find returns only active objects, so BackYajirishi must be looked up before it is
	/// hidden; every later method uses these cached references.
	/// </summary>
	void Start()
	{
		BackYajirishi=GameObject.Find("BackYajirishi");
		// Stays hidden until YajiActive shows it after a viewpoint move.
		BackYajirishi.gameObject.SetActive(false);
		SoundManegers=GameObject.Find("SoundManegers");
		MainCamera = GameObject.Find("MainCamera");
		dooors = GameObject.Find("doorss");
		Canvas = GameObject.Find("Canvas");
		itemwaku01 = GameObject.Find("itemwaku01");
		itemwaku02 = GameObject.Find("itemwaku02");
		itemwaku03 = GameObject.Find("itemwaku03");
		itemwaku04 = GameObject.Find("itemwaku04");
		itemwaku05 = GameObject.Find("itemwaku05");
		itemwakuChoice = GameObject.Find("itemwakusen");
		Gohachiro=GameObject.Find("Goppachi");
		btnb01n = GameObject.Find("btnb01n");
		btnb02n = GameObject.Find("btnb02n");
		btnb03n = GameObject.Find("btnb03n");
		btnb04n = GameObject.Find("btnb04n");
		numgra01 = GameObject.Find("num001");
		numgra02 = GameObject.Find("num002");
		numgra03 = GameObject.Find("num003");
		numgra04 = GameObject.Find("num004");
		signl = GameObject.Find("signal01");
		Totte01=GameObject.Find("totte01");
	}
	void Update()
	{

	}

	private void btnb01()
	{
		// Ignored while this button is still animating or once the door has started sliding, so
		// the code cannot change after the door opens.
		if (!btn01fl && !doorslideflug)
		{
			btn01fl = true;
			// Sinks the button 0.28 units over 0.08 s; btnb01chi raises it again 0.12 s after the
			// press, once the sink has finished.
			btnb01n.transform.DOLocalMove(new Vector3(0f, -0.28f, 0f), 0.08f, false);
			numb1++;
			// Wraps after 9: from numb1 = 9 the increment gives 10, which is reset to 0, so the
			// digit cycles 1, 2, ..., 9, 0, 1.
			if (numb1 == 10)
			{
				numb1 = 0;
			}
			objname = numgra01;
			switch (numb1)
			{
				// Digit 0 uses the message ChangeSp10, while digits 1 to 9 use ChangeSp01 to
				// ChangeSp09.
				case 0: objname.SendMessage("ChangeSp10"); break;
				case 1: objname.SendMessage("ChangeSp01"); break;
				case 2: objname.SendMessage("ChangeSp02"); break;
				case 3: objname.SendMessage("ChangeSp03"); break;
				case 4: objname.SendMessage("ChangeSp04"); break;
				case 5: objname.SendMessage("ChangeSp05"); break;
				case 6: objname.SendMessage("ChangeSp06"); break;
				case 7: objname.SendMessage("ChangeSp07"); break;
				case 8: objname.SendMessage("ChangeSp08"); break;
				case 9: objname.SendMessage("ChangeSp09"); break;
			}
			// Runs after every press, so each press also plays one of Checker01's two sounds, and
			// sigglyg always matches the current digits.
			Checker01();
			Invoke(nameof(btnb01chi), 0.12f);
		}
	}

	/// <summary>
	/// Same flow as btnb01, for the second digit and numgra02.
	/// </summary>
	private void btnb02()
	{
		if (!btn02fl && !doorslideflug)
		{
			btn02fl = true;
			btnb02n.transform.DOLocalMove(new Vector3(0f, -0.28f, 0f), 0.08f, false);
			numb2++;
			if (numb2 == 10)
			{
				numb2 = 0;
			}
			objname = numgra02;
			switch (numb2)
			{
				case 0: objname.SendMessage("ChangeSp10"); break;
				case 1: objname.SendMessage("ChangeSp01"); break;
				case 2: objname.SendMessage("ChangeSp02"); break;
				case 3: objname.SendMessage("ChangeSp03"); break;
				case 4: objname.SendMessage("ChangeSp04"); break;
				case 5: objname.SendMessage("ChangeSp05"); break;
				case 6: objname.SendMessage("ChangeSp06"); break;
				case 7: objname.SendMessage("ChangeSp07"); break;
				case 8: objname.SendMessage("ChangeSp08"); break;
				case 9: objname.SendMessage("ChangeSp09"); break;
			}
			Checker01();
			Invoke(nameof(btnb02chi), 0.12f);
		}
	}

	/// <summary>
	/// Same flow as btnb01, for the third digit and numgra03.
	/// </summary>
	private void btnb03()
	{
		if (!btn03fl && !doorslideflug)
		{
			btn03fl = true;
			btnb03n.transform.DOLocalMove(new Vector3(0f, -0.28f, 0f), 0.08f, false);
			numb3++;
			if (numb3 == 10)
			{
				numb3 = 0;
			}
			objname = numgra03;
			switch (numb3)
			{
				case 0: objname.SendMessage("ChangeSp10"); break;
				case 1: objname.SendMessage("ChangeSp01"); break;
				case 2: objname.SendMessage("ChangeSp02"); break;
				case 3: objname.SendMessage("ChangeSp03"); break;
				case 4: objname.SendMessage("ChangeSp04"); break;
				case 5: objname.SendMessage("ChangeSp05"); break;
				case 6: objname.SendMessage("ChangeSp06"); break;
				case 7: objname.SendMessage("ChangeSp07"); break;
				case 8: objname.SendMessage("ChangeSp08"); break;
				case 9: objname.SendMessage("ChangeSp09"); break;
			}
			Checker01();
			Invoke(nameof(btnb03chi), 0.12f);
		}
	}

	/// <summary>
	/// Same flow as btnb01, for the fourth digit and numgra04.
	/// </summary>
	private void btnb04()
	{
		if (!btn04fl && !doorslideflug)
		{
			btn04fl = true;
			btnb04n.transform.DOLocalMove(new Vector3(0f, -0.28f, 0f), 0.08f, false);
			numb4++;
			if (numb4 == 10)
			{
				numb4 = 0;
			}
			objname = numgra04;
			switch (numb4)
			{
				case 0: objname.SendMessage("ChangeSp10"); break;
				case 1: objname.SendMessage("ChangeSp01"); break;
				case 2: objname.SendMessage("ChangeSp02"); break;
				case 3: objname.SendMessage("ChangeSp03"); break;
				case 4: objname.SendMessage("ChangeSp04"); break;
				case 5: objname.SendMessage("ChangeSp05"); break;
				case 6: objname.SendMessage("ChangeSp06"); break;
				case 7: objname.SendMessage("ChangeSp07"); break;
				case 8: objname.SendMessage("ChangeSp08"); break;
				case 9: objname.SendMessage("ChangeSp09"); break;
			}
			Checker01();
			Invoke(nameof(btnb04chi), 0.12f);
		}
	}

	private void btnb01chi()
	{
		btnb01n.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.08f, false);
		btnpushfchi();
	}

	private void btnb02chi()
	{
		btnb02n.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.08f, false);
		btnpushfchi();
	}

	private void btnb03chi()
	{
		btnb03n.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.08f, false);
		btnpushfchi();
	}

	private void btnb04chi()
	{
		btnb04n.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.08f, false);
		btnpushfchi();
	}

	/// <summary>
	/// Clears all four button locks, not only the one that finished, so another button pressed
	/// within the 0.12 s window is unlocked early by this call.
	/// </summary>
	private void btnpushfchi()
	{
		btn01fl = false;
		btn02fl = false;
		btn03fl = false;
		btn04fl = false;
	}

	private void Checker01()
	{
		// The only accepted code is 3-2-0-5; starting from 1-1-1-1, that takes 2, 1, 9 and 4
		// presses on buttons 1 to 4.
		if (numb1 == 3 && numb2 == 2 && numb3 == 0 && numb4 == 5)
		{
			// sigglyg is what TotteChi1 reads to decide whether the door opens; the green color
			// and SE_011 mark a match.
			sigglyg = true;
			SoundManegers.SendMessage("SE_011");
			signl.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);
		}
		else
		{
			// Any other combination clears sigglyg again, so moving a digit away from a matched
			// code means the handle will no longer open the door.
			sigglyg = false;
			SoundManegers.SendMessage("SE_001");
			signl.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0f, 0f, 1f);

		}
	}
	//================================================
	private GameObject signl;
	/// <summary>
	/// Set only by Checker01 and read only by TotteChi1.
	/// </summary>
	private bool sigglyg;
	//================================================
	private bool totte_active=false;
	private GameObject Totte01;
	/// <summary>
	/// Pulls the handle down to y 3 over 0.15 s and schedules TotteChi1 after 0.5 s; totte_active
	/// blocks new pulls until TotteChi2 clears it, 0.7 s after the pull.
	/// </summary>
	private void totte01()
	{
		if (!totte_active)
		{
			totte_active = true;
			SoundManegers.SendMessage("SE_004");
			Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3f, Totte01.transform.localPosition.z), 0.15f, false);
			Invoke(nameof(TotteChi1), 0.5f);
		}
	}

	private void TotteChi1()
	{
		// Returns the handle to y 3.8, keeping its current x and z.
		Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f, false);

		// The door request is sent at most once, because doorslideflug stays true; the same flag
		// also stops the digit buttons.
		if (!doorslideflug && sigglyg)
		{
			doorslideflug = true;
			MainCamera.SendMessage("doorslider");

		}
		Invoke(nameof(TotteChi2), 0.2f);
	}

	private void TotteChi2()
	{
		totte_active = false;
	}

	/// <summary>
	/// Keeps toub03 from retriggering until oyajitapper resets the character.
	/// </summary>
	private bool oyajihit;

	//================================================

	private void toub03()
	{
		if (!oyajihit)
		{
			oyajihit = true;
			// The selected item decides the reaction: Item01 or Item05 is checked before Item02,
			// and with none of these selected the character plays its action animation instead.
			if (Item01 == 2 || Item05 == 2)
			{
				// Effect prefabs are loaded by name from a Resources folder and spawned at fixed
				// world positions near the character.
				GameObject toubg = (GameObject)Resources.Load("CFX2_Blood3");
				Instantiate(toubg, new Vector3(-1.45f, 2.75f, -15f),Quaternion.identity);
				SoundManegers.SendMessage("SE_010");
				Gohachiro.GetComponent<Animator>().SetBool("hit",true);
				// The hit bool is cleared 0.2 s later, so the Animator sees it only briefly; the
				// pose reset follows 0.6 s after the click.
				Invoke(nameof(GohachiromoveChi),0.2f);
				Invoke(nameof(oyajitapper),0.6f);
			}
			else if (Item02 == 2)
			{
				GameObject toubg = (GameObject)Resources.Load("FireMobile14");
				Instantiate(toubg, new Vector3(-1.75f, 3.05f, -14.66f),Quaternion.identity);
				SoundManegers.SendMessage("SE_010");
				Gohachiro.GetComponent<Animator>().SetBool("hit",true);
				Invoke(nameof(GohachiromoveChi),0.2f);
				Invoke(nameof(oyajitapper),0.6f);
			}
			else
			{
				SoundManegers.SendMessage("SE_009");
				Gohachiro.GetComponent<Animator>().SetBool("action",true);
				Invoke(nameof(GohachiromoveChi),0.2f);
				// In this branch the 5 s delay keeps oyajihit set, so further clicks are ignored
				// for 5 s.
				Invoke(nameof(oyajitapper),5f);
			}
		}
	}
	/// <summary>
	/// Clears both Animator bools, whichever branch set them.
	/// </summary>
	private void GohachiromoveChi()
	{
		Gohachiro.GetComponent<Animator>().SetBool("hit",false);
		Gohachiro.GetComponent<Animator>().SetBool("action",false);
	}
	/// <summary>
	/// Puts the character back at a fixed local position and rotation, undoing any movement from
	/// the animation, and lets toub03 react again.
	/// </summary>
	private void oyajitapper()
	{
		Gohachiro.transform.localPosition=new Vector3(-2.885f,-0.010988f,-15.15f);
		Gohachiro.transform.localRotation=Quaternion.Euler(-3.46f,138.731f,5.491f);
		oyajihit = false;
	}
	//================================================

	private void toub01()
	{
		// Moves and turns the camera to a closer viewpoint over 0.5 s; YajiActive runs at 0.3 s,
		// before the tween ends.
		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(0.4f, 1.3f, -10f), 0.5f, false);
		MainCamera.transform.DORotate(new Vector3(0f, 20f, 0f), 0.5f);
		Invoke(nameof(YajiActive),0.3f);
	}

	private void toub02()
	{
		// A second viewpoint, using the same timing as toub01.
		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(1.48f, 2f, -19.42f), 0.5f, false);
		MainCamera.transform.DORotate(new Vector3(7f, -30f, 0f), 0.5f);
		Invoke(nameof(YajiActive),0.3f);
	}

	private void YajiActive()
	{
		// toub03 is fetched by name on each call, which finds it only while it is active; its
		// collider is switched on only from these viewpoints.
		GameObject.Find("toub03").GetComponent<BoxCollider>().enabled=true;
		BackYajirishi.gameObject.SetActive(true);
	}

	
	/// <summary>
	/// Reverses YajiActive: it disables toub03's collider, returns the camera to the default view
	/// at (0, 2, -27) with a 3 degree tilt, and hides the back arrow.
	/// </summary>
	public void CameraBackes()
	{
		GameObject.Find("toub03").GetComponent<BoxCollider>().enabled=false;
		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(0f,2f, -27f), 0.5f, false);
		MainCamera.transform.DORotate(new Vector3(3f, 0f, 0f), 0.5f);
		BackYajirishi.gameObject.SetActive(false);
	}
	//================================================


	//================================================

	private void cleargra()
	{
		// The stage clear is requested only after clearfluger has set clearflug; calling cleargra
		// earlier does nothing.
		if (clearflug)
		{
			MainCamera.SendMessage("stageclear");
		}
	}

	private void clearfluger()
	{
		clearflug = true;
	}

	//================================================

	public void ItemSelect01m()
	{
		// Tapping an unselected slot clears any other selection, then marks this slot and moves
		// the frame to x -420. Tapping the selected slot again only clears it. Slot frames sit 210
		// units apart, from -420 for slot 1 to 420 for slot 5.
		if (Item01 == 1)
		{
			Sentakukaijyo();
			Item01 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420f, -33f, 0f);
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
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210f, -33f, 0f);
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
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -33f, 0f);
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
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210f, -33f, 0f);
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
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420f, -33f, 0f);
		}
		else if (Item05 == 2)
		{
			Sentakukaijyo();
		}
	}

	/// <summary>
	/// Deselects everything: it hides the frame by moving it to y -1000 and turns every 2 back into
	/// 1, leaving slots at 0 untouched. It plays SE_001 once per call, including during a new
	/// selection.
	/// </summary>
	private void Sentakukaijyo()
	{
		SoundManegers.SendMessage("SE_001");
		itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);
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
