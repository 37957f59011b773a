/*
 * Runs one puzzle room. Start looks up its scene objects by name, and each action then runs as a
 * handler followed by a delayed follow-up step through Invoke, so that tweens finish before state
 * changes. Item01 tracks the first inventory item through four states: 0 not held, 1 held, 2
 * selected and 3 used. Opening the lid and then the inner lid exposes the item, and using it on
 * toub02 sets state 3. Only in state 3 do the two buttons advance cnt. When cnt reaches 8, the
 * buttons lock, the item returns to slot one and the camera is told to slide the door.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Stage35 : MonoBehaviour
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
    /// Starts at 0, so ItemSelect01m ignores slot one until suppon sets 1. The value 2 means
    /// selected and 3 means used on toub02. Slots two to five start at 1, already held.
    /// </summary>
    private int Item01;
    private int Item02 = 1;
    private int Item03 = 1;
    private int Item04 = 1;
    private int Item05 = 1;
    /// <summary>
    /// Set by clearfluger and read by cleargra, which reports the clear only after it is set.
    /// </summary>
    private bool clearflug;
    /// <summary>
    /// Becomes true once the button code is entered. After that btnb01chi stops spinning the door.
    /// </summary>
    private bool doorslideflug;

	GameObject Rimokon;
    GameObject rb1;
    GameObject rb2;
    GameObject rb3;
    GameObject rb4;
    GameObject rb5;

    /// <summary>
    /// Per-button locks for the remote, held for the 0.25 s that a button shows its orange flash.
    /// </summary>
    private bool rbfg1;
    private bool rbfg2;
    private bool rbfg3;
    private bool rbfg4;
    private bool rbfg5;
    /// <summary>
    /// Progress through the button code. From 1, the presses 01, 01, 01, 02, 02, 01, 01 step it 2,
    /// 3, 4, 5, 6, 7, 8. A wrong press drops it to 0 or 1.
    /// </summary>
    private int cnt = 1;
    GameObject BackYajirishi;
    GameObject btnb01n;
    GameObject btnb02n;
    /// <summary>
    /// One lock shared by both buttons. It is set on press and cleared only in btnpushfchi, so
    /// presses cannot overlap a door spin.
    /// </summary>
    private bool btn0fl;

    void Start()
    {
        BackYajirishi = GameObject.Find("BackYajirishi");
        // Hidden until toub01 zooms the camera in; CameraBackes hides it again.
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
       

     



    }


    void Update()
    {
      






    }


    /// <summary>
    /// The press tween runs 0.08 s down, and the release step follows 0.12 s later. Together with
    /// the 0.61 s spin, the lock holds for about 0.73 s.
    /// </summary>
    private void btnb01()
    {
    if(!btn0fl) {
			btn0fl = true;
            SoundManegers.SendMessage("SE_001");
        btnb01n.transform.DOLocalMove(new Vector3(0f, -0.25f, 0f), 0.08f, false);
        Invoke("btnb01chi", 0.12f);
    }
    }
    private void btnb01chi()
    {
        btnb01n.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.08f, false);
        SoundManegers.SendMessage("SE_004");
        // The code only counts while the item sits in state 3, so presses made before using it
        // change nothing.
        if (Item01 == 3)
        {
            // btnb01 is the correct press at steps 1, 2, 3, 6 and 7. At 4 or 5 it sends cnt to 0,
            // from which btnb02 can only restart at 1.
            if (cnt == 1 || cnt == 2 || cnt == 3 || cnt == 6 || cnt == 7)
            { cnt++; }
            else
            { cnt = 0; }
        }
        // Once the door is opened, this button neither spins the door nor schedules btnpushfchi.
        if (doorslideflug == false)
        {
            dooors.transform.DOLocalRotate(new Vector3(0f, 0f, 360f), 0.6f, RotateMode.LocalAxisAdd);
            Invoke("btnpushfchi", 0.61f);
        }

    }
    private void btnb02()
    {
        if(!btn0fl) {
			btn0fl = true;
            SoundManegers.SendMessage("SE_001");
        btnb02n.transform.DOLocalMove(new Vector3(0f, -0.25f, 0f), 0.08f, false);
        Invoke("btnb02chi", 0.12f);
    }
    }
    private void btnb02chi()
    {
        btnb02n.transform.DOLocalMove(new Vector3(0f, 0f, 0f), 0.08f, false);
        SoundManegers.SendMessage("SE_004");
        if (Item01 == 3)
        {
            // btnb02 is correct only at steps 4 and 5. Anywhere else, including 0, it restarts the
            // count at 1, so a fresh attempt begins right away.
            if (cnt == 0 || cnt == 1)
            { cnt = 1; }
            else if (cnt == 4 || cnt == 5)
            { cnt++; }

            else
            { cnt = 1; }
        }
        // The spin is -360 degrees, the reverse of btnb01. btnpushfchi runs 0.01 s after it ends.
        dooors.transform.DOLocalRotate(new Vector3(0f, 0f, -360f), 0.6f, RotateMode.LocalAxisAdd);
        Invoke("btnpushfchi", 0.61f);

    }

    private void btnpushfchi()
    {
        // cnt reaches 8 only on the seventh correct press, btnb01 at 7, which is the only press
        // that can complete the code.
        if (cnt == 8)
        {
            SoundManegers.SendMessage("SE_011");
            doorslideflug = true;
        GameObject.Find ("btnb01").GetComponent<SphereCollider> ().enabled = false;
        GameObject.Find ("btnb02").GetComponent<SphereCollider> ().enabled = false;
        SoundManegers.SendMessage("SE_007");
        // Children are detached first because destroying suppon2 would otherwise destroy them with
        // it.
        GameObject.Find("suppon2").transform.DetachChildren();
        GameObject.Destroy(GameObject.Find("suppon2"));
        // The item returns to held at full opacity, from its dimmed used state.
        Item01 = 1;
        itemwaku01.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        Invoke("doorsliderchi", 0.3f);
        }
		// Cleared on every call, so the buttons unlock whether or not the code matched.
		btn0fl = false;
    }
    private void doorsliderchi()
    {
        MainCamera.SendMessage("doorslider");
    }
    private void handletoub()
    {
        // The lid opens only once. The inner lid's collider is enabled 0.45 s later, so it cannot
        // be tapped before the lid is open; nakabuta then chains the same way to suppon.
        GameObject.Find("handletoub").GetComponent<BoxCollider>().enabled = false;
        SoundManegers.SendMessage("SE_011");
        GameObject.Find("futa").transform.DOLocalRotate(new Vector3(-90.0f, 0f, 0f), 0.5f, RotateMode.Fast).SetEase(Ease.OutBounce);
        Invoke("handletoubchi", 0.45f);


    }
    private void handletoubchi()
    {
        SoundManegers.SendMessage("SE_008");
        GameObject.Find("nakabuta").GetComponent<BoxCollider>().enabled = true;
    }
    private void nakabuta()
    {
        SoundManegers.SendMessage("SE_004");
        GameObject.Find("nakabuta").GetComponent<BoxCollider>().enabled = false;

        GameObject.Find("futa2").transform.DOLocalRotate(new Vector3(-90.0f, 0f, 0f), 0.5f, RotateMode.Fast).SetEase(Ease.OutBounce);
        Invoke("nakabutachi", 0.45f);

    }
    private void nakabutachi()
    {
        SoundManegers.SendMessage("SE_008");

        GameObject.Find("suppon").GetComponent<BoxCollider>().enabled = true;
    }
    private void suppon()
    {
        SoundManegers.SendMessage("SE_007");
        // Taking the item moves slot one from 0 to 1, which makes ItemSelect01m respond.
        Item01 = 1;
        itemwaku01.SendMessage("ChangeSp01");
        itemwaku01.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        Destroy(GameObject.Find("suppon"));
        // toub01 is removed with the item, so the zoom view cannot be reopened afterwards.
        Destroy(GameObject.Find("toub01"));
    }
    private void toub02()
    {
        // Acts only while the item is selected. Tapping with it held but unselected does nothing.
        if (Item01 == 2)
        {
            Item01 = 3;
            SoundManegers.SendMessage("SE_004");
            itemwaku01.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
            // Hides the frame at y -1000, as Sentakukaijyo does, but without its reset that would
            // turn state 3 back.
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);

            Destroy(GameObject.Find("toub02"));
            Destroy(GameObject.Find("iwadami"));




            GameObject supon = GameObject.Find("suppon2");

            // Places suppon2 in the scene once the item is used. btnpushfchi later destroys it.
            supon.transform.localPosition = new Vector3(-1.414f, 0.9f, -18.66f);
        }
    }


    private void toub01()
    {
        SoundManegers.SendMessage("SE_001");

        // Zooms toward the 0.5 s camera target; the back arrow appears at 0.3 s, partway through
        // the move.
        MainCamera.transform.DOLocalMove(new Vector3(0.4f, 2.8f,-17f), 0.5f, false);
        MainCamera.transform.DORotate(new Vector3(35f, 20f, 0f), 0.5f, RotateMode.Fast);
        Invoke("YajiActive", 0.3f);


    }
    private void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);

    }
    /// <summary>
    /// Restores the camera to the same position and angle used for the room view.
    /// </summary>
    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0, 2, -27), 0.5f, false);
        MainCamera.transform.DORotate(new Vector3(3, 0, 0), 0.5f, RotateMode.Fast);

        BackYajirishi.gameObject.SetActive(false);


    }













    /// <summary>
    /// Each remote button flashes orange, locks itself, and returns to gray after 0.25 s through
    /// its rimobtnchi partner.
    /// </summary>
    private void rimobtn1()
	{
        if (rbfg1 == false)
        {
            rbfg1 = true;
            SoundManegers.SendMessage("SE_001");
            rb1.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi1", 0.25f);

        }


	}
	private void rimobtn2()
	{
        if (rbfg2 == false)
        {
            rbfg2 = true;
            SoundManegers.SendMessage("SE_001");
            rb2.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi2", 0.25f);

        }


	}
	private void rimobtn3()
	{
        if (rbfg3 == false)
        {
            rbfg3 = true;
            SoundManegers.SendMessage("SE_001");
            rb3.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi3", 0.25f);

        }


	}
	private void rimobtn4()
	{
        if (rbfg4 == false)
        {
            rbfg4 = true;
            SoundManegers.SendMessage("SE_001");
            rb4.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi4", 0.25f);

        }


	}
	private void rimobtn5()
	{
        if (rbfg5 == false)
        {
            rbfg5 = true;
            SoundManegers.SendMessage("SE_001");
            rb5.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi5", 0.25f);

        }


	}
	private void rimobtnchi1()
	{
        rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
        rbfg1 = false;

    }
	private void rimobtnchi2()
	{
        rb2.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
        rbfg2 = false;

    }
	private void rimobtnchi3()
	{
        rb3.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
        rbfg3 = false;

    }
	private void rimobtnchi4()
	{
        rb4.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
        rbfg4 = false;

    }
	private void rimobtnchi5()
	{
        rb5.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
        rbfg5 = false;

    }


    /// <summary>
    /// Reports the stage clear only if clearfluger ran earlier.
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
    /// State 1 selects the item, and state 2 deselects it. States 0 and 3 are ignored.
    /// Sentakukaijyo runs first so that only one slot is selected at a time.
    /// </summary>
    public void ItemSelect01m()
    {
        if (Item01 == 1)
        {
            Sentakukaijyo();
			Item01 = 2;
			// The frame x for slots one to five is -420, -210, 0, 210 and 420, with the same y of
			// -33.
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (-420f, -33f, 0f);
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
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (-210f, -33f, 0f);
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
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0f, -33f, 0f);
			// Selecting slot three raises the remote to y -0.58. Sentakukaijyo lowers it to -3 on
			// any deselect or switch.
			Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f, Rimokon.transform.localPosition.z), 0.35f, false);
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
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (210f, -33f, 0f);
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
			itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (420f, -33f, 0f);
		}
        else if (Item05 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Clears every selection. Any slot in state 2 drops to 1, while states 0 and 3 are left
    /// unchanged.
    /// </summary>
    private void Sentakukaijyo()
    {
		SoundManegers.SendMessage("SE_001");
		itemwakuChoice.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0f, -1000f, 0f);

		Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3f, Rimokon.transform.localPosition.z), 0.35f, false);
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
