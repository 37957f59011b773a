/*
 * Runs the puzzle logic of one stage: its methods react to taps on named objects, track which
 * inventory item is selected and chain timed steps through Invoke and DOTween tweens. Each item
 * counter holds 0 while the item is not owned, 1 when owned and 2 when selected, and the hit and
 * glass handlers test for 2 to decide the outcome of a tap. Hitting the figure with the first or
 * fifth item selected enables the glass and toub02 colliders. Breaking the glass with the first
 * item exposes the jewel, and picking the jewel up sets the fourth item, which the handle needs
 * before it sends the door slide message. Boolean flags act as locks so taps during a timed
 * sequence are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class Stage10 : MonoBehaviour {

	private GameObject SoundManegers;
	private GameObject MainCamera;
	private GameObject dooors;
	private GameObject Canvas;
	private GameObject itemwaku01;
	private GameObject itemwaku02;
	private GameObject itemwaku03;
	private GameObject itemwaku04;
	private GameObject itemwaku05;
	private GameObject Gohachiro;
	private GameObject itemwakuChoice;

    private GameObject BackYajirishi;

    private int Item01 = 1;
	private int Item02 = 1;
	private int Item03 = 1;
	/// <summary>
	/// Starts at 0, unlike the other counters, so the fourth slot cannot be selected and the handle
	/// does nothing until houseki01 sets it to 1.
	/// </summary>
	private int Item04;
	private int Item05 = 1;
	/// <summary>
	/// Set by clearfluger and checked by cleargra, so a clear needs both calls in that order.
	/// </summary>
	private bool clearflug = false;
    /// <summary>
    /// Lets the door slide message go out at most once.
    /// </summary>
    private bool doorslideflug = false;
	/// <summary>
	/// oyajihit locks mixamorig_Hips while a hit sequence runs; oyajihit2 turns true after the
	/// first armed hit and sends every later hit to the explosion branch.
	/// </summary>
	private bool oyajihit = false;
    private bool oyajihit2 = false;
    private bool totte_active = false;

	private GameObject Totte01;

    // Use this for initialization
    void Start () {

        BackYajirishi = GameObject.Find("BackYajirishi");

        // The arrow is found before it is hidden because GameObject.Find does not return inactive
        // objects; toub02 shows it again later.
        BackYajirishi.gameObject.SetActive(false);

        // A name that is not found leaves the field null, and the first message sent through it
        // throws.
        SoundManegers = GameObject.Find ("SoundManegers");
		MainCamera = GameObject.Find ("MainCamera");
		dooors = GameObject.Find ("doorss");
		Canvas = GameObject.Find ("Canvas");
		itemwaku01 = GameObject.Find ("itemwaku01");
		itemwaku02 = GameObject.Find ("itemwaku02");
		itemwaku03 = GameObject.Find ("itemwaku03");
		itemwaku04 = GameObject.Find ("itemwaku04");
		itemwaku05 = GameObject.Find ("itemwaku05");
		itemwakuChoice = GameObject.Find ("itemwakusen");
		Gohachiro = GameObject.Find ("Goppachi");
		Totte01 = GameObject.Find ("totte01");
    }

    // Update is called once per frame
    void Update () {
    }
	void gallss(){
		// Only a selected first item (2) breaks the glass; merely owning it plays the failure
		// sound.
		if (Item01 == 2) {
			SoundManegers.SendMessage ("SE_022");
			Destroy (GameObject.Find ("gallss"));
			var gara = (GameObject)Resources.Load ("ExplosionMobilegalss");
			Instantiate (gara, new Vector3 (-2.4f, 2.1f, -9f), Quaternion.identity);
			// Enabling this collider is what makes the jewel tappable.
			GameObject.Find ("houseki01").GetComponent<SphereCollider> ().enabled = true;
		} else {
			SoundManegers.SendMessage ("SE_021");
		}
	}
	private void mixamorig_Hips(){
		// Ignores hits until OyaChi1 or OyaChi3 clears the lock.
		if (!oyajihit) {
			oyajihit = true;
            // After the first armed hit every hit explodes, and the lock is released 0.5 s later.
            if (oyajihit2)
            {
                SoundManegers.SendMessage("SE_004");
                GameObject bbax = (GameObject)Resources.Load("ExplosionMobile2");
                Instantiate(bbax, new Vector3(0, 0f, -12.85f), Quaternion.identity);
                Invoke("OyaChi3", 0.5f);
            }
            else
            {
                // Sentakukaijyo allows only one counter to be 2 at a time, so at most one of the
                // two sounds plays.
                if (Item01 == 2 || Item05 == 2)
                {
                    if (Item01 == 2)
                    {
                        SoundManegers.SendMessage("SE_008");
                    }
                    if (Item05 == 2)
                    {
                        SoundManegers.SendMessage("SE_017");
                    }
                    var gera = (GameObject)Resources.Load("CFX2_Blood3");
                    Instantiate(gera, new Vector3(-1.6f, 2.4f, -13.5f), Quaternion.identity);
                    // Disabling the Animator freezes the figure in its current pose.
                    Gohachiro.GetComponent<Animator>().enabled = false;
                    // OyaChi0 runs at 0.25 s and schedules OyaChi3, so the lock lifts 0.5 s after
                    // the hit.
                    Invoke("OyaChi0", 0.25f);
                }
                else
                {
                    // Without a selected weapon the figure plays its action animation and OyaChi1
                    // resets it after 0.5 s.
                    SoundManegers.SendMessage("SE_009");
                    Gohachiro.GetComponent<Animator>().SetBool("action", true);
                    Invoke("OyaChi1", 0.5f);
                }
            }
        }
    }
    void OyaChi0(){
        oyajihit2 = true;
        SoundManegers.SendMessage ("SE_010");
		GameObject.Find ("toub02").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("gallss").GetComponent<BoxCollider> ().enabled = true;
        Invoke("OyaChi3", 0.25f);
    }
	void OyaChi1(){
        oyajihit = false;
		Gohachiro.GetComponent<Animator> ().SetBool ("action", false);
		// Puts the figure back at a fixed local position facing 170 degrees before the lock is
		// released.
		Gohachiro.transform.localPosition = new Vector3 (-1.71f, 0, -12.83f);
		Gohachiro.transform.localRotation = Quaternion.Euler (0, 170, 0);
	}
    void OyaChi3()
    {
        oyajihit = false;
    }
    void houseki01(){
		SoundManegers.SendMessage ("SE_007");
		// Value 1 makes the fourth slot selectable and satisfies the handle's Item04 != 0 test.
		Item04 = 1;
		itemwaku04.SendMessage ("ChangeSp01");
		itemwaku04.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		Destroy (GameObject.Find ("houseki01"));
		Invoke ("Chi2",0.1f);

	}
	void Chi2(){
		SoundManegers.SendMessage ("SE_011");
		GameObject dainose = GameObject.Find ("dainose02");
		// The rise is relative to the current position: a start height of 1.0 ends at 1.1 after
		// 0.4 s.
		dainose.transform.DOLocalMove (new Vector3 (dainose.transform.localPosition.x, dainose.transform.localPosition.y+ 0.1f, dainose.transform.localPosition.z), 0.4f);
		GameObject sig1 = GameObject.Find ("signal01");
		// All three signal sprites are tinted the same green.
		sig1.GetComponent<SpriteRenderer> ().color = new Color (0.1f, 0.9f, 0, 1);
		GameObject sig2 = GameObject.Find ("signal02");
		GameObject sig3 = GameObject.Find ("signal03");
		sig2.GetComponent<SpriteRenderer> ().color = new Color (0.1f, 0.9f, 0, 1);
		sig3.GetComponent<SpriteRenderer> ().color = new Color (0.1f, 0.9f, 0, 1);
	}
	/// <summary>
	/// One press cycle: down to y 3 in 0.15 s, back up to 3.8 at 0.5 s, lock released 0.2 s later,
	/// so presses within about 0.7 s are ignored.
	/// </summary>
	void totte01(){
        if (!totte_active)
        {
            totte_active = true;
            SoundManegers.SendMessage("SE_004");
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3f, Totte01.transform.localPosition.z), 0.15f);
            Invoke("TotteChi1", 0.5f);
        }
    }
    void TotteChi1(){
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f);
        // Item04 != 0 accepts both owned (1) and selected (2).
        if (!doorslideflug && Item04 != 0)
        {
            doorslideflug = true;
            MainCamera.SendMessage("doorslider");
        }
        Invoke("TotteChi2", 0.2f);
    }
    void TotteChi2()
    {
        totte_active = false;
    }
    /// <summary>
    /// Moves the camera to a close-up over 0.5 s; the back arrow appears 0.3 s in, before the move
    /// finishes.
    /// </summary>
    void toub02(){
		SoundManegers.SendMessage ("SE_001");
		MainCamera.transform.DOLocalMove (new Vector3(-0.72f,4.3f,-13.60f), 0.5f);
		MainCamera.transform.DORotate (new Vector3(32,-20,0), 0.5f);
        Invoke("YajiActive", 0.3f);
    }
    void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns the camera to its default view and hides the back arrow at once.
    /// </summary>
    public void CameraBackes() {
		SoundManegers.SendMessage ("SE_001");
		MainCamera.transform.DOLocalMove (new Vector3 (0f, 1.6f, -27f), 0.5f);
		MainCamera.transform.DORotate (new Vector3 (0,0,0), 0.5f);
        BackYajirishi.gameObject.SetActive(false);
    }
	void cleargra(){
		if (clearflug) {
			MainCamera.SendMessage ("stageclear");
		}
	}

	void clearfluger(){
		clearflug = true;
	}
	/// <summary>
	/// Owned (1): clears any other selection, marks this item 2 and moves the frame over its slot;
	/// selected (2): deselects; 0: nothing. Slot x positions run from -420 to 420 in steps of 210.
	/// </summary>
	public void ItemSelect01m(){
		if (Item01 == 1) {
			Sentakukaijyo ();
			Item01 = 2;
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (-420, -33, 0);
		} else if (Item01 == 2) {
			Sentakukaijyo ();
		}
	}
	public void ItemSelect02m(){
		if (Item02 == 1) {
			Sentakukaijyo ();
			Item02 = 2;
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (-210, -33, 0);
		} else if (Item02 == 2) {
			Sentakukaijyo ();
		}
	}
	public void ItemSelect03m(){
		if (Item03 == 1) {
			Sentakukaijyo ();
			Item03 = 2;
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, -33, 0);
		} else if (Item03 == 2) {
			Sentakukaijyo ();
		}
	}
	public void ItemSelect04m(){
		if (Item04 == 1) {
			Sentakukaijyo ();
			Item04 = 2;
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (210, -33, 0);
		} else if (Item04 == 2) {
			Sentakukaijyo ();
		}
	}
	public void ItemSelect05m(){
		if (Item05 == 1) {
			Sentakukaijyo ();
			Item05 = 2;
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (420, -33, 0);
		} else if (Item05 == 2) {
			Sentakukaijyo ();
		}
	}

	/// <summary>
	/// Parks the frame at y -1000 and turns any 2 back to 1, leaving 0 untouched, so at most one
	/// item is ever selected.
	/// </summary>
	void Sentakukaijyo(){
		SoundManegers.SendMessage ("SE_001");	
		itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, -1000, 0);
		if (Item01 == 2) {
			Item01 = 1;
		}
		if (Item02 == 2) {
			Item02 = 1;
		}
		if (Item03 == 2) {
			Item03 = 1;
		}
		if (Item04 == 2) {
			Item04 = 1;
		}
		if (Item05 == 2) {
			Item05 = 1;
		}

	}




}
