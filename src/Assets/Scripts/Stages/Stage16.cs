/*
 * Drives a stage where two buttons slide a ball left or right along a rail and a handle opens the
 * door. Holding toub01 or toub02 sets a direction that Update applies every frame, and PointerUp
 * stops it. Update turns the signal green only while the ball sits inside a narrow x window.
 * Pulling the handle in that state destroys both buttons and asks the camera to slide the door.
 * The item bar uses the same 0/1/2 slot states as the other stages.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Stage16 : MonoBehaviour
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

	/// <summary>
	/// The first, second and fifth slots start out held, and the third and fourth start empty.
	/// </summary>
	private int Item01 = 1;
	private int Item02 = 1;
	private int Item03 = 0;
	private int Item04 = 0;
	private int Item05 = 1;

	private bool clearflug;
	private bool doorslideflug;

	private GameObject btn01;
	private GameObject btn02;

	private bool totte_active;
	private GameObject Totte01;

	private GameObject tama;
	/// <summary>
	/// Ball direction: 0 stopped, 1 right, 2 left.
	/// </summary>
	private int tamamove;

	/// <summary>
	/// True while the ball is inside the target window. It lets the green sound play once on entry
	/// instead of every frame.
	/// </summary>
	private bool sigchange;
	private GameObject signl;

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

		btn01 = GameObject.Find("btnb01n");
		btn02 = GameObject.Find("btnb02n");

		Totte01 = GameObject.Find("totte01");

		tama = GameObject.Find("Tamatama");

		signl = GameObject.Find("signal01");
	}

	// Update is called once per frame
	void Update()
	{
		// Moves the ball 0.05 units per frame, so its speed follows the frame rate. Movement stops
		// once x passes ±4.4, and since the check happens before the step, x can end up to 0.05
		// past that bound.
		if(tamamove == 1)
        {
			if (tama.transform.localPosition.x < 4.4f)
			{
				// The y and z values are pinned to 7.5 and -2.2 on every step.
				tama.transform.localPosition = new Vector3(tama.transform.localPosition.x + 0.05f, 7.5f, -2.2f);
			}
        }
		else if(tamamove == 2)
        {
			if (tama.transform.localPosition.x > -4.4f)
			{
				tama.transform.localPosition = new Vector3(tama.transform.localPosition.x - 0.05f, 7.5f, -2.2f);
			}
		}

		// The window is 0.2 wide. At 0.05 per frame the ball is inside it for about four frames,
		// for example 1.55, 1.60, 1.65 and 1.70.
		if (tama.transform.localPosition.x > 1.5446f && tama.transform.localPosition.x < 1.7446f)
		{
			if (!sigchange)
			{
				sigchange = true;
				SoundManegers.SendMessage("SE_011");
				signl.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);
			}
		}
		else if (sigchange)
		{
			// Leaving the window turns the signal dark red again without a sound.
			sigchange = false;
			signl.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0f, 0f, 1f);
		}
	}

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
	/// Checks sigchange at the moment the handle comes back up, 0.5 s after the pull, so the ball
	/// must still be in the window then. The two buttons are destroyed so the ball can no longer be
	/// moved.
	/// </summary>
	private void TotteChi1()
	{
		Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f);
		if (!doorslideflug && sigchange)
		{
			doorslideflug = true;
			Destroy(GameObject.Find("toub01"));
			Destroy(GameObject.Find("toub02"));
			MainCamera.SendMessage("doorslider");
		}
		Invoke("TotteChi2", 0.2f);
	}
	private void TotteChi2()
	{
		totte_active = false;
	}

	/// <summary>
	/// Starts moving the ball right and lowers the button by 0.2 from its current y. PointerUp
	/// brings it back up.
	/// </summary>
	private void toub01()
	{
		tamamove = 1;
		SoundManegers.SendMessage("SE_001");
		btn01.transform.DOLocalMove(new Vector3(btn01.transform.localPosition.x, btn01.transform.localPosition.y - 0.2f, btn01.transform.localPosition.z), 0.15f);
		
	}

	private void toub02()
	{
		tamamove = 2;
		SoundManegers.SendMessage("SE_001");
		btn02.transform.DOLocalMove(new Vector3(btn02.transform.localPosition.x, btn02.transform.localPosition.y - 0.2f, btn02.transform.localPosition.z), 0.15f);
	}

	/// <summary>
	/// Stops the ball and returns both buttons to local y 0, whichever one was held.
	/// </summary>
	private void PointerUp()
	{
		tamamove = 0;
		SoundManegers.SendMessage("SE_004");
		btn01.transform.DOLocalMove(new Vector3(btn01.transform.localPosition.x, 0, btn01.transform.localPosition.z), 0.15f);
		btn02.transform.DOLocalMove(new Vector3(btn02.transform.localPosition.x, 0, btn02.transform.localPosition.z), 0.15f);
	}

	/// <summary>
	/// Sends stage clear only if clearfluger has run earlier.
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
	/// Toggles selection of the first item when it is held. The other four methods do the same for
	/// their own slot and frame x.
	/// </summary>
	public void ItemSelect01m()
	{
		if (Item01 == 1)
		{
			Sentakukaijyo();
			Item01 = 2;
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
	/// Plays a click, hides the selection frame and turns every selected slot back to held.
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
