/*
 * Runs a stage with four rotating dials, a pull handle and the same five-slot item bar as Stage20.
 * Each dial click turns its object 90 degrees about y and records the angle in kai1 to kai4. The
 * handle pull checks those angles and, when they read 90, 270, 0 and 180, disables the dials'
 * colliders and asks MainCamera to slide the door. Flags set on each action and cleared by Invoke
 * delays block repeated clicks while tweens run.
 */
using UnityEngine;
using DG.Tweening;

public class Stage21 : MonoBehaviour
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
	private int Item01 = 1;
	private int Item02 = 1;
	private int Item03 = 1;
	/// <summary>
	/// Item04 starts at 0, so ItemSelect04m ignores this slot while it stays 0.
	/// </summary>
	private int Item04;
	private int Item05 = 1;
	private bool clearflug;
	private bool doorslideflug;
	void Start()
	{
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
		kaiten01 = GameObject.Find("mawaru01");
		kaiten02 = GameObject.Find("mawaru02");
		kaiten03 = GameObject.Find("mawaru03");
		kaiten04 = GameObject.Find("mawaru04");
		Totte01=GameObject.Find("totte01");
	}
	void Update()
	{

	}

	private GameObject kaiten01, kaiten02, kaiten03, kaiten04;
	private bool kaitenflg01, kaitenflg02, kaitenflg03, kaitenflg04;
	/// <summary>
	/// Dial angles in degrees, always 0, 90, 180 or 270. They start at 0 and change only in the
	/// mawaru methods, so they count the steps taken since the stage started rather than reading
	/// the scene rotation.
	/// </summary>
	private int kai1, kai2, kai3, kai4;
	private void mawaru01()
	{

		if (!kaitenflg01)
		{
			kaitenflg01 = true;
			// Steps by 90 degrees and wraps: from 270 the sum is 360, which is stored as 0.
			kai1 = kai1 + 90;
			if (kai1 == 360) { kai1 = 0; }
			SoundManegers.SendMessage("SE_005");
			// Tweens to the absolute angle over 0.3 s; the lock is released at 0.31 s, just after
			// the tween ends, so a second click cannot start while one is running.
			kaiten01.transform.DORotate(new Vector3(0f, kai1, 0f), 0.3f, RotateMode.Fast);
			Invoke(nameof(guruchi01),0.31f);
		}
	}

		/// <summary>
		/// Same as mawaru01, for the second dial.
		/// </summary>
		private void mawaru02()
	{

		if (!kaitenflg02)
		{
			kaitenflg02 = true;
			kai2 = kai2 + 90;
			if (kai2 == 360) { kai2 = 0; }
			SoundManegers.SendMessage("SE_005");
			kaiten02.transform.DORotate(new Vector3(0f, kai2, 0f), 0.3f, RotateMode.Fast);
			Invoke(nameof(guruchi02),0.31f);
		}
	}

		/// <summary>
		/// Same as mawaru01, for the third dial.
		/// </summary>
		private void mawaru03()
	{

		if (!kaitenflg03)
		{
			kaitenflg03 = true;
			kai3 = kai3 + 90;
			if (kai3 == 360) { kai3 = 0; }
			SoundManegers.SendMessage("SE_005");
			kaiten03.transform.DORotate(new Vector3(0f, kai3, 0f), 0.3f, RotateMode.Fast);
			Invoke(nameof(guruchi03),0.31f);
		}
	}

		/// <summary>
		/// Same as mawaru01, for the fourth dial.
		/// </summary>
		private void mawaru04()
	{

		if (!kaitenflg04)
		{
			kaitenflg04 = true;
			kai4 = kai4 + 90;
			if (kai4 == 360) { kai4 = 0; }
			SoundManegers.SendMessage("SE_005");
			kaiten04.transform.DORotate(new Vector3(0f, kai4, 0f), 0.3f, RotateMode.Fast);
			Invoke(nameof(guruchi04),0.31f);
		}
	}

	private void guruchi01()
	{
		kaitenflg01=false;
	}
	private void guruchi02()
	{
		kaitenflg02=false;
	}
	private void guruchi03()
	{
		kaitenflg03=false;
	}
	private void guruchi04()
	{
		kaitenflg04=false;
	}
	//================================================
	private bool totte_active=false;

	private GameObject Totte01;
	/// <summary>
	/// Pulls the handle to y 3 and checks the dials 0.5 s later; totte_active blocks new pulls for
	/// 0.7 s in total.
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
		Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f, false);

		// Opens only at angles 90, 270, 0 and 180 on dials 1 to 4; from the start, that is 1, 3, 0
		// and 2 clicks.
		if (!doorslideflug && kai1 == 90 && kai2 == 270 && kai3 == 0 && kai4 == 180)
		{
			doorslideflug = true;
			// Turning off the dial colliders stops further clicks on the dials, which keeps the
			// solved angles; doorslideflug limits the door request to one.
			GameObject.Find("mawaru01").GetComponent<MeshCollider>().enabled = false;
			GameObject.Find("mawaru02").GetComponent<MeshCollider>().enabled = false;
			GameObject.Find("mawaru03").GetComponent<MeshCollider>().enabled = false;
			GameObject.Find("mawaru04").GetComponent<MeshCollider>().enabled = false;
			MainCamera.SendMessage("doorslider");


		}
		Invoke(nameof(TotteChi2), 0.2f);
	}

	private void TotteChi2()
	{
		totte_active = false;
	}
	//================================================

	private void cleargra()
	{
		// stageclear is sent only once clearfluger has set clearflug.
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
		// Same selection rule as Stage20: choosing a slot clears the others and moves the frame,
		// while tapping the selected slot again deselects it.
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
	/// Hides the frame at y -1000, resets every selected slot to 1 and plays SE_001 on each call.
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
