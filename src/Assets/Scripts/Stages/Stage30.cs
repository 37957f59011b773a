/*
 * Runs a single puzzle stage. Start looks up scene objects by name, and the other methods react
 * when they are called, all sharing the item, button and guard fields below. Most handlers start a
 * short effect, set a bool guard so that repeated calls are ignored, and schedule a follow-up by
 * name with Invoke. The follow-up undoes the effect or clears the guard. A button sequence must be
 * solved before the door handle will send "doorslider" to the camera, and the items in the five
 * slots open the bell and platform reactions. Start must run before any handler, because every
 * cached field is null until then.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;




public class Stage30 : MonoBehaviour
{

	/// <summary>
	/// Receives sound requests as SendMessage names such as "SE_001". Renaming a method here or on
	/// the receivers breaks the string calls without a compile error, and the same holds for every
	/// Invoke target in this class.
	/// </summary>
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

	GameObject BackYajirishi;



	/// <summary>
	/// Read by cleargra. Only clearfluger sets it.
	/// </summary>
	private bool clearflug=false;
	/// <summary>
	/// Makes sure "doorslider" is sent to the camera only once, however often the handle is pulled.
	/// </summary>
	private bool doorslideflug=false;

	GameObject bbtn01;
	GameObject bbtn02;
	GameObject bbtn03;
	GameObject bbtn04;
	GameObject bbtn05;
	GameObject bbtn06;
	/// <summary>
	/// btnflg01–06 block a button while its 0.25 s highlight is on. btnflgsei becomes true once the
	/// sequence is solved, and from then on it locks every btn handler.
	/// </summary>
	bool btnflg01, btnflg02, btnflg03, btnflg04, btnflg05, btnflg06,btnflgsei;

	/// <summary>
	/// Slot state codes: 1 means idle and 2 means selected. Item04 also goes through 4 (changed by
	/// toub02), 5 (the changed item selected) and 6 (used up by toub03).
	/// </summary>
	private int Item01=1;
	private int Item02=1;
	private int Item03=1;
	private int Item04=1;
	private int Item05=1;

	/// <summary>
	/// Counts correct presses in the order 1‑2‑3‑4‑5‑6‑2‑6‑4. A wrong press resets it to 0, btn01
	/// always restarts it at 1, and reaching 9 calls seika.
	/// </summary>
	int btncount=0;

	private bool bellflug=false;
	GameObject gohachiro;

	private bool totte_active=false;

	GameObject Totte01;
	GameObject Rimokon;

	GameObject rb1;
	GameObject rb2;
	GameObject rb3;
	GameObject rb4;
	GameObject rb5;
	/// <summary>
	/// Highlight guards for the five remote buttons. These buttons change no puzzle state.
	/// </summary>
	bool rbfg1,rbfg2,rbfg3,rbfg4,rbfg5;

	/// <summary>
	/// Guard for toub03. It is cleared only on the path without the item.
	/// </summary>
	private bool daiflug = false;




	// Start is called before the first frame update

	void Start()
	{
	
		// The arrow is found while it is still active, because GameObject.Find does not return
		// inactive objects. It can only be hidden after the reference is stored.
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
		gohachiro= GameObject.Find("Goppachi");
		bbtn01= GameObject.Find("btn01");
		bbtn02 = GameObject.Find("btn02");
		bbtn03 = GameObject.Find("btn03");
		bbtn04 = GameObject.Find("btn04");
		bbtn05 = GameObject.Find("btn05");
		bbtn06 = GameObject.Find("btn06");
		Totte01= GameObject.Find("totte01");
		Rimokon = GameObject.Find("rimokonbig");
		rb1= GameObject.Find("rimobtn1");
		rb2 = GameObject.Find("rimobtn2");
		rb3 = GameObject.Find("rimobtn3");
		rb4 = GameObject.Find("rimobtn4");
		rb5 = GameObject.Find("rimobtn5");

	}

	// Update is called once per frame
	void Update()
	{
	}





	/// <summary>
	/// Each rimobtnN flashes its button orange, plays SE_001 and schedules rimobtnchiN after 0.25
	/// s. The guard drops repeat calls until then.
	/// </summary>
	void rimobtn1()
    {
        if (!rbfg1)
        {
            rbfg1 = true;
            SoundManegers.SendMessage("SE_001");
			rb1.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
		    Invoke("rimobtnchi1", 0.25f);
        }
    }

	void rimobtn2()
    {
        if (!rbfg2)
        {
            rbfg2 = true;
            SoundManegers.SendMessage("SE_001");
			rb2.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
		    Invoke("rimobtnchi2", 0.25f);
        }
    }

	void rimobtn3()
    {
        if (!rbfg3)
        {
            rbfg3 = true;
            SoundManegers.SendMessage("SE_001");
			rb3.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
		    Invoke("rimobtnchi3", 0.25f);
        }
    }

	void rimobtn4()
    {
        if (!rbfg4)
        {
            rbfg4 = true;
            SoundManegers.SendMessage("SE_001");
			rb4.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
		    Invoke("rimobtnchi4", 0.25f);
        }
    }

	void rimobtn5()
    {
        if (!rbfg5)
        {
            rbfg5 = true;
            SoundManegers.SendMessage("SE_001");
			rb5.gameObject.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
		    Invoke("rimobtnchi5", 0.25f);
        }
    }

	/// <summary>
	/// Sets the remote button back to the idle gray and reopens its guard.
	/// </summary>
	void rimobtnchi1()
    {
        rb1.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
        rbfg1 = false;
    }

	void rimobtnchi2()
    {
        rb2.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
        rbfg2 = false;
    }

	void rimobtnchi3()
    {
        rb3.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
        rbfg3 = false;
    }

	void rimobtnchi4()
    {
        rb4.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
        rbfg4 = false;
    }

	void rimobtnchi5()
    {
        rb5.gameObject.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
        rbfg5 = false;
    }



/// <summary>
/// Handle pull. It tweens the handle down to local y 3 in 0.15 s and holds it there, and TotteChi1
/// runs 0.5 s later. The guard blocks further pulls for about 0.7 s in total.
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

    /// <summary>
    /// Returns the handle to y 3.8. The door only slides when this happens after the button puzzle
    /// is solved.
    /// </summary>
    void TotteChi1()
    {
		Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f);
        if (!doorslideflug && btnflgsei)
        {
            doorslideflug = true;
            MainCamera.SendMessage("doorslider");
        }
        // The guard is released 0.2 s after the return tween starts, slightly after its 0.15 s
        // duration.
        Invoke("TotteChi2", 0.2f);
    }
	void TotteChi2()
    {
        totte_active = false;
    }

/// <summary>
/// Platform press. Whichever branch runs, daiflug is set first, so a second call during the
/// animation does nothing.
/// </summary>
void toub03()
    {
        if (!daiflug)
        {
            daiflug = true;
// Item04 is 5 only while the changed item is selected. The item is used up (6), its slot is dimmed
// to 20 % alpha, the frame is hidden, okeoki is placed and the platform sinks. daiflug is never
// cleared here, so later presses are ignored.
if(Item04==5){
	Item04=6;
			itemwaku04.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000, 0f);
			SoundManegers.SendMessage("SE_004");
		GameObject okeokis=GameObject.Find("okeoki");
			okeokis.transform.localPosition=new Vector3(0,1.549f,0);

			GameObject dainoses=GameObject.Find("dainose02");
			dainoses.transform.DOLocalMove(new Vector3(dainoses.transform.localPosition.x, -0.03f, dainoses.transform.localPosition.z), 0.4f);
			Invoke("daimodoshi0",0.4f);
}else{
			// Without the item the platform dips to −0.03 for 0.2 s. daimodoshi1 raises it at 0.5
			// s and daimodoshi2 frees the guard 0.21 s after that.
			SoundManegers.SendMessage("SE_004");
			GameObject dainoses=GameObject.Find("dainose02");
			dainoses.transform.DOLocalMove(new Vector3(dainoses.transform.localPosition.x, -0.03f, dainoses.transform.localPosition.z), 0.2f);
			Invoke("daimodoshi1", 0.5f);
}
        }
    }

	/// <summary>
	/// Runs when the 0.4 s sink has finished. It plays SE_005 and lifts jyamablock to local y 8.2
	/// over 1.5 s.
	/// </summary>
	void daimodoshi0(){
        SoundManegers.SendMessage("SE_005");
		GameObject jyamablocks=GameObject.Find("jyamablock");
		jyamablocks.transform.DOLocalMove(new Vector3(jyamablocks.transform.localPosition.x, 8.2f, jyamablocks.transform.localPosition.z), 1.5f);
	}

    /// <summary>
    /// Returns dainose02 to y 0.02. The next step waits 0.21 s, just past this 0.2 s tween.
    /// </summary>
    void daimodoshi1()
    {
		GameObject dainoses=GameObject.Find("dainose02");
		dainoses.transform.DOLocalMove(new Vector3(dainoses.transform.localPosition.x, 0.02f, dainoses.transform.localPosition.z), 0.2f);
        Invoke("daimodoshi2", 0.21f);
    }

    void daimodoshi2()
    {
        daiflug = false;
    }




	/// <summary>
	/// Works only while slot 4 is selected (2). It moves Item04 straight to 4 without calling
	/// Sentakukaijyo, so SE_001 is not played. The frame is hidden here instead, and the toub02
	/// object is destroyed, so this can succeed once.
	/// </summary>
	void toub02(){
		if(Item04==2){
			SoundManegers.SendMessage("SE_007");
				Item04=4;
				itemwaku04.gameObject.SendMessage("ChangeSp01");
				itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
				Destroy(GameObject.Find("toub02"));
		}
	}





	/// <summary>
	/// Pressing btn01 sets btncount to 1 whatever its value was, so a wrong sequence can restart
	/// here without needing a reset press.
	/// </summary>
	void btn01(){
		if(!btnflgsei && !btnflg01){
			btnflg01=true;
			SoundManegers.SendMessage("SE_001");
			bbtn01.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
			
			btncount=1;
			Invoke("btnchi01", 0.25f);
		}
	}

	/// <summary>
	/// btn02 is correct both as the 2nd press (1→2) and as the 7th press (6→7).
	/// </summary>
	void btn02(){
		if(!btnflgsei && !btnflg02){
			btnflg02=true;
			SoundManegers.SendMessage("SE_001");
			bbtn02.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
			if(btncount==1 || btncount==6){
				btncount++;
			}else{
				btncount=0;
			}
			Invoke("btnchi02", 0.25f);
		}
	}
	void btn03(){
		if(!btnflgsei && !btnflg03){
			btnflg03=true;
			SoundManegers.SendMessage("SE_001");
			bbtn03.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
			if(btncount==2){
				btncount++;
			}else{
				btncount=0;
			}
			Invoke("btnchi03", 0.25f);
		}
	}
	/// <summary>
	/// btn04 is the 4th press (3→4) and the last press (8→9). On 8 it calls seika at once, before
	/// its own btnchi04 fires.
	/// </summary>
	void btn04(){
		if(!btnflgsei && !btnflg04){
			btnflg04=true;
			SoundManegers.SendMessage("SE_001");
			bbtn04.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
			if(btncount==3){
				btncount++;
			}else if(btncount==8){
				btncount++;
				seika();
			}else{
				btncount=0;
			}
			Invoke("btnchi04", 0.25f);
		}
	}
	void btn05(){
		if(!btnflgsei && !btnflg05){
			btnflg05=true;
			SoundManegers.SendMessage("SE_001");
			bbtn05.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
			if(btncount==4){
				btncount++;
			}else{
				btncount=0;
			}
			Invoke("btnchi05", 0.25f);
		}
	}
	/// <summary>
	/// btn06 is correct as the 6th press (5→6) and the 8th press (7→8).
	/// </summary>
	void btn06(){
		if(!btnflgsei && !btnflg06){
			btnflg06=true;
			SoundManegers.SendMessage("SE_001");
			bbtn06.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
			if(btncount==5 || btncount==7){
				btncount++;
			}else{
				btncount=0;
			}
			Invoke("btnchi06", 0.25f);
		}
	}
	void btnchi01(){
		bbtn01.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
		btnflg01=false;}

		void btnchi02(){
		bbtn02.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
		btnflg02=false;}
		void btnchi03(){
		bbtn03.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
		btnflg03=false;}
		/// <summary>
		/// Once solved, the 0.25 s callback must not gray btn04. It stays orange until seikachi3
		/// turns it green at 0.9 s.
		/// </summary>
		void btnchi04(){
			if(!btnflgsei){
		bbtn04.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
			}
		btnflg04=false;}
		void btnchi05(){
		bbtn05.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
		btnflg05=false;}
		void btnchi06(){
		bbtn06.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
		btnflg06=false;}
/// <summary>
/// Locks all six buttons through btnflgsei, turns signal01 green and plays SE_011. It then greens
/// the rest in three waves 0.3 s apart.
/// </summary>
void seika(){
	btnflgsei=true;
	SoundManegers.SendMessage("SE_011");
	GameObject signal01= GameObject.Find("signal01");
			signal01.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f, 0.0f, 1f);

	Invoke("seikachi1", 0.3f);
	Invoke("seikachi2", 0.6f);
	Invoke("seikachi3", 0.9f);
}
void seikachi1(){
	GameObject damibtn1= GameObject.Find("damibtn1");
			damibtn1.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f, 0.0f, 1f);
	GameObject damibtn2= GameObject.Find("damibtn2");
			damibtn2.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f, 0.0f, 1f);

	bbtn02.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f, 0.0f, 1f);
	bbtn06.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f, 0.0f, 1f);
}
void seikachi2(){
	GameObject damibtn3= GameObject.Find("damibtn3");
			damibtn3.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f, 0.0f, 1f);
			bbtn01.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f, 0.0f, 1f);
			bbtn03.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f, 0.0f, 1f);
			bbtn05.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f, 0.0f, 1f);
}
void seikachi3(){
	bbtn04.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f, 0.0f, 1f);
}




	/// <summary>
	/// Bell ring needs bellflug false and slot 1 selected (Item01 == 2). Item01 is left at 2, so
	/// after the sequence ends the bell can be rung again without reselecting.
	/// </summary>
	void bell()
	{
		if(!bellflug){
if(Item01==2){
	bellflug=true;
		GameObject bellgo=GameObject.Find("bell");
		// An impulse of (0.2, 0, 0.1) is applied once. This needs a Rigidbody on the bell object.
		bellgo.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0.2f, 0f, 0.1f), ForceMode.Impulse);
		SoundManegers.SendMessage("SE_025");
		Invoke("bellchi01", 1.0f);
		Invoke("bellchi02", 1.8f);
		Invoke("bellchi03", 2.4f);
		Invoke("bellchi04", 3.2f);
		Invoke("bellchi05", 3.8f);
		Invoke("bellchi06", 4.6f);
		Invoke("bellchi07", 5.2f);
		Invoke("bellchi08", 6.0f);
		Invoke("bellchi09", 6.6f);
		Invoke("bellchi10", 7.4f);
		Invoke("bellchi11", 8.0f);
		Invoke("bellchi12", 8.8f);
		Invoke("bellchi13", 9.4f);
		Invoke("bellchi14", 10.2f);
		Invoke("bellchi15", 10.8f);
		Invoke("bellchi16", 11.6f);
		Invoke("bellchi17", 12.2f);
		Invoke("bellchi18", 12.8f);
		// The guard opens at 13.8 s, 1 s after the last sink starts at 12.8 s. Callbacks with odd
		// numbers raise the character and even ones lower it.
		Invoke("bellchi19", 13.8f);
}
		}
	}

	/// <summary>
	/// Each rising step uses a zero-length tween to y −5 at a spot and then a 0.3 s tween up to y
	/// −3.5. A BigSplash2 prefab is spawned at y −0.24 and SE_024 is played. The spots (x, z) in
	/// order are (0, −15.5), (1.9, −7.5), (1.9, −11.5), (0, −11.5), (−1.9, −11.5), (−1.9, −7.5),
	/// (1.9, −7.5), (−1.9, −7.5) and (0, −11.5).
	/// </summary>
	void bellchi01(){
		gohachiro.transform.DOLocalMove(new Vector3(0f,-5f,-15.5f),0f);
		gohachiro.transform.DOLocalMove(new Vector3(0f,-3.5f,-15.2f),0.3f);
		var Splasho =Resources.Load("BigSplash2") as GameObject;
		// The splash takes world coordinates from Instantiate, while the character's moves are
		// local positions.
		Instantiate(Splasho, new Vector3(0, -0.24f, -15.5f), Quaternion.identity);
		SoundManegers.SendMessage("SE_024");
	}
/// <summary>
/// Each lowering step sinks back to y −5 over 0.5 s at the current spot. It starts 0.8 s after its
/// matching rise, except the last, which starts 0.6 s after.
/// </summary>
void bellchi02(){
		gohachiro.transform.DOLocalMove(new Vector3(0f,-5f,-15.2f),0.5f);
}
void bellchi03(){
		gohachiro.transform.DOLocalMove(new Vector3(1.9f,-5f,-7.5f),0f);
		gohachiro.transform.DOLocalMove(new Vector3(1.9f,-3.5f,-7.5f),0.3f);
		var Splasho01 =Resources.Load("BigSplash2") as GameObject;
		Instantiate(Splasho01, new Vector3(1.9f, -0.24f, -7.5f), Quaternion.identity);
		SoundManegers.SendMessage("SE_024");
	}
void bellchi04(){
		gohachiro.transform.DOLocalMove(new Vector3(1.9f,-5f,-7.5f),0.5f);
}
void bellchi05(){
		gohachiro.transform.DOLocalMove(new Vector3(1.9f,-5f,-11.5f),0f);
		gohachiro.transform.DOLocalMove(new Vector3(1.9f,-3.5f,-11.5f),0.3f);
		var Splasho02 =Resources.Load("BigSplash2") as GameObject;
		Instantiate(Splasho02, new Vector3(1.9f, -0.24f, -11.5f), Quaternion.identity);
		SoundManegers.SendMessage("SE_024");
	}
void bellchi06(){
		gohachiro.transform.DOLocalMove(new Vector3(1.9f,-5f,-11.5f),0.5f);
}
void bellchi07(){
		gohachiro.transform.DOLocalMove(new Vector3(0f,-5f,-11.5f),0f);
		gohachiro.transform.DOLocalMove(new Vector3(0f,-3.5f,-11.5f),0.3f);
		var Splasho03 =Resources.Load("BigSplash2") as GameObject;
		Instantiate(Splasho03, new Vector3(0, -0.24f, -11.5f), Quaternion.identity);
		SoundManegers.SendMessage("SE_024");
	}
void bellchi08(){
		gohachiro.transform.DOLocalMove(new Vector3(0f,-5f,-11.5f),0.5f);
}
void bellchi09(){
		gohachiro.transform.DOLocalMove(new Vector3(-1.9f,-5f,-11.5f),0f);
		gohachiro.transform.DOLocalMove(new Vector3(-1.9f,-3.5f,-11.5f),0.3f);
		var Splasho04 =Resources.Load("BigSplash2") as GameObject;
		Instantiate(Splasho04, new Vector3(-1.9f, -0.24f, -11.5f), Quaternion.identity);
		SoundManegers.SendMessage("SE_024");
	}
void bellchi10(){
		gohachiro.transform.DOLocalMove(new Vector3(-1.9f,-5f,-11.5f),0.5f);
}
void bellchi11(){
		gohachiro.transform.DOLocalMove(new Vector3(-1.9f,-5f,-7.5f),0f);
		gohachiro.transform.DOLocalMove(new Vector3(-1.9f,-3.5f,-7.5f),0.3f);
		var Splasho05 =Resources.Load("BigSplash2") as GameObject;
		Instantiate(Splasho05, new Vector3(-1.9f, -0.24f, -7.5f), Quaternion.identity);
		SoundManegers.SendMessage("SE_024");
	}
void bellchi12(){
		gohachiro.transform.DOLocalMove(new Vector3(-1.9f,-5f,-7.5f),0.5f);
}
void bellchi13(){
		gohachiro.transform.DOLocalMove(new Vector3(1.9f,-5f,-7.5f),0f);
		gohachiro.transform.DOLocalMove(new Vector3(1.9f,-3.5f,-7.5f),0.3f);
		var Splasho06 =Resources.Load("BigSplash2") as GameObject;
		Instantiate(Splasho06, new Vector3(1.9f, -0.24f, -7.5f), Quaternion.identity);
		SoundManegers.SendMessage("SE_024");
	}
void bellchi14(){
		gohachiro.transform.DOLocalMove(new Vector3(1.9f,-5f,-7.5f),0.5f);
}
void bellchi15(){
		gohachiro.transform.DOLocalMove(new Vector3(-1.9f,-5f,-7.5f),0f);
		gohachiro.transform.DOLocalMove(new Vector3(-1.9f,-3.5f,-7.5f),0.3f);
		var Splasho07 =Resources.Load("BigSplash2") as GameObject;
		Instantiate(Splasho07, new Vector3(-1.9f, -0.24f, -7.5f), Quaternion.identity);
		SoundManegers.SendMessage("SE_024");
	}
void bellchi16(){
		gohachiro.transform.DOLocalMove(new Vector3(-1.9f,-5f,-7.5f),0.5f);
}
void bellchi17(){
		gohachiro.transform.DOLocalMove(new Vector3(0f,-5f,-11.5f),0f);
		gohachiro.transform.DOLocalMove(new Vector3(0f,-3.5f,-11.5f),0.3f);
		var Splasho08 =Resources.Load("BigSplash2") as GameObject;
		Instantiate(Splasho08, new Vector3(0, -0.24f, -11.5f), Quaternion.identity);
		SoundManegers.SendMessage("SE_024");
	}
void bellchi18(){
		gohachiro.transform.DOLocalMove(new Vector3(0f,-5f,-11.5f),0.5f);
}
/// <summary>
/// Reached 13.8 s after the bell. Until then every bell call is ignored.
/// </summary>
void bellchi19(){
			bellflug=false;
		}

	/// <summary>
	/// Zooms the camera to the close view in 0.5 s. The back arrow turns on at 0.3 s, before the
	/// move ends.
	/// </summary>
	void toub01(){
		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(-3.34f, 2.3f, -8.9f),0.5f);
		MainCamera.transform.DORotate(new Vector3(0f, 0f, 0f),0.5f,RotateMode.Fast);
		Invoke("YajiActive", 0.3f);
	}

void YajiActive(){

    BackYajirishi.gameObject.SetActive(true);

}

/// <summary>
/// Sends the camera back to the overview pose at (0, 2, −27) with a 3° tilt and hides the arrow at
/// once.
/// </summary>
public void CameraBackes(){
		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(0f, 2f, -27f),0.5f);
		MainCamera.transform.DORotate(new Vector3(3f, 0f, 0f),0.5f,RotateMode.Fast);

    BackYajirishi.gameObject.SetActive(false);

}






	/// <summary>
	/// Sends "stageclear" to the camera only if clearfluger ran earlier. Otherwise it does nothing.
	/// </summary>
	void cleargra(){
		if(clearflug){
		MainCamera.SendMessage("stageclear");
	}
	}

	void clearfluger(){
		clearflug = true;
	}

	/// <summary>
	/// Each ItemSelect toggles its slot. From idle it first clears every other selection and then
	/// marks this one and moves the frame. When already selected it only deselects. The frame's x
	/// goes −420, −210, 0, 210, 420 for slots 1–5.
	/// </summary>
	public void ItemSelect01m(){
		if(Item01==1){
			Sentakukaijyo();
			Item01=2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420, -33, 0);
		}else if(Item01==2){
            Sentakukaijyo();
        }
	}
	public void ItemSelect02m(){
		if(Item02==1){
			Sentakukaijyo();
			Item02=2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210, -33, 0);
		}else if(Item02==2){
            Sentakukaijyo();
        }
	}
	public void ItemSelect03m(){
		if(Item03==1){
			Sentakukaijyo();
			Item03=2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -33, 0);
			// The remote rises to y −0.58 only while slot 3 is selected. Sentakukaijyo lowers it
			// again to y −3.
			Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f, Rimokon.transform.localPosition.z), 0.35f);
		}else if(Item03==2){
            Sentakukaijyo();
        }
	}
	/// <summary>
	/// The two ifs run one after the other. A selection cleared in the first pair ends at 1, so the
	/// second pair does nothing. Slot 4 in state 4 toggles to 5 and back, and state 6 ignores the
	/// call.
	/// </summary>
	public void ItemSelect04m(){
		if(Item04==1){
			Sentakukaijyo();
			Item04=2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210, -33, 0);
		}else if(Item04==2){
            Sentakukaijyo();
        }
		if(Item04==4){
			Sentakukaijyo();
			Item04=5;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210, -33, 0);
		}else if(Item04==5){
            Sentakukaijyo();
        }

	}
	public void ItemSelect05m(){
		if(Item05==1){
			Sentakukaijyo();
			Item05=2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420, -33, 0);
		}else if(Item05==2){
            Sentakukaijyo();
        }
	}

	/// <summary>
	/// Deselects everything. It hides the frame off‑screen at y −1000, lowers the remote and maps
	/// each selected code back to its idle code. Item04 returns to 4 instead of 1 when the changed
	/// item was selected.
	/// </summary>
	void Sentakukaijyo(){
		SoundManegers.SendMessage("SE_001");
		itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000, 0f);
		Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3f, Rimokon.transform.localPosition.z), 0.35f);
			if(Item01==2){
					Item01=1;
			}if(Item02==2){
					Item02=1;
			}if(Item03==2){
					Item03=1;
			}if(Item04==2){
					Item04=1;
			}if(Item04==5){
					Item04=4;
			}if(Item05==2){
					Item05=1;
			}
	}

}
