/*
 * Runs a three-pedestal gem puzzle. The player selects a gem slot in the item bar, then taps a
 * pedestal to place or remove that gem, and a handle opens the door once the right gems stand on
 * the right pedestals. The ItemSelect methods set one item value to 2 and move the highlight
 * frame; the toub methods read that value, move a gem object onto or off the pedestal and animate
 * the pedestal with DOTween. Each pedestal stays locked by its housekisetter flag until a delayed
 * daichi*a call rechecks the layout in hantei and unlocks it, and hantei's sig01 result is what
 * TotteChi1 reads before sliding the door. The daichi and TotteChi methods are called by name
 * through Invoke, so renaming them breaks those calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stage14 : MonoBehaviour {

	/// <summary>
	/// Beyond the two values noted here, the toub methods set 3 once the gem stands on a pedestal.
	/// In state 3 the ItemSelect methods ignore the slot, and taking the gem back off the pedestal
	/// returns it to 1.
	/// </summary>
	private int Item01 = 1;//  /　1:何も持ってない　2:持ってる
	private int Item02 = 1;
	private int Item03 = 1;
	private int Item04 = 1;
	private int Item05 = 1;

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

	private GameObject dai1;
	private GameObject dai2;
	private GameObject dai3;
	private GameObject Totte01;

	/// <summary>
	/// clearflug gates cleargra. doorslideflug limits the door to opening once, since TotteChi1
	/// sets it and nothing clears it.
	/// </summary>
	private bool clearflug;
	private bool doorslideflug;

	/// <summary>
	/// Each pedestal has its own lock, so the three can animate independently while a tap on a
	/// pedestal that is still moving is ignored.
	/// </summary>
	private bool housekisetter1;//宝石を置く時にValueを変更する。true:操作不能 false:操作可能
	private bool housekisetter2;
	private bool housekisetter3;

	/// <summary>
	/// 0 means empty; 1, 2 and 3 mean the gem from slot Item02, Item03 or Item04 stands on that
	/// pedestal. hantei compares these three values to the solution.
	/// </summary>
	private int seikai1;//n番目に置こうとしてる宝石の種類・型
	private int seikai2;
	private int seikai3;

	/// <summary>
	/// sig01 holds the last hantei result for TotteChi1. totte_active blocks the handle while its
	/// press animation runs.
	/// </summary>
	private bool sig01;
	private bool totte_active;


	/// <summary>
	/// Caches scene objects by name once. GameObject.Find returns null for a missing or inactive
	/// object, and the later methods use these fields without checks.
	/// </summary>
	private void Start () {//Start	オブジェクト：ゲームオブジェクトの検索
		SoundManegers = GameObject.Find ("SoundManegers");
		MainCamera = GameObject.Find ("MainCamera");

		dooors = GameObject.Find ("doorss");

		Canvas = GameObject.Find ("Canvas");//	GUIのメモリー保存・制御用
		itemwaku01 = GameObject.Find ("itemwaku01");
		itemwaku02 = GameObject.Find ("itemwaku02");
		itemwaku03 = GameObject.Find ("itemwaku03");
		itemwaku04 = GameObject.Find ("itemwaku04");
		itemwaku05 = GameObject.Find ("itemwaku05");
		itemwakuChoice = GameObject.Find ("itemwakusen");

		dai1 = GameObject.Find ("dainose01");//		台座検索
		dai2 = GameObject.Find ("dainose02");
		dai3 = GameObject.Find ("dainose03");
		Totte01 = GameObject.Find ("totte01");
	}

	void Update () {
    }

	/// <summary>
	/// Handles a tap on pedestal 1. When empty, it places the selected gem, checking Item02, Item03
	/// and Item04 in that order; because Sentakukaijyo leaves at most one item at 2, at most one
	/// branch can match. When occupied, it takes the gem back.
	/// </summary>
	void toub01()//			台座1
	{
		// The lock is set before any branch and cleared only by daichi1a, which every empty-case
		// and removal branch schedules through Invoke.
		if (!housekisetter1) {
			housekisetter1 = true;
			if (seikai1 == 0) {
				if (Item02 == 2) {//1
					seikai1 = 1; //2で着脱OK
					SoundManegers.SendMessage ("SE_004");

					// Each gem has its own object per pedestal. Placing lifts it to y 1.715 on the
					// pedestal; removal puts it back at y -10.
					GameObject houseki = GameObject.Find ("houseki01a");//1-1の宝石をアクティブ化
					houseki.transform.localPosition = new Vector3 (0.0f, 1.715f, 0.0f);
					Item02 = 3;
					// An alpha of 0.2 greys out the used slot, and the highlight frame is parked
					// at y -1000, off screen.
					itemwaku02.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
					itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0.0f, -1000, 0.0f);//GUIの選択を戻す

					// The pedestal sinks to its local origin over 0.2 s. daichi1a runs 0.22 s
					// later, once the tween has finished, so the lock stays on for the whole move.
					DG.Tweening.ShortcutExtensions.DOLocalMove (dai1.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi1a", 0.22f);//オブジェクトが降りきった後に_
				}
				else if (Item03 == 2) {
					seikai1 = 2;
					SoundManegers.SendMessage ("SE_004");

					GameObject houseki = GameObject.Find ("houseki");
					houseki.transform.localPosition = new Vector3 (0.0f, 1.715f, 0.0f);
					Item03 = 3;
					itemwaku03.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
					itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0.0f, -1000, 0.0f);

					DG.Tweening.ShortcutExtensions.DOLocalMove (dai1.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi1a", 0.22f);
				}
				else if (Item04 == 2) {
					seikai1 = 3;
					SoundManegers.SendMessage ("SE_004");

					GameObject houseki = GameObject.Find ("houseki03a");
					houseki.transform.localPosition = new Vector3 (0.0f, 1.715f, 0.0f);
					Item04 = 3;
					itemwaku04.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
					itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0.0f, -1000, 0.0f);

					DG.Tweening.ShortcutExtensions.DOLocalMove (dai1.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi1a", 0.22f);
				}
				else {//2
					SoundManegers.SendMessage ("SE_004");
					DG.Tweening.ShortcutExtensions.DOLocalMove (dai1.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi1", 0.4f);
				}

			}else if (seikai1 == 1) {//3上述の分岐から「1」に至ったら
				seikai1 = 0;
				SoundManegers.SendMessage ("SE_007");

				GameObject houseki = GameObject.Find ("houseki01a");//5-1の宝石を戻す
				houseki.transform.localPosition = new Vector3 (0.0f, -10, 0.0f);

				Item02 = 1;
				itemwaku02.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

				daichi1 ();
			}else if (seikai1 == 2) {
				seikai1 = 0;
				SoundManegers.SendMessage ("SE_007");
				GameObject houseki = GameObject.Find ("houseki");
				houseki.transform.localPosition = new Vector3 (0.0f, -10, 0.0f);

				Item03 = 1;
				itemwaku03.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

				daichi1 ();
			}else if (seikai1 == 3) {
				seikai1 = 0;
				SoundManegers.SendMessage ("SE_007");
				GameObject houseki = GameObject.Find ("houseki03a");
				houseki.transform.localPosition = new Vector3 (0.0f, -10, 0.0f);

				Item04 = 1;
				itemwaku04.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

				daichi1 ();
			}
		}
	}
	/// <summary>
	/// Same flow as toub01 for pedestal 2, with its own gem objects, lock and seikai2.
	/// </summary>
	void toub02()//			台座2
	{
		if (!housekisetter2) {
			housekisetter2 = true;
			if (seikai2 == 0) {
				if (Item02 == 2) {//1
					seikai2 = 1; //2で着脱OK
					SoundManegers.SendMessage ("SE_004");

					GameObject houseki = GameObject.Find ("houseki01b");//1-1の宝石をアクティブ化
					houseki.transform.localPosition = new Vector3 (0.0f, 1.715f, 0.0f);
					Item02 = 3;
					itemwaku02.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
					itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0.0f, -1000, 0.0f);//GUIの選択を戻す

					DG.Tweening.ShortcutExtensions.DOLocalMove (dai2.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi2a", 0.22f);//オブジェクトが降りきった後に_
				}
				else if (Item03 == 2) {
					seikai2 = 2;
					SoundManegers.SendMessage ("SE_004");

					GameObject houseki = GameObject.Find ("houseki02b");
					houseki.transform.localPosition = new Vector3 (0.0f, 1.715f, 0.0f);
					Item03 = 3;
					itemwaku03.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
					itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0.0f, -1000, 0.0f);

					DG.Tweening.ShortcutExtensions.DOLocalMove (dai2.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi2a", 0.22f);
				}
				else if (Item04 == 2) {
					seikai2 = 3;
					SoundManegers.SendMessage ("SE_004");

					GameObject houseki = GameObject.Find ("houseki03b");
					houseki.transform.localPosition = new Vector3 (0.0f, 1.715f, 0.0f);
					Item04 = 3;
					itemwaku04.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
					itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0.0f, -1000, 0.0f);

					DG.Tweening.ShortcutExtensions.DOLocalMove (dai2.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi2a", 0.22f);
				}
				else {//2
					SoundManegers.SendMessage ("SE_004");
					DG.Tweening.ShortcutExtensions.DOLocalMove (dai2.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi2", 0.4f);
				}

			}else if (seikai2 == 1) {//3上述の分岐から「1」に至ったら
				seikai2 = 0;
				SoundManegers.SendMessage ("SE_007");

				GameObject houseki = GameObject.Find ("houseki01b");//5-1の宝石を戻す
				houseki.transform.localPosition = new Vector3 (0.0f, -10, 0.0f);

				Item02 = 1;
				itemwaku02.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

				daichi2 ();
			}else if (seikai2 == 2) {
				seikai2 = 0;
				SoundManegers.SendMessage ("SE_007");
				GameObject houseki = GameObject.Find ("houseki02b");
				houseki.transform.localPosition = new Vector3 (0.0f, -10, 0.0f);

				Item03 = 1;
				itemwaku03.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

				daichi2 ();
			}else if (seikai2 == 3) {
				seikai2 = 0;
				SoundManegers.SendMessage ("SE_007");
				GameObject houseki = GameObject.Find ("houseki03b");
				houseki.transform.localPosition = new Vector3 (0.0f, -10, 0.0f);

				Item04 = 1;
				itemwaku04.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

				daichi2 ();
			}
		}
	}
	/// <summary>
	/// Same flow as toub01 for pedestal 3, with its own gem objects, lock and seikai3.
	/// </summary>
	void toub03()//			台座3
	{
		if (!housekisetter3) {
			housekisetter3 = true;
			if (seikai3 == 0) {
				if (Item02 == 2) {//1
					seikai3 = 1; //2で着脱OK
					SoundManegers.SendMessage ("SE_004");

					GameObject houseki = GameObject.Find ("houseki01c");//1-1の宝石をアクティブ化
					houseki.transform.localPosition = new Vector3 (0.0f, 1.715f, 0.0f);
					Item02 = 3;
					itemwaku02.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
					itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0.0f, -1000, 0.0f);//GUIの選択を戻す

					DG.Tweening.ShortcutExtensions.DOLocalMove (dai3.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi3a", 0.22f);//オブジェクトが降りきった後に_
				}
				else if (Item03 == 2) {
					seikai3 = 2;
					SoundManegers.SendMessage ("SE_004");

					GameObject houseki = GameObject.Find ("houseki02c");
					houseki.transform.localPosition = new Vector3 (0.0f, 1.715f, 0.0f);
					Item03 = 3;
					itemwaku03.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
					itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0.0f, -1000, 0.0f);

					DG.Tweening.ShortcutExtensions.DOLocalMove (dai3.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi3a", 0.22f);
				}
				else if (Item04 == 2) {
					seikai3 = 3;
					SoundManegers.SendMessage ("SE_004");

					GameObject houseki = GameObject.Find ("houseki03c");
					houseki.transform.localPosition = new Vector3 (0.0f, 1.715f, 0.0f);
					Item04 = 3;
					itemwaku04.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 0.2f);
					itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0.0f, -1000, 0.0f);

					DG.Tweening.ShortcutExtensions.DOLocalMove (dai3.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi3a", 0.22f);
				}
				else {//2
					SoundManegers.SendMessage ("SE_004");
					DG.Tweening.ShortcutExtensions.DOLocalMove (dai3.transform, new Vector3 (0f, 0f, 0f), 0.2f);
					Invoke ("daichi3", 0.4f);
				}

			}else if (seikai3 == 1) {//3上述の分岐から「1」に至ったら
				seikai3 = 0;
				SoundManegers.SendMessage ("SE_007");

				GameObject houseki = GameObject.Find ("houseki01c");//5-1の宝石を戻す
				houseki.transform.localPosition = new Vector3 (0.0f, -10, 0.0f);

				Item02 = 1;
				itemwaku02.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

				daichi3 ();
			}else if (seikai3 == 2) {
				seikai3 = 0;
				SoundManegers.SendMessage ("SE_007");
				GameObject houseki = GameObject.Find ("houseki02c");
				houseki.transform.localPosition = new Vector3 (0.0f, -10, 0.0f);

				Item03 = 1;
				itemwaku03.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

				daichi3 ();
			}else if (seikai3 == 3) {
				seikai3 = 0;
				SoundManegers.SendMessage ("SE_007");
				GameObject houseki = GameObject.Find ("houseki03c");
				houseki.transform.localPosition = new Vector3 (0.0f, -10, 0.0f);

				Item04 = 1;
				itemwaku04.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);

				daichi3 ();
			}
		}
	}

	/// <summary>
	/// Raises pedestal 1 to y 0.1 over 0.2 s and unlocks it 0.21 s later through daichi1a. Both the
	/// empty-tap bounce and gem removal end here, so an empty pedestal rests at 0.1 and an occupied
	/// one at 0.
	/// </summary>
	void daichi1 ()
	{
		DG.Tweening.ShortcutExtensions.DOLocalMove (dai1.transform, new Vector3 (0f, 0.1f, 0f), 0.2f);
		Invoke ("daichi1a", 0.21f);
	}
	void daichi2 ()
	{
		DG.Tweening.ShortcutExtensions.DOLocalMove (dai2.transform, new Vector3 (0f, 0.1f, 0f), 0.2f);
		Invoke ("daichi2a", 0.21f);
	}
	void daichi3 ()
	{
		DG.Tweening.ShortcutExtensions.DOLocalMove (dai3.transform, new Vector3 (0f, 0.1f, 0f), 0.2f);
		Invoke ("daichi3a", 0.21f);
	}
	/// <summary>
	/// Every settle of pedestal 1 reruns hantei, so the signal updates after each placement,
	/// removal or empty tap.
	/// </summary>
	void daichi1a ()//上台非稼働
    {
		hantei ();
		housekisetter1 = false;
	}
	void daichi2a ()
	{
		hantei ();
		housekisetter2 = false;
	}
	void daichi3a ()
	{
		hantei ();
		housekisetter3 = false;
	}

	/// <summary>
	/// Sets sig01 and colours signal01 green or dark red. The only accepted layout is seikai1 = 3,
	/// seikai2 = 1, seikai3 = 2: the Item04 gem on pedestal 1, the Item02 gem on pedestal 2 and the
	/// Item03 gem on pedestal 3. SE_011 plays on every check that finds this layout.
	/// </summary>
	void hantei ()
	{
		if (seikai1 == 3 && seikai2 == 1 && seikai3 == 2) {
			sig01 = true;
			GameObject signal01 = GameObject.Find ("signal01");
			signal01.GetComponent<SpriteRenderer> ().color = new Color (0.1f, 0.9f, 0f, 1f);
			SoundManegers.SendMessage ("SE_011");
		} else {
			sig01 = false;
			GameObject signal01 = GameObject.Find ("signal01");
			signal01.GetComponent<SpriteRenderer> ().color = new Color (0.6235f, 0.0f, 0.0f, 1f);
		}
	}

	/// <summary>
	/// Handle press. It is ignored while totte_active is set; otherwise it moves the handle 0.9
	/// down from its current position over 0.15 s, and TotteChi1 follows 0.5 s later.
	/// </summary>
	void totte01 ()
    {
		if (!totte_active) {
			totte_active = true;
			SoundManegers.SendMessage ("SE_004");
			DG.Tweening.ShortcutExtensions.DOLocalMove (Totte01.transform, new Vector3 (Totte01.transform.localPosition.x, Totte01.transform.localPosition.y - 0.9f, Totte01.transform.localPosition.z), 0.15f);
			Invoke ("TotteChi1", 0.5f);
		}
	}
	void TotteChi1 ()
    {
		// The rise is also relative to the current position, and since the 0.15 s drop has
		// finished by now, a handle starting at y 2.0 goes to 1.1 and back to 2.0.
		DG.Tweening.ShortcutExtensions.DOLocalMove (Totte01.transform, new Vector3 (Totte01.transform.localPosition.x, Totte01.transform.localPosition.y + 0.9f, Totte01.transform.localPosition.z), 0.15f);
		// The door opens only when the last hantei accepted the layout, and doorslideflug keeps it
		// to one time even if the handle is pulled again. The objects named toub01 to toub03 are
		// destroyed before MainCamera is asked to slide the door.
		if (!doorslideflug && sig01) {
			doorslideflug = true;
			Destroy (GameObject.Find ("toub01"));
			Destroy (GameObject.Find ("toub02"));
			Destroy (GameObject.Find ("toub03"));
			MainCamera.SendMessage ("doorslider");
		}
		// totte_active clears 0.2 s later, after the 0.15 s rise, so a new press cannot start
		// mid-animation.
		Invoke ("TotteChi2", 0.2f);
		
	}
	void TotteChi2 ()
    {
		totte_active = false;
	}

	/// <summary>
	/// Sends stageclear only after clearfluger has run; called before that, it does nothing.
	/// </summary>
	void cleargra ()
	{
		if (clearflug) {
            MainCamera.SendMessage("stageclear");
        }
	}
    void clearfluger ()
    {
		clearflug = true;
	}

	/// <summary>
	/// Slot 1 select. From state 1 it clears any other selection and highlights this slot at x
	/// -420; from state 2 it deselects; in any other state nothing happens. ItemSelect02m to 05m
	/// follow the same pattern at x -210, 0, 210 and 420.
	/// </summary>
	public void ItemSelect01m ()//		itemwakusen
	{
		if(Item01 == 1)//何も押されていないならば_
		{
			// Sentakukaijyo must run before the value is set to 2, since it turns every 2 back
			// into 1, this slot included.
			Sentakukaijyo ();
			Item01 = 2;
        	itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3 (-210f*2, -33f, 0.0f);
		}
		else if(Item01 == 2)
		{
        	Sentakukaijyo ();
		}
	}
	public void ItemSelect02m ()
	{
		if(Item02 == 1)//何も押されていないならば_
		{
			Sentakukaijyo ();
			Item02 = 2;
        	itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3 (-210f, -33f, 0.0f);
		}
		else if(Item02 == 2)
		{
        	Sentakukaijyo ();
		}
	}
	public void ItemSelect03m ()
	{
		if(Item03 == 1)
		{
        	Sentakukaijyo ();
        	Item03 = 2;
        	itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3 (0.0f, -33f, 0.0f);		
		}
		else if (Item03 ==2)
		{
			Sentakukaijyo ();
		}
    }
	public void ItemSelect04m ()
	{
		if(Item04 == 1)
		{
			Sentakukaijyo ();
			Item04 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3 (210f, -33f, 0.0f);			
		}
		else if(Item04 == 2)
		{
			Sentakukaijyo ();
		}
	}
	public void ItemSelect05m ()
	{
		if(Item05 == 1)
		{
			Sentakukaijyo ();
			Item05 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3 (210f*2, -33f, 0.0f);			
		}
		else if(Item05 == 2)
		{
			Sentakukaijyo ();
		}
	}

	/// <summary>
	/// Clears the selection: plays SE_001, hides the highlight at y -1000 and turns every 2 back
	/// into 1. Values of 3, gems already on pedestals, stay as they are.
	/// </summary>
	void Sentakukaijyo ()
	{
		SoundManegers.SendMessage ("SE_001");

		itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3 (0.0f, -1000, 0.0f);//	戻し
		if(Item01 == 2)
		{
			Item01 = 1;
		}
		if(Item02 == 2)
		{
			Item02 = 1;
		}
		if(Item03 == 2)
		{
			Item03 = 1;
		}
		if(Item04 == 2)
		{
			Item04 = 1;
		}
		if(Item05 == 2)
		{
			Item05 = 1;
		}
	}
}
