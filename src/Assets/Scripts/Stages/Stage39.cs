/*
 * Runs a puzzle stage in which an inventory item is fitted onto one of two rotating dials, button
 * presses turn the dials, and a handle pull opens the door once both angles match a target. The
 * item slots share one highlight frame. Each ItemSelect method first clears any selection through
 * Sentakukaijyo, then marks its own slot as selected. Button, handle and remote presses each set a
 * busy flag, animate with DOTween, and clear the flag through a chain of delayed Invoke calls, so
 * repeat clicks are ignored until the animation finishes. The dial angles gk1 and gk2 feed
 * hanbetsu, which sets sigflug, and the handle reads sigflug to decide whether to open the door.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Stage39 : MonoBehaviour
{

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
	/// Item slot states: 1 means held but not selected, 2 means selected and highlighted, and 3
	/// (set only for Item04) means used up. Any other value makes the slot ignore clicks.
	/// </summary>
	private int Item01 = 1;
	private int Item02 = 1;
	private int Item03 = 1;
	private int Item04 = 1;
	private int Item05 = 1;

	bool clearflug;
	bool doorslideflug;


	GameObject Rimokon;
	GameObject rb1;
	GameObject rb2;
	GameObject rb3;
	GameObject rb4;
	GameObject rb5;
	bool rbfg1;
	bool rbfg2;
	bool rbfg3;
	bool rbfg4;
	bool rbfg5;


	GameObject BackYajirishi;
	bool totte_active;
	GameObject Totte01;

	GameObject btnb01n;
	GameObject btnb02n;
	bool btn01fl;
	bool btn02fl;
	GameObject kaiten01;
	GameObject kaiten02;
	/// <summary>
	/// Dial angles in degrees, advanced in steps of 45 and kept in the range 0..315.
	/// </summary>
	int gk1;
	int gk2;
	GameObject signl;
	bool sigflug;



	// Start is called before the first frame update
	void Start()
	{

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

		Rimokon = GameObject.Find("rimokonbig");
		rb1 = GameObject.Find("rimobtn1");
		rb2 = GameObject.Find("rimobtn2");
		rb3 = GameObject.Find("rimobtn3");
		rb4 = GameObject.Find("rimobtn4");
		rb5 = GameObject.Find("rimobtn5");


		btnb01n = GameObject.Find("btnb01n");
		btnb02n = GameObject.Find("btnb02n");
		Totte01 = GameObject.Find("totte01");
		kaiten01 = GameObject.Find("totte01hame");
		kaiten02 = GameObject.Find("totte02hame");

		signl = GameObject.Find("signal01");


	}

	// Update is called once per frame
	void Update()
	{

	}


	/// <summary>
	/// Uses the selected slot-4 item on the first dial. Otherwise it runs a press animation. With
	/// the item selected, the click only marks it used (state 3), dims its slot, hides the frame
	/// and lifts kaiten01 to y 3.33; it does not turn the dial. Without the item, btn01fl blocks
	/// overlapping presses.
	/// </summary>
	void btnb01()
	{
		if (Item04 == 2)
		{
			Item04 = 3;
			SoundManegers.SendMessage("SE_004");
			itemwaku04.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
			kaiten01.transform.localPosition = new Vector3(kaiten01.transform.localPosition.x, 3.33f, kaiten01.transform.localPosition.z);

		}
		else
		{
			if (btn01fl == false)
			{
				btn01fl = true;
				SoundManegers.SendMessage("SE_001");
				btnb01n.transform.DOLocalMove(new Vector3(0f, -0.06f, 0f), 0.08f);
				// The press takes 0.12s down and 0.09s back up, so the button is locked for about
				// 0.21s per click.
				Invoke("btnb01chi", 0.12f);
			}
		}
	}
	void btnb01chi()
	{

		// The dial turns only after the item has been used (state 3). Before that, the button
		// still moves and sounds but gk1 stays unchanged.
		if (Item04 == 3)
		{
			gk1 = gk1 + 45;
			// Wraps the angle so it stays within one turn. For example, 315 + 45 = 360 becomes 0,
			// so eight presses bring the dial back to its start.
			if (gk1 == 360)
			{
				gk1 = 0;
			}
			kaiten01.transform.DORotate(new Vector3(0f, 0f, gk1), 0.12f);
			hanbetsu();
		}

		btnb01n.transform.DOLocalMove(new Vector3(0f, 0.12f, 0f), 0.08f);
		Invoke("btnb01chi2", 0.09f);
	}
	void btnb01chi2()
	{
		btn01fl = false;
	}
	/// <summary>
	/// Works like btnb01 but needs no item, so the second dial can always turn. Its 180-degree Y
	/// rotation presents kaiten02 mirrored compared with kaiten01.
	/// </summary>
	void btnb02()
	{
		if (btn02fl == false)
		{
			btn02fl = true;
			SoundManegers.SendMessage("SE_001");
			btnb02n.transform.DOLocalMove(new Vector3(0f, -0.06f, 0f), 0.08f);
			Invoke("btnb02chi", 0.12f);
		}
	}
	void btnb02chi()
	{
		gk2 = gk2 + 45;
		if (gk2 == 360)
		{
			gk2 = 0;
		}
		kaiten02.transform.DORotate(new Vector3(0f, 180f, gk2), 0.12f);
		hanbetsu();
		btnb02n.transform.DOLocalMove(new Vector3(0f, 0.12f, 0f), 0.08f);
		Invoke("btnb02chi2", 0.09f);
	}
	void btnb02chi2()
	{
		btn02fl = false;
	}
	/// <summary>
	/// Rechecks the target after every turn of either dial. Starting from 0, three presses of the
	/// first button (45, 90, 135) and two of the second (45, 90) light the signal green and set
	/// sigflug. Any other pair turns it dark red and clears sigflug.
	/// </summary>
	void hanbetsu()
	{
		if (gk1 == 135 && gk2 == 90)
		{
			SoundManegers.SendMessage("SE_011");
			signl.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);
			sigflug = true;
		}
		else
		{
			signl.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0f, 0f, 1f);
			sigflug = false;
		}
	}
	/// <summary>
	/// Pulls the handle down 0.9 units. totte_active blocks re-clicks until TotteChi2 runs about
	/// 0.7s later.
	/// </summary>
	void totte01()
	{
		if (totte_active == false)
		{
			totte_active = true;
			SoundManegers.SendMessage("SE_004");
			Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y - 0.9f, Totte01.transform.localPosition.z), 0.15f);
			Invoke("TotteChi1", 0.5f);
		}

	}
	void TotteChi1()
	{
		// Raises the handle by 0.9 from its current position. By now the 0.15s drop tween has
		// finished, so this brings it back to where it started.
		Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y +0.9f, Totte01.transform.localPosition.z), 0.15f);
		// doorslideflug makes the door open only once. Disabling the two button colliders freezes
		// the dials in their solved position.
		if (doorslideflug == false)
		{
			if (sigflug == true)
			{
				doorslideflug = true;
				GameObject.Find("btnb01").GetComponent<SphereCollider>().enabled = false;
				GameObject.Find("btnb02").GetComponent<SphereCollider>().enabled = false;
				MainCamera.SendMessage("doorslider");
			}
		}
		Invoke("TotteChi2", 0.2f);
	}
	void TotteChi2()
	{
		totte_active = false;
	}
	/// <summary>
	/// Each of the three views moves and rotates the camera over 0.5s, then shows the back arrow
	/// after 0.3s. CameraBackes hides the arrow again.
	/// </summary>
	void toub01()
	{
		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(-0.93f, 2.5f, -8.4f), 0.5f);
		MainCamera.transform.DORotate(new Vector3(0, -20, 0), 0.5f);
		Invoke("YajiActive", 0.3f);
	}

	void toub02()
	{
		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(0.93f, 2.5f, -8.4f), 0.5f);
		MainCamera.transform.DORotate(new Vector3(0, 20, 0), 0.5f);
		Invoke("YajiActive", 0.3f);
	}
	void toub03()
	{

		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(-0.1f, 2.2f, -16.3f), 0.5f);
		MainCamera.transform.DORotate(new Vector3(30, -35, 0), 0.5f);
		Invoke("YajiActive", 0.3f);

	}
	void YajiActive()
	{
		BackYajirishi.gameObject.SetActive(true);
	}



	/// <summary>
	/// Returns the camera to the overview pose at (0, 2, -27) and hides the back arrow.
	/// </summary>
	public void CameraBackes()
	{
		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(0f, 2f, -27f), 0.5f);
		MainCamera.transform.DORotate(new Vector3(3, 0, 0), 0.5f);
		BackYajirishi.gameObject.SetActive(false);
	}

	/// <summary>
	/// The remote buttons only flash orange for 0.25s and then return to grey. Each has its own
	/// lock flag, and none of them changes the dial or door state.
	/// </summary>
	void rimobtn1()
	{
		if (rbfg1 == false)
		{
			rbfg1 = true;
			SoundManegers.SendMessage("SE_001");
			rb1.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
			Invoke("rimobtnchi1", 0.25f);
		}
	}
	void rimobtn2()
	{
		if (rbfg2 == false)
		{
			rbfg2 = true;
			SoundManegers.SendMessage("SE_001");
			rb2.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
			Invoke("rimobtnchi2", 0.25f);
		}
	}
	void rimobtn3()
	{
		if (rbfg3 == false)
		{
			rbfg3 = true;
			SoundManegers.SendMessage("SE_001");
			rb3.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
			Invoke("rimobtnchi3", 0.25f);
		}
	}
	void rimobtn4()
	{
		if (rbfg4 == false)
		{
			rbfg4 = true;
			SoundManegers.SendMessage("SE_001");
			rb4.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
			Invoke("rimobtnchi4", 0.25f);
		}
	}
	void rimobtn5()
	{
		if (rbfg5 == false)
		{
			rbfg5 = true;
			SoundManegers.SendMessage("SE_001");
			rb5.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
			Invoke("rimobtnchi5", 0.25f);
		}
	}

	void rimobtnchi1()
	{
		rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f, 0.4f, 1f);
		rbfg1 = false;
	}
	void rimobtnchi2()
	{
		rb2.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
		rbfg2 = false;
	}
	void rimobtnchi3()
	{
		rb3.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
		rbfg3 = false;
	}
	void rimobtnchi4()
	{
		rb4.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
		rbfg4 = false;
	}
	void rimobtnchi5()
	{
		rb5.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
		rbfg5 = false;
	}




	/// <summary>
	/// Reports the stage clear only after clearfluger has set clearflug. Until then, calls are
	/// ignored.
	/// </summary>
	void cleargra()
	{
		if (clearflug == true)
		{

			MainCamera.SendMessage("stageclear");
		}
	}

	void clearfluger()
	{
		clearflug = true;
	}
	/// <summary>
	/// Clicking a held item selects it and moves the frame over its slot. Clicking it again
	/// deselects it. Slot x positions run from -420 to 420 in steps of 210.
	/// </summary>
	public void ItemSelect01m()
	{
		if (Item01 == 1)
		{
			Sentakukaijyo();
			Item01 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420, -33, 0);
		}
		else
		{
			if (Item01 == 2)
			{
				Sentakukaijyo();
			}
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
		else
		{
			if (Item02 == 2)
			{
				Sentakukaijyo();
			}
		}
	}
	public void ItemSelect03m()
	{
		if (Item03 == 1)
		{
			Sentakukaijyo();
			Item03 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -33, 0);
			// Selecting slot 3 raises the remote into view. Sentakukaijyo lowers it back to y -3
			// on any later deselect or selection change.
			Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f, Rimokon.transform.localPosition.z), 0.35f);
		}
		else
		{
			if (Item03 == 2)
			{
				Sentakukaijyo();
			}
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
		else
		{
			if (Item04 == 2)
			{
				Sentakukaijyo();
			}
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
		else
		{
			if (Item05 == 2)
			{
				Sentakukaijyo();
			}
		}
	}
	/// <summary>
	/// Clears every slot in state 2 back to 1, parks the frame off-screen at y -1000 and lowers the
	/// remote. Used items (state 3) are left untouched.
	/// </summary>
	void Sentakukaijyo()
	{
		SoundManegers.SendMessage("SE_001");

		itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
		Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3f, Rimokon.transform.localPosition.z), 0.35f);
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
