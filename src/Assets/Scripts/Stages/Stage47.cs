/*
 * Runs one puzzle stage by caching scene objects by name in Start and then responding to calls of
 * its parameterless methods. Several of these methods are scheduled with Invoke using their names
 * as strings, so renaming one silently breaks its delay. Integer fields track each inventory slot,
 * and selecting the third item raises a remote whose buttons are each debounced. Using the fourth
 * item fades two grime sprites and opens a seven-press button code. Entering the code slides a
 * wall away, after which seven presses of button 1 advance a signal sprite; only then does the
 * lever send the camera its door-slide message, and it does so once.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Stage47 : MonoBehaviour
{
    /// <summary>
    /// Every sound cue in this class is a SendMessage to this object with a cue name such as
    /// SE_001.
    /// </summary>
    private GameObject SoundManegers;
    private GameObject MainCamera;

    private GameObject dooors;
    private GameObject Canvas;

    /// <summary>
    /// Inventory slot images; slots 03 and 04 are the ones changed here, and each is dimmed to
    /// alpha 0.2 once its item is used.
    /// </summary>
    private GameObject itemwaku01;
    private GameObject itemwaku02;
    private GameObject itemwaku03;
    private GameObject itemwaku04;
    private GameObject itemwaku05;

    /// <summary>
    /// Per-slot item state: 0 not yet held, 1 held, 2 selected, 3 used up. Slot 4 starts at 0
    /// because sementoget hands that item out in this stage.
    /// </summary>
    private int Item01 = 1;
    private int Item02 = 1;
    private int Item03 = 1;
    private int Item04;
    private int Item05 = 1;

    /// <summary>
    /// Highlight frame over the selected slot; parking it at y -1000 hides it.
    /// </summary>
    private GameObject itemwakuChoice;

    private bool clearflug;

    /// <summary>
    /// Makes the doorslider message one-shot.
    /// </summary>
    private bool doorslideflug;

    /// <summary>
    /// Remote sits at local y -0.58 while item 3 is selected and at y -3 otherwise.
    /// </summary>
    private GameObject Rimokon;
    private GameObject rb1;
    private GameObject rb2;
    private GameObject rb3;
    private GameObject rb4;
    private GameObject rb5;
    /// <summary>
    /// Per-button lockout flags; while one is true, presses on that button are ignored entirely,
    /// including for the code and for Hit.
    /// </summary>
    private bool rbfg1;
    private bool rbfg2;
    private bool rbfg3;
    private bool rbfg4;
    private bool rbfg5;

    private GameObject BackYajirishi;


    /// <summary>
    /// True from aburi02 until the code is completed; only in that window do buttons 1 to 4 change
    /// rimo.
    /// </summary>
    private bool yogoreotoshi;

    /// <summary>
    /// Progress through the remote code, from 0 to 7; rimobtn2 carries the full traced sequence.
    /// </summary>
    private int rimo;

    /// <summary>
    /// Locks the lever for 0.7 s per pull, from totte01 until TotteChi2.
    /// </summary>
    private bool totte_active;
    private GameObject Totte01;

    /// <summary>
    /// Set once the wall has moved; from then on each accepted button 1 press calls Hit.
    /// </summary>
    private bool contflug;
    private int cont;

    private GameObject sig;
    /// <summary>
    /// Set at the seventh Hit; the lever sends doorslider only after this.
    /// </summary>
    private bool sigflug;


    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns only active objects, so each of these must be active when Start
        // runs; a missing one leaves its field null and its first use throws.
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

        BackYajirishi = GameObject.Find("BackYajirishi");
        // Deactivated only after it is cached, because Find could not locate it once inactive; the
        // later SetActive calls rely on this reference.
        BackYajirishi.gameObject.SetActive(false);

        //----倒れ

        Totte01 = GameObject.Find("totte01");

        sig = GameObject.Find("maruns");
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Lever pull: drops the lever 0.9 units over 0.15 s and raises it 0.5 s later in TotteChi1.
    /// The lock stops a second pull from taking its target from a half-moved position.
    /// </summary>
    void totte01()
    {

        if (totte_active == false)
        {

            totte_active = true;

            SoundManegers.SendMessage("SE_004"); // 倒れる音
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y - 0.9f, Totte01.transform.localPosition.z), 0.15f);
            Invoke("TotteChi1", 0.5f);

        }


    }


    /// <summary>
    /// Runs after the drop tween has finished, so adding 0.9 to the current position returns the
    /// lever to its start. The door message goes out on the first pull after sigflug is set and
    /// never again.
    /// </summary>
    void TotteChi1()
    {
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y + 0.9f, Totte01.transform.localPosition.z), 0.15f);

        if (doorslideflug == false && sigflug == true)
        {
            doorslideflug = true;

            MainCamera.SendMessage("doorslider");
        }

        Invoke("TotteChi2", 0.2f);
    }


    /// <summary>
    /// Releases the lever 0.2 s after it starts rising, so one full pull takes 0.7 s.
    /// </summary>
    void TotteChi2()
    {
        totte_active = false;
    }

    /// <summary>
    /// Opens the lid once: turning off its own collider stops it firing again, and the second sound
    /// at 0.45 s lands just before the 0.5 s rotation ends.
    /// </summary>
    void handletoub()
    {
        GameObject.Find("handletoub").GetComponent<BoxCollider>().enabled = false;

        SoundManegers.SendMessage("SE_011"); // 項目開く音

        GameObject.Find("futa").transform.DOLocalRotate(new Vector3(-100, 0, 0), 0.5f).SetEase(Ease.InQuart);

        Invoke("handletoubchi", 0.45f);
    }

    void handletoubchi()
    {
        SoundManegers.SendMessage("SE_008");
    }


    /// <summary>
    /// Hands out item 4: state 0 becomes 1, the slot gets a new sprite at full opacity, and both
    /// the pickup and the toub03 trigger are destroyed. Item04 is nonzero from here on, which stops
    /// toub02 and CameraBackes from looking them up; Find would return null and GetComponent would
    /// throw.
    /// </summary>
    void sementoget()
    {
        SoundManegers.SendMessage("SE_007"); // 項目ゲット音

        Item04 = 1;

        itemwaku04.SendMessage("ChangeSp01");
        itemwaku04.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

        Destroy(GameObject.Find("sementoget"));
        Destroy(GameObject.Find("toub03"));
    }

    /// <summary>
    /// Acts only while item 4 is selected (state 2); in any other state it does nothing. Use sets
    /// state 3, dims the slot, hides the highlight, spawns a prefab and schedules the two grime
    /// fades 0.6 s apart.
    /// </summary>
    void toub04()
    {
        if (Item04 == 2)
        {
            Item04 = 3;
            SoundManegers.SendMessage("SE_005"); // ドア横移動
            itemwaku04.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);

            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);

            Destroy(GameObject.Find("toub04"));

            // Resources.Load gives null when no such prefab exists under a Resources folder, and
            // Instantiate then throws.
            GameObject sementslider = Resources.Load("sementslider") as GameObject;
            Instantiate(sementslider, new Vector3(-2.5f, 2.5f, -2.9f), Quaternion.identity);

            Invoke("aburi01", 0.6f);
            Invoke("aburi02", 1.2f);



        }

    }

    /// <summary>
    /// Fades the first grime sprite to alpha 0 over 3 s; ToAlpha leaves the RGB values alone.
    /// </summary>
    void aburi01()
    {
        SoundManegers.SendMessage("SE_005"); // 削る音

        SpriteRenderer spRenderer;

        spRenderer = GameObject.Find("yogore1").GetComponent<SpriteRenderer>();
        DOTween.ToAlpha(() => spRenderer.color, color => spRenderer.color = color, 0f, 3f);
    }

    void aburi02()
    {

        // Code input opens 1.2 s after the item is used, as this second fade starts; the fades
        // need not finish first.
        yogoreotoshi = true;

        SpriteRenderer spRenderer;

        spRenderer = GameObject.Find("yogore2").GetComponent<SpriteRenderer>();
        DOTween.ToAlpha(() => spRenderer.color, color => spRenderer.color = color, 0f, 3f);
    }

    /// <summary>
    /// Moves the camera to one close-up over 0.5 s and shows the back arrow 0.3 s in; CameraBackes
    /// undoes the move.
    /// </summary>
    void toub01()
    {
        SoundManegers.SendMessage("SE_001"); // カメラアングル
        MainCamera.transform.DOLocalMove(new Vector3(0.18f, 2.9f, -20.3f), 0.5f); // カメラ移動
        MainCamera.transform.DORotate(new Vector3(35, -30, 0), 0.5f);

        Invoke("YajiActive", 0.3f);

    }

    void toub02()
    {
        SoundManegers.SendMessage("SE_001"); // カメラアングル

        // toub03 is destroyed once the item is taken, so its collider is enabled only while Item04
        // is still 0.
        if (Item04 == 0)
        {
            GameObject.Find("toub03").GetComponent<BoxCollider>().enabled = true;
        }

        MainCamera.transform.DOLocalMove(new Vector3(0.4f, 4f, -10.97f), 0.5f); // カメラ移動
        MainCamera.transform.DORotate(new Vector3(30, 30, 0), 0.5f);
        Invoke("YajiActive", 0.3f);
    }

    /// <summary>
    /// Swaps its own collider for the pickup's, so in this closer view only the pickup responds.
    /// </summary>
    void toub03()
    {
        SoundManegers.SendMessage("SE_001"); // カメラアングル

        GameObject.Find("toub03").GetComponent<BoxCollider>().enabled = false;

        GameObject.Find("sementoget").GetComponent<BoxCollider>().enabled = true;

        MainCamera.transform.DOLocalMove(new Vector3(-0.9f, 3f, -8.7f), 0.5f); // カメラ移動
        MainCamera.transform.DORotate(new Vector3(30, 50, 0), 0.5f);

        Invoke("YajiActive", 0.3f);
    }

    void YajiActive()
    {

        BackYajirishi.gameObject.SetActive(true);


    }

    /// <summary>
    /// Returns the camera to the overview pose and hides the arrow. While the item is untaken it
    /// also disables both colliders, so toub03 and the pickup react only from the zoomed views that
    /// enabled them.
    /// </summary>
    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001"); // カメラアングル

        if (Item04 == 0)
        {
            GameObject.Find("sementoget").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("toub03").GetComponent<BoxCollider>().enabled = false;
        }



        MainCamera.transform.DOLocalMove(new Vector3(0, 1.8f, -27f), 0.5f); // カメラ移動
        MainCamera.transform.DORotate(new Vector3(0, 0, 0), 0.5f);

        BackYajirishi.gameObject.SetActive(false);

    }

    /// <summary>
    /// Example: after the wall moves, the first accepted press of button 1 makes cont 1 and shows
    /// sprite 01. The seventh press shows sprite 07, marks item 3 used, sets sigflug and lowers the
    /// remote 0.6 s later. An eighth press falls to default and changes nothing.
    /// </summary>
    void Hit()
    {

        cont++;

        switch (cont)
        {
            case 1:


                SoundManegers.SendMessage("SE_011"); // 工具看破スイッチ

                sig.SendMessage("ChangeSp01");

                break;
            case 2:

                SoundManegers.SendMessage("SE_011"); // 工具看破スイッチ

                sig.SendMessage("ChangeSp02");

                break;
            case 3:

                SoundManegers.SendMessage("SE_011"); // 工具看破スイッチ

                sig.SendMessage("ChangeSp03");

                break;
            case 4:

                SoundManegers.SendMessage("SE_011"); // 工具看破スイッチ

                sig.SendMessage("ChangeSp04");

                break;
            case 5:

                SoundManegers.SendMessage("SE_011"); // 工具看破スイッチ

                sig.SendMessage("ChangeSp05");

                break;
            case 6:

                SoundManegers.SendMessage("SE_011"); // 工具看破スイッチ

                sig.SendMessage("ChangeSp06");

                break;
            case 7:

                sig.SendMessage("ChangeSp07");

                SoundManegers.SendMessage("SE_011"); // 工具看破スイッチ

                // ItemSelect03m matches only states 1 and 2, so after this the slot can no longer
                // be selected.
                Item03 = 3;

                itemwaku03.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);

                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);

                Invoke("rimosage", 0.6f);

                sigflug = true;


                break;

            default:
                break;
        }

    }

    /// <summary>
    /// Matches Sentakukaijyo's hide-and-lower step, but changes no item state and plays no sound.
    /// </summary>
    void rimosage()
    {
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);

        Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3f, Rimokon.transform.localPosition.z), 0.35f);
    }


    /// <summary>
    /// Each button handler ignores presses during its 0.25 s lockout, tints the button orange and
    /// reverts it through its rimobtnchi partner. Button 1 advances the code only from step 1; from
    /// any other step it resets rimo to 0.
    /// </summary>
    void rimobtn1()
    {

        if (rbfg1 == false)
        {

            rbfg1 = true;

            if (yogoreotoshi == true)
            {

                if (rimo == 1)
                {
                    rimo = rimo + 1;
                }
                else
                {
                    rimo = 0;
                }

            }

            // yogoreotoshi is cleared at least 1.9 s before contflug is set, so one press of
            // button 1 never does both jobs.
            if (contflug == true)
            {
                Hit();
            }

            SoundManegers.SendMessage("SE_001"); // ボタン押した音


            rb1.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi1", 0.25f);
        }

    }

    /// <summary>
    /// Full code traced through rimo: 3 (0→1), 1 (→2), 3 (→3), 3 (→4), 4 (→5), 2 (→6), 2 (→7).
    /// Reaching 7 clears yogoreotoshi so later presses leave rimo alone, and the wall moves 0.5 s
    /// later.
    /// </summary>
    void rimobtn2()
    {

        if (rbfg2 == false)
        {

            rbfg2 = true;

            if (yogoreotoshi == true)
            {

                if (rimo == 5 || rimo == 6)
                {
                    rimo = rimo + 1;
                }
                else
                {
                    rimo = 0;
                }

                if (rimo == 7)
                {

                    yogoreotoshi = false;

                    SoundManegers.SendMessage("SE_011"); // 工具看破スイッチ

                    Invoke("kabemove", 0.5f);

                }


            }



            SoundManegers.SendMessage("SE_001"); // ボタン押した音

            rb2.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi2", 0.25f);
        }
    }

    /// <summary>
    /// A wrong press of button 3 sets rimo to 1, not 0, because 3 is also the first step; for
    /// example, 3,3,1 still reaches 2.
    /// </summary>
    void rimobtn3()
    {

        if (rbfg3 == false)
        {

            rbfg3 = true;
            if (yogoreotoshi == true)
            {
                if (rimo == 0 || rimo == 1)
                {
                    rimo = 1;
                }
                else if (rimo == 2 || rimo == 3)
                {
                    rimo = rimo + 1;
                }
                else
                {
                    rimo = 1;
                }
            }

            SoundManegers.SendMessage("SE_001"); // ボタン押した音

            rb3.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi3", 0.25f);
        }
    }

    /// <summary>
    /// Advances only from step 4 to 5; every other press resets rimo to 0.
    /// </summary>
    void rimobtn4()
    {

        if (rbfg4 == false)
        {

            rbfg4 = true;

            if (yogoreotoshi == true)
            {

                if (rimo == 4)
                {
                    rimo = rimo + 1;
                }
                else
                {
                    rimo = 0;
                }
            }

            SoundManegers.SendMessage("SE_001"); // ボタン押した音

            rb4.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi4", 0.25f);
        }
    }

    /// <summary>
    /// Never touches rimo, so pressing it partway through the code keeps progress.
    /// </summary>
    void rimobtn5()
    {

        if (rbfg5 == false)
        {

            rbfg5 = true;

            SoundManegers.SendMessage("SE_001"); // ボタン押した音

            rb5.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi5", 0.25f);
        }
    }

    /// <summary>
    /// Restores the idle grey and reopens the button; rimobtnchi2 to 5 do the same for their
    /// buttons.
    /// </summary>
    void rimobtnchi1()
    {

        rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1f);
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
    /// Slides the wall over 2 s, but Hit counting is enabled at 1.4 s, before the slide ends.
    /// </summary>
    void kabemove()
    {

        SoundManegers.SendMessage("SE_005"); // ドア横移動

        GameObject kabe01 = GameObject.Find("kabe01");

        kabe01.transform.DOLocalMove(new Vector3(-10f, 0f, -2f), 2f);

        Invoke("kabemovechi", 1.4f);

    }

    void kabemovechi()
    {

        contflug = true;

    }

    /// <summary>
    /// Sends stageclear only after clearfluger has run; until then calls do nothing.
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
    /// Toggle: on a held item it clears any other selection, then selects this one and moves the
    /// highlight to x -420; on the selected item it only clears. States 0 and 3 are ignored. Slot
    /// positions step by 210, from -420 to 420.
    /// </summary>
    public void ItemSelect01m()
    {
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

            // Selecting item 3 also raises the remote into view; any deselect lowers it again.
            Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f, Rimokon.transform.localPosition.z), 0.35f);
        }
        else if (Item03 == 2)
        {
            Sentakukaijyo();
        }
    }

    public void ItemSelect04m()
    {
        // Selectable only after sementoget sets state 1.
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
    /// Clears every selection: each state 2 returns to 1, the highlight hides and the remote drops.
    /// It plays the click and moves the remote even when nothing was selected. Because each
    /// ItemSelect method calls it before setting state 2, at most one item is ever selected.
    /// </summary>
    void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");

        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);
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
