/*
 * Runs a stage with two chained puzzles, a handle sequence and a ball ordering, plus the shared
 * camera and item-bar handling. Pulling the four handles in the order 1, 4, 3, 2 advances the
 * `tottehen` counter; the fourth correct pull locks all handles and schedules `Sadou00`–`Sadou05`.
 * Those methods drop five pieces into place and finally unlock the `toub01` close-up. Separately,
 * `Drugend` compares the four balls' heights and sets `sigflug`, and the lever in `handlec1` opens
 * the door only while that flag is true. The item-bar methods behave as in the sibling stage.
 */
using UnityEngine;
using DG.Tweening;

public class Stage25 : MonoBehaviour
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
	/// Slot codes: 0 makes the select method ignore the slot, 1 lets it be selected, 2 marks it as
	/// the current selection.
	/// </summary>
	private int Item01 = 1;
	private int Item02 = 1;
	private int Item03 = 1;
	private int Item04 = 0;
	private int Item05 = 1;
	
	private bool clearflug;
	
	bool doorslideflug;
	
	/// <summary>
	/// Per-handle locks held from the press until 0.7 seconds later, so a handle cannot be
	/// re-pulled mid-animation.
	/// </summary>
	bool totte_active1;
	bool totte_active2;
	bool totte_active3;
	bool totte_active4;
	private GameObject Totte01;
	private GameObject Totte02;
	private GameObject Totte03;
	private GameObject Totte04;

	/// <summary>
	/// Number of correct handle pulls so far, from 0 to 4; a wrong pull resets it to 0.
	/// </summary>
	private int tottehen;
	/// <summary>
	/// Set once the sequence completes and never cleared in this class, so all four handles stay
	/// unresponsive afterwards.
	/// </summary>
	private bool tottehenAc;
	
	private GameObject tama1;
	private GameObject tama2;
	private GameObject tama3;
	private GameObject tama4;
	
	private GameObject signl;
	
	/// <summary>
	/// Result of the last `Drugend` check; true only when the balls were found in the required
	/// height order.
	/// </summary>
	private bool sigflug;
	
	/// <summary>
	/// `bar1` remembers which way the lever last swung and flips on each pull. `bar2` locks the
	/// lever during a pull and stays set after a successful pull.
	/// </summary>
	private bool bar1;
	private bool bar2;
	

	// Start is called before the first frame update
	void Start()
	{
		BackYajirishi = GameObject.Find("BackYajirishi");
		// The back arrow starts hidden and is shown by `toub01` after its camera move.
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

		
		Totte01 = GameObject.Find("totte01");
		Totte02 = GameObject.Find("totte02");
		Totte03 = GameObject.Find("totte03");
		Totte04 = GameObject.Find("totte04");
		
		tama1 = GameObject.Find("Tamatama1");
		tama2 = GameObject.Find("Tamatama2");
		tama3 = GameObject.Find("Tamatama3");
		tama4 = GameObject.Find("Tamatama4");
		
		signl = GameObject.Find("signal01");
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	/// <summary>
	/// Checks the balls' local heights for the strict order `tama1` &lt; `tama4` &lt; `tama3` &lt;
	/// `tama2`. For example, heights 1, 4, 3, 2 for `tama1`–`tama4` pass (1 &lt; 2 &lt; 3 &lt; 4).
	/// Equal heights fail, because every comparison is strict.
	/// </summary>
	void Drugend() {
		if (tama1.transform.localPosition.y < tama4.transform.localPosition.y) {
			if (tama4.transform.localPosition.y < tama3.transform.localPosition.y) {
				if (tama3.transform.localPosition.y < tama2.transform.localPosition.y) {
// Only success plays a sound; it turns the signal green and arms the lever.
SoundManegers.SendMessage("SE_011");
signl.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1.0f);
sigflug = true;
				} else {
				// Every failing branch sets the same dark red and disarms the lever, so an earlier
				// success is undone whenever the balls are rearranged out of order.
				signl.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0.0f, 0f, 1.0f);
sigflug = false;
}
			} else {
			signl.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0.0f, 0f, 1.0f);
sigflug = false;
}
		} else {
		signl.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0.0f, 0f, 1.0f);
