/*
 * Runs a stage with four lever handles, a door handle and a blocking stone. Each lever flips a bar
 * flag and rotates to match it. The door opens on a handle pull only when the flags read true,
 * false, true, true. The same pattern also decides which sound a lever plays, giving an audible
 * hint. Selecting the slot-1 item and then calling toub01 frees the stone into physics. Item
 * selection works as in the other stages: one highlight frame, with Sentakukaijyo clearing it
 * before each new selection.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Stage4 : MonoBehaviour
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
	private int Item01 = 1;
	private int Item02 = 1;
	/// <summary>
	/// Slots 3 to 5 start at 0, which neither branch of the selectors accepts, so clicks on them do
	/// nothing while they stay 0.
	/// </summary>
	private int Item03;
	private int Item04;
	private int Item05;

	bool clearflug;
	bool doorslideflug;

	/// <summary>
	/// Lever positions: true is rotated to -35 degrees and false to +35.
	/// </summary>
	bool bar1;
	bool bar2;
	bool bar3;
	bool bar4;
	/// <summary>
	/// Per-lever busy flags, cleared 0.42s after a flip, which is just after the 0.4s rotation
	/// ends.
	/// </summary>
	bool bar1s;
	bool bar2s;
	bool bar3s;
	bool bar4s;
	bool toub01s;

	bool totte_active;
	GameObject Totte01;

	GameObject iwajama;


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

		Totte01 = GameObject.Find("totte01");
		iwajama = GameObject.Find("jyamastone");

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Flips lever 1, unless it is mid-rotation or the door has already opened. The new state is
	/// set before barsounds runs, so the sound reflects the position the lever is moving to.
	/// </summary>
	void handlec1()
	{
		if (bar1s == false)
		{
			if (doorslideflug == false)
			{
				bar1s = true;
				if (bar1 == false)
				{
					bar1 = true;
					GameObject.Find("handlec1").transform.DOLocalRotate(new Vector3(0f, 0f, -35f), 0.4f);
				}
				else
				{
					bar1 = false;
					GameObject.Find("handlec1").transform.DOLocalRotate(new Vector3(0f, 0f, 35f), 0.4f);
				}
				barsounds();
				Invoke("barci01", 0.42f);
			}
		}

	}
	void handlec2()
	{
		if (bar2s == false)
		{
			if (doorslideflug == false)
			{
				bar2s = true;
				if (bar2 == false)
				{
					bar2 = true;
					GameObject.Find("handlec2").transform.DOLocalRotate(new Vector3(0f, 0f, -35f), 0.4f);
				}
				else
				{
					bar2 = false;
					GameObject.Find("handlec2").transform.DOLocalRotate(new Vector3(0f, 0f, 35f), 0.4f);
				}
				barsounds();
				Invoke("barci02", 0.42f);
			}
		}
	}
	void handlec3()
	{
		if (bar3s == false)
		{
			if (doorslideflug == false)
			{
				bar3s = true;
				if (bar3 == false)
				{
					bar3 = true;
					GameObject.Find("handlec3").transform.DOLocalRotate(new Vector3(0f, 0f, -35f), 0.4f);
				}
				else
				{
					bar3 = false;
					GameObject.Find("handlec3").transform.DOLocalRotate(new Vector3(0f, 0f, 35f), 0.4f);
				}
				barsounds();
				Invoke("barci03", 0.42f);
			}
		}
	}
	void handlec4()
	{
		if (bar4s == false)
		{
			if (doorslideflug == false)
			{
				bar4s = true;
				if (bar4 == false)
				{
					bar4 = true;
					GameObject.Find("handlec4").transform.DOLocalRotate(new Vector3(0f, 0f, -35f), 0.4f);
				}
				else
				{
					bar4 = false;
					GameObject.Find("handlec4").transform.DOLocalRotate(new Vector3(0f, 0f, 35f), 0.4f);
				}
				barsounds();
				Invoke("barci04", 0.42f);
			}
		}

	}
	void barci01()
	{
		bar1s = false;
	}
	void barci02()
	{
		bar2s = false;
	}
	void barci03()
	{
		bar3s = false;
	}
	void barci04()
	{
		bar4s = false;
	}
	/// <summary>
	/// Plays SE_011 only for the solved pattern (true, false, true, true) and SE_004 for every
	/// other combination.
	/// </summary>
	void barsounds()
	{
		if (bar1 == true)
		{
			if (bar2 == false)
			{
				if (bar3 == true)
				{
					if (bar4 == true)
					{
						SoundManegers.SendMessage("SE_011");
					}
					else
					{
						SoundManegers.SendMessage("SE_004");
					}
				}
				else
				{
					SoundManegers.SendMessage("SE_004");
				}
			}
			else
			{
				SoundManegers.SendMessage("SE_004");
			}
		}
		else
		{
			SoundManegers.SendMessage("SE_004");
		}
	}
	/// <summary>
	/// Drops the handle to the absolute height y 3. TotteChi1 returns it to y 3.8 after 0.5s.
	/// </summary>
	void totte01()
	{
		if (totte_active == false)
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
		// Checks the same lever pattern as barsounds. On a match, doorslideflug is set, which also
		// locks all four levers.
		if (doorslideflug == false)
		{
			if (bar1 == true)
			{
				if (bar2 == false)
				{
					if (bar3 == true)
					{
						if (bar4 == true)
						{
							doorslideflug = true;
							MainCamera.SendMessage("doorslider");
						}
					}
				}
			}
		}
		Invoke("TotteChi2", 0.2f);
	}
	void TotteChi2()
	{
		totte_active = false;
	}
	/// <summary>
	/// Acts only while the slot-1 item is selected. It enables ClickAdforce on the stone, destroys
	/// the toub01 object, removes all Rigidbody constraints and kicks the stone upward.
	/// </summary>
	void toub01()
	{
		if (Item01 == 2)
		{
			iwajama.GetComponent<ClickAdforce>().enabled = true;
			Destroy(GameObject.Find("toub01"));
			SoundManegers.SendMessage("SE_014");
			iwajama.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			// Random.value - 0.5 gives a sideways push between -0.5 and 0.5 on each of x and z,
			// added to a fixed upward impulse of 1.
			float xf = Random.value - 0.5f;
			float zf = Random.value - 0.5f;
			iwajama.GetComponent<Rigidbody>().AddForce(new Vector3(xf, 1, zf), ForceMode.Impulse);

			// Spawns the RockHitpb prefab from Resources at a fixed world position with no
			// rotation.
			GameObject hitpb = (GameObject)Resources.Load("RockHitpb");
			Instantiate(hitpb, new Vector3(1.2f, 1.7f, -20.4f), Quaternion.identity);

		}
	}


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
	/// Selects a held item and places the frame over its slot, or deselects it if it is already
	/// selected.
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
	/// Resets any selected slot to held and hides the frame. Unlike the stage-39 version, it has no
	/// remote to move.
	/// </summary>
	void Sentakukaijyo()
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