sigflug = false;
}
	}
	
	/// <summary>
	/// Swings the lever to -35 or +35 degrees, alternating each pull, and evaluates the signal 0.2
	/// seconds later. Pulls made while `bar2` is set are ignored.
	/// </summary>
	void handlec1() {
		if (bar2 == false) {
			bar2 = true;
		if(bar1 == false) {
			bar1 = true;
			GameObject.Find("handlec1").transform.DOLocalRotate(new Vector3(0.0f, 0.0f, -35.0f), 0.4f,RotateMode.Fast);
			SoundManegers.SendMessage("SE_011");
			Invoke("handlec1chi" ,0.2f);
		}else {
			bar1 = false;
			GameObject.Find("handlec1").transform.DOLocalRotate(new Vector3(0.0f, 0.0f, 35.0f), 0.4f, RotateMode.Fast);
			SoundManegers.SendMessage("SE_011");
			Invoke("handlec1chi" ,0.2f);
	
		}
		}
	}
	
	/// <summary>
	/// Reads `sigflug` at this moment, not at the moment of the click. On success it opens the door
	/// and disables the colliders of the balls and the lever, which freezes the puzzle; `bar2` is
	/// left set.
	/// </summary>
	void handlec1chi() {
		if (sigflug == true) {
		doorslideflug = true;
			MainCamera.SendMessage("doorslider");
			
			GameObject.Find("Tamatama1").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Tamatama2").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Tamatama3").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("Tamatama4").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("handlec1").GetComponent<BoxCollider>().enabled = false;
			
			
		}else {
			// On failure the lever is unlocked 0.22 seconds later, so it can be pulled again about
			// 0.42 seconds after the previous pull.
			Invoke("handlec1chi2" , 0.22f);
		}
	}
	
	void handlec1chi2() {
		bar2 = false;
	}
	
	/// <summary>
	/// First handle of the sequence: from 0 or 1 it sets the counter to 1, so repeating it does no
	/// harm. From 2 or 3 it resets the counter to 0, and the player must pull it once more to start
	/// over.
	/// </summary>
	void totte01() {
		if (!totte_active1 && !tottehenAc) {
			totte_active1 = true;
			
			SoundManegers.SendMessage("SE_004");
			Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 2.6f, Totte01.transform.localPosition.z), 0.15f);
		
			if(tottehen == 0 || tottehen == 1) {
				tottehen = 1;
			}else {
				tottehen = 0;
			}
			
			Invoke("TotteChi1" , 0.5f);

		}
		
	}
	/// <summary>
	/// Last handle of the sequence: only a counter of 3 completes it. Completion locks all handles
	/// and schedules the drop sequence at half-second steps from 0.2 to 2.7 seconds.
	/// </summary>
	void totte02() {
		if (!totte_active2 && !tottehenAc) {
			totte_active2 = true;
			
			SoundManegers.SendMessage("SE_004");
			Totte02.transform.DOLocalMove(new Vector3(Totte02.transform.localPosition.x, 2.6f, Totte02.transform.localPosition.z), 0.15f);
		
			if(tottehen == 3) {
				tottehen = tottehen + 1;
				tottehenAc = true;
				
				// `Sadou05` comes last because it re-enables the close-up; triggering it earlier
				// would expose `toub01` while pieces are still dropping.
				Invoke("Sadou00" , 0.2f);
				Invoke("Sadou01" , 0.7f);
				Invoke("Sadou02" , 1.2f);
				Invoke("Sadou03" , 1.7f);
				Invoke("Sadou04" , 2.2f);
				Invoke("Sadou05" , 2.7f);
				
			}else {
				tottehen = 0;
			}
			
			// The return animation is scheduled even after completion, so this handle still
			// springs back although no handle responds afterwards.
			Invoke("TotteChi2" , 0.5f);

		}
		
	}
	/// <summary>
	/// Third handle of the sequence: it advances the counter only from 2 to 3. For example, the
	/// pulls 1, 4, 3 give counter values 1, 2 and 3.
	/// </summary>
	void totte03() {
		if (!totte_active3 && !tottehenAc) {
			totte_active3 = true;
			
			SoundManegers.SendMessage("SE_004");
			Totte03.transform.DOLocalMove(new Vector3(Totte03.transform.localPosition.x, 2.6f, Totte03.transform.localPosition.z), 0.15f);
		
			if(tottehen == 2) {
				tottehen = tottehen + 1;
			}else {
				tottehen = 0;
			}
			
			Invoke("TotteChi3" , 0.5f);

		}
		
	}
	/// <summary>
	/// Second handle of the sequence: it advances the counter only from 1 to 2; any other value
	/// resets it to 0.
	/// </summary>
	void totte04() {
		if (!totte_active4 && !tottehenAc) {
			totte_active4 = true;
			
			SoundManegers.SendMessage("SE_004");
			Totte04.transform.DOLocalMove(new Vector3(Totte04.transform.localPosition.x, 2.6f, Totte04.transform.localPosition.z), 0.15f);
		
			if(tottehen == 1) {
				tottehen = tottehen + 1;
			}else {
				tottehen = 0;
			}
			
			Invoke("TotteChi4" , 0.5f);

		}
		
	}

	/// <summary>
	/// Each handle returns to local y 3.2, above the pressed y of 2.6, and its lock is cleared 0.2
	/// seconds later, once the 0.15-second tween is done.
	/// </summary>
	void TotteChi1() {
		Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.2f, Totte01.transform.localPosition.z), 0.15f);
		
		Invoke("TotteChi1ac" , 0.2f);
	}
	void TotteChi2() {
		Totte02.transform.DOLocalMove(new Vector3(Totte02.transform.localPosition.x, 3.2f, Totte02.transform.localPosition.z), 0.15f);
		Invoke("TotteChi2ac" , 0.2f);
	}
	void TotteChi3() {
		Totte03.transform.DOLocalMove(new Vector3(Totte03.transform.localPosition.x, 3.2f, Totte03.transform.localPosition.z), 0.15f);
		Invoke("TotteChi3ac" , 0.2f);
	}
	void TotteChi4() {
		Totte04.transform.DOLocalMove(new Vector3(Totte04.transform.localPosition.x, 3.2f, Totte04.transform.localPosition.z), 0.15f);
		Invoke("TotteChi4ac" , 0.2f);
	}
	void TotteChi1ac() {
			totte_active1 = false;
			
		}
		void TotteChi2ac() {
			totte_active2 = false;
			
		}
		void TotteChi3ac() {
			totte_active3 = false;
			
		}
		void TotteChi4ac() {
			totte_active4 = false;
			
		}
		
		
		
		/// <summary>
		/// Plays the opening sound of the drop sequence, before any piece moves.
		/// </summary>
		void Sadou00() {
			SoundManegers.SendMessage("SE_011");
		}
		
		/// <summary>
		/// `Sadou01` to `Sadou05` each sink one numbered piece to local y -12 over 0.3 seconds,
		/// play a sound, and spawn a splash effect.
		/// </summary>
		void Sadou01() {
			SoundManegers.SendMessage("SE_024");
			GameObject g = GameObject.Find("hashimove01");

g.transform.DOLocalMove(new Vector3(g.transform.localPosition.x, -12.0f, g.transform.localPosition.z), 0.3f);
GameObject prefab = (GameObject)Resources.Load("BigSplash2");
// The splash is placed at height -0.39, using the piece's local x and z taken before the tween has
// moved it; because the tween only changes y, those values are the same at both ends.
Instantiate(prefab, new Vector3(g.transform.localPosition.x, -0.39f, g.transform.localPosition.z), Quaternion.identity);
		}
		
		void Sadou02() {
			SoundManegers.SendMessage("SE_024");
			GameObject g = GameObject.Find("hashimove02");

g.transform.DOLocalMove(new Vector3(g.transform.localPosition.x, -12.0f, g.transform.localPosition.z), 0.3f);
GameObject prefab = (GameObject)Resources.Load("BigSplash2");
Instantiate(prefab, new Vector3(g.transform.localPosition.x, -0.39f, g.transform.localPosition.z), Quaternion.identity);
		}
		void Sadou03() {
			SoundManegers.SendMessage("SE_024");
			GameObject g = GameObject.Find("hashimove03");

g.transform.DOLocalMove(new Vector3(g.transform.localPosition.x, -12.0f, g.transform.localPosition.z), 0.3f);
GameObject prefab = (GameObject)Resources.Load("BigSplash2");
Instantiate(prefab, new Vector3(g.transform.localPosition.x, -0.39f, g.transform.localPosition.z), Quaternion.identity);
		}
		void Sadou04() {
			SoundManegers.SendMessage("SE_024");
			GameObject g = GameObject.Find("hashimove04");

g.transform.DOLocalMove(new Vector3(g.transform.localPosition.x, -12.0f, g.transform.localPosition.z), 0.3f);
GameObject prefab = (GameObject)Resources.Load("BigSplash2");
Instantiate(prefab, new Vector3(g.transform.localPosition.x, -0.39f, g.transform.localPosition.z), Quaternion.identity);

		}
		/// <summary>
		/// The last step also enables the close-up trigger's collider and removes its blocker
		/// object, so the close-up can only be opened after the full sequence.
		/// </summary>
		void Sadou05() {
			SoundManegers.SendMessage("SE_024");
			GameObject g = GameObject.Find("hashimove05");

g.transform.DOLocalMove(new Vector3(g.transform.localPosition.x, -12.0f, g.transform.localPosition.z), 0.3f);
GameObject prefab = (GameObject)Resources.Load("BigSplash2");
Instantiate(prefab, new Vector3(g.transform.localPosition.x, -0.39f, g.transform.localPosition.z), Quaternion.identity);
		
GameObject.Find("toub01").GetComponent<BoxCollider>().enabled = true;
Destroy(GameObject.Find("toub01blocker"));
		}
	
	/// <summary>
	/// Moves the camera into the close-up over 0.5 seconds; the back arrow appears at 0.3 seconds.
	/// </summary>
	void toub01(){
		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(0f, 1.5f, -10.5f ) , 0.5f);
		MainCamera.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f,RotateMode.Fast);
		Invoke("YajiActive", 0.3f);
	}
	
	void YajiActive() {
		BackYajirishi.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Returns the camera to the default view with a 3-degree tilt and hides the back arrow
	/// immediately.
	/// </summary>
	public void CameraBackes() {
		SoundManegers.SendMessage("SE_001");
		
		MainCamera.transform.DOLocalMove(new Vector3( 0f ,2.0f ,-27.0f ) , 0.5f);
		MainCamera.transform.DORotate(new Vector3(3.0f, 0f, 0f), 0.5f,RotateMode.Fast);
		BackYajirishi.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Sends the stage-clear message only after `clearfluger` has set the flag.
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
	/// Toggles slot 1: from state 1 it clears all selections, marks this slot and places the frame
	/// at x -420; from state 2 it only clears. The clearing has to come before marking, or it would
	/// undo the mark.
	/// </summary>
	public void ItemSelect01m() {
		if (Item01 == 1) {
			Sentakukaijyo();
			Item01 = 2;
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
	/// `Item04` starts at 0, so this method does nothing until something else sets it to 1.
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
	/// Plays the click sound, moves the frame off-screen to y -1000, and turns any slot in state 2
	/// back to state 1, leaving at most one selection at a time.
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
