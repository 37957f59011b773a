/*
 * Runs one puzzle stage: five dial buttons each cycle through four faces, a handle opens the door
 * only when the dials read 2, 4, 1, 3, 2, and an item bar selects one item at a time. Start looks
 * up every scene object by name, and the other handlers (called by name through SendMessage or
 * Invoke) then act on those cached references. Each press lights its button, plays a sound and
 * schedules a delayed reset that darkens it again and re-enables it. The flag doorslideflug is
 * shared: once the handle sets it, the dials stop responding and the door command cannot be sent
 * again.
 */
using DG.Tweening;
using UnityEngine;

public class Stage31 : MonoBehaviour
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
    /// <summary>
    /// Item selection states: 1 means held but not selected, 2 means selected. Item04 starts at 0,
    /// so ItemSelect04m matches neither branch and does nothing while it stays 0.
    /// </summary>
    int Item01 = 1;
    int Item02 = 1;
    int Item03 = 1;
    int Item04;
    int Item05 = 1;
    /// <summary>
    /// Highlight frame that marks the selected item slot; parking it at y -1000 hides it.
    /// </summary>
    GameObject itemwakuChoice;
    GameObject BackYajirishi;
    bool clearflug;
    /// <summary>
    /// Set once by TotteChi1 when the door is told to open and never cleared here, so the dials
    /// stay locked for the rest of the stage.
    /// </summary>
    bool doorslideflug;

    GameObject Rimokon;
    GameObject rb1;
    GameObject rb2;
    GameObject rb3;
    GameObject rb4;
    GameObject rb5;
    /// <summary>
    /// Per-button lockout flags for the five remote buttons, true during the 0.25 s flash.
    /// </summary>
    bool rbfg1;
    bool rbfg2;
    bool rbfg3;
    bool rbfg4;
    bool rbfg5;
    GameObject bbtn01;
    GameObject bbtn02;
    GameObject bbtn03;
    GameObject bbtn04;
    GameObject bbtn05;
    GameObject bbtn01m;
    GameObject bbtn02m;
    GameObject bbtn03m;
    GameObject bbtn04m;
    GameObject bbtn05m;
    /// <summary>
    /// Per-dial lockout flags, true from a press until the matching btnchi reset runs, so presses
    /// during the flash are ignored.
    /// </summary>
    bool btnflg01;
    bool btnflg02;
    bool btnflg03;
    bool btnflg04;
    bool btnflg05;
    /// <summary>
    /// Dial positions, kept in the range 1 to 4 and starting at 1.
    /// </summary>
    int btct01 = 1;
    int btct02 = 1;
    int btct03 = 1;
    int btct04 = 1;
    int btct05 = 1;
    /// <summary>
    /// True while the handle animation runs, so repeated clicks cannot stack tweens or door checks.
    /// </summary>
    bool totte_active;
    GameObject Totte01;

    /// <summary>
    /// GameObject.Find returns null for a name it cannot find, so a renamed or missing scene object
    /// only fails later when its handler uses the field.
    /// </summary>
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

        BackYajirishi = GameObject.Find("BackYajirishi");
        // Hidden only after the lookup because GameObject.Find cannot locate inactive objects;
        // hiding it earlier would leave the reference null.
        BackYajirishi.gameObject.SetActive(false);

        Rimokon = GameObject.Find("rimokonbig");
        rb1 = GameObject.Find("rimobtn1");
        rb2 = GameObject.Find("rimobtn2");
        rb3 = GameObject.Find("rimobtn3");
        rb4 = GameObject.Find("rimobtn4");
        rb5 = GameObject.Find("rimobtn5");

        bbtn01 = GameObject.Find("btn01");
        bbtn02 = GameObject.Find("btn02");
        bbtn03 = GameObject.Find("btn03");
        bbtn04 = GameObject.Find("btn04");
        bbtn05 = GameObject.Find("btn05");

        bbtn01m = GameObject.Find("btn01m");
        bbtn02m = GameObject.Find("btn02m");
        bbtn03m = GameObject.Find("btn03m");
        bbtn04m = GameObject.Find("btn04m");
        bbtn05m = GameObject.Find("btn05m");

        Totte01 = GameObject.Find("totte01");
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Advances dial 1 by one position and shows the matching face. For example, at btct01 = 4 a
    /// press makes it 5, wraps it to 1 and sends ChangeSp01.
    /// </summary>
    void btn01()
    {
        if (!doorslideflug && !btnflg01)
        {
            btnflg01 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn01.GetComponent<SpriteRenderer>().color = new Color(1, 0.7f, 0, 1);
            btct01++;
            // The wrap keeps the counter inside 1 to 4, so the default branch below is never
            // reached.
            if (btct01 == 5)
            {
                btct01 = 1;
            }
            switch (btct01)
            {
                case 1:
                    bbtn01m.SendMessage("ChangeSp01");
                    break;
                case 2:
                    bbtn01m.SendMessage("ChangeSp02");
                    break;
                case 3:
                    bbtn01m.SendMessage("ChangeSp03");
                    break;
                case 4:
                    bbtn01m.SendMessage("ChangeSp04");
                    break;

                default:
                    break;
            }
            // Checked after the counter changes, so the cue sounds on the press that completes the
            // combination.
            btnhanbetsu();
            // Invoke finds the reset by its name string, so renaming btnchi01 silently stops the
            // button from re-enabling.
            Invoke("btnchi01", 0.25f);
        }
    }

    /// <summary>
    /// Same as btn01, but for dial 2 and its display bbtn02m.
    /// </summary>
    void btn02()
    {
        if (!doorslideflug && !btnflg02)
        {
            btnflg02 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn02.GetComponent<SpriteRenderer>().color = new Color(1, 0.7f, 0, 1);
            btct02++;
            if (btct02 == 5)
            {
                btct02 = 1;
            }
            switch (btct02)
            {
                case 1:
                    bbtn02m.SendMessage("ChangeSp01");
                    break;
                case 2:
                    bbtn02m.SendMessage("ChangeSp02");
                    break;
                case 3:
                    bbtn02m.SendMessage("ChangeSp03");
                    break;
                case 4:
                    bbtn02m.SendMessage("ChangeSp04");
                    break;

                default:
                    break;
            }
            btnhanbetsu();
            Invoke("btnchi02", 0.25f);
        }
    }

    /// <summary>
    /// Same as btn01, but for dial 3 and its display bbtn03m.
    /// </summary>
    void btn03()
    {
        if (!doorslideflug && !btnflg03)
        {
            btnflg03 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn03.GetComponent<SpriteRenderer>().color = new Color(1, 0.7f, 0, 1);
            btct03++;
            if (btct03 == 5)
            {
                btct03 = 1;
            }
            switch (btct03)
            {
                case 1:
                    bbtn03m.SendMessage("ChangeSp01");
                    break;
                case 2:
                    bbtn03m.SendMessage("ChangeSp02");
                    break;
                case 3:
                    bbtn03m.SendMessage("ChangeSp03");
                    break;
                case 4:
                    bbtn03m.SendMessage("ChangeSp04");
                    break;

                default:
                    break;
            }
            btnhanbetsu();
            Invoke("btnchi03", 0.25f);
        }
    }

    /// <summary>
    /// Same as btn01, but for dial 4 and its display bbtn04m.
    /// </summary>
    void btn04()
    {
        if (!doorslideflug && !btnflg04)
        {
            btnflg04 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn04.GetComponent<SpriteRenderer>().color = new Color(1, 0.7f, 0, 1);
            btct04++;
            if (btct04 == 5)
            {
                btct04 = 1;
            }
            switch (btct04)
            {
                case 1:
                    bbtn04m.SendMessage("ChangeSp01");
                    break;
                case 2:
                    bbtn04m.SendMessage("ChangeSp02");
                    break;
                case 3:
                    bbtn04m.SendMessage("ChangeSp03");
                    break;
                case 4:
                    bbtn04m.SendMessage("ChangeSp04");
                    break;

                default:
                    break;
            }
            btnhanbetsu();
            Invoke("btnchi04", 0.25f);
        }
    }

    /// <summary>
    /// Same as btn01, but for dial 5 and its display bbtn05m.
    /// </summary>
    void btn05()
    {
        if (!doorslideflug && !btnflg05)
        {
            btnflg05 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn05.GetComponent<SpriteRenderer>().color = new Color(1, 0.7f, 0, 1);
            btct05++;
            if (btct05 == 5)
            {
                btct05 = 1;
            }
            switch (btct05)
            {
                case 1:
                    bbtn05m.SendMessage("ChangeSp01");
                    break;
                case 2:
                    bbtn05m.SendMessage("ChangeSp02");
                    break;
                case 3:
                    bbtn05m.SendMessage("ChangeSp03");
                    break;
                case 4:
                    bbtn05m.SendMessage("ChangeSp04");
                    break;

                default:
                    break;
            }
            btnhanbetsu();
            Invoke("btnchi05", 0.25f);
        }
    }

    /// <summary>
    /// Returns dial 1 to its dark idle colour and clears its lockout; the counter and face are
    /// kept.
    /// </summary>
    void btnchi01()
    {
        bbtn01.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1);
        btnflg01 = false;
    }

    void btnchi02()
    {
        bbtn02.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1);
        btnflg02 = false;
    }

    void btnchi03()
    {
        bbtn03.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1);
        btnflg03 = false;
    }

    void btnchi04()
    {
        bbtn04.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1);
        btnflg04 = false;
    }

    void btnchi05()
    {
        bbtn05.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1);
        btnflg05 = false;
    }
    /// <summary>
    /// Only plays a sound cue when the dials read 2, 4, 1, 3, 2; the door itself opens only through
    /// the handle in TotteChi1.
    /// </summary>
    void btnhanbetsu()
    {
        if (btct01 == 2 && btct02 == 4 && btct03 == 1 && btct04 == 3 && btct05 == 2)
        {
            SoundManegers.SendMessage("SE_011");
        }
    }

    /// <summary>
    /// Pulls the handle to local y 3 over 0.15 s, then TotteChi1 runs 0.5 s later; with TotteChi2
    /// the handle stays locked for about 0.7 s in all.
    /// </summary>
    void totte01()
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
    /// Returns the handle to y 3.8 and tests the same combination as btnhanbetsu. If the dials
    /// match and the door has not opened yet, it tells the camera to slide the door.
    /// </summary>
    void TotteChi1()
    {
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f);
        if (!doorslideflug && btct01 == 2 && btct02 == 4 && btct03 == 1 && btct04 == 3 && btct05 == 2)
        {
            // Set before the message is sent so later dial presses and handle pulls cannot change
            // the state or trigger the door again.
            doorslideflug = true;
            MainCamera.SendMessage("doorslider");
        }
        Invoke("TotteChi2", 0.2f);
    }

    /// <summary>
    /// Ends the handle lockout 0.2 s after the return tween starts.
    /// </summary>
    void TotteChi2()
    {
        totte_active = false;
    }

    /// <summary>
    /// Remote button 1 only flashes orange and plays a sound; it changes no puzzle state here.
    /// Buttons 2 to 5 below follow the same pattern.
    /// </summary>
    void rimobtn1()
    {
        if (!rbfg1)
        {
            rbfg1 = true;
            SoundManegers.SendMessage("SE_001");
            rb1.GetComponent<SpriteRenderer>().color = new Color(1, 0.7f, 0, 1);
            Invoke("rimobtnchi1", 0.25f);
        }
    }

    void rimobtn2()
    {
        if (!rbfg2)
        {
            rbfg2 = true;
            SoundManegers.SendMessage("SE_001");
            rb2.GetComponent<SpriteRenderer>().color = new Color(1, 0.7f, 0, 1);
            Invoke("rimobtnchi2", 0.25f);
        }
    }

    void rimobtn3()
    {
        if (!rbfg3)
        {
            rbfg3 = true;
            SoundManegers.SendMessage("SE_001");
            rb3.GetComponent<SpriteRenderer>().color = new Color(1, 0.7f, 0, 1);
            Invoke("rimobtnchi3", 0.25f);
        }
    }

    void rimobtn4()
    {
        if (!rbfg4)
        {
            rbfg4 = true;
            SoundManegers.SendMessage("SE_001");
            rb4.GetComponent<SpriteRenderer>().color = new Color(1, 0.7f, 0, 1);
            Invoke("rimobtnchi4", 0.25f);
        }
    }

    void rimobtn5()
    {
        if (!rbfg5)
        {
            rbfg5 = true;
            SoundManegers.SendMessage("SE_001");
            rb5.GetComponent<SpriteRenderer>().color = new Color(1, 0.7f, 0, 1);
            Invoke("rimobtnchi5", 0.25f);
        }
    }

    /// <summary>
    /// Resets remote button 1 to a lighter grey (0.4) than the dials use (0.2) and clears its
    /// lockout.
    /// </summary>
    void rimobtnchi1()
    {
        rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1);
        rbfg1 = false;
    }

    void rimobtnchi2()
    {
        rb2.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1);
        rbfg2 = false;
    }

    void rimobtnchi3()
    {
        rb3.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1);
        rbfg3 = false;
    }

    void rimobtnchi4()
    {
        rb4.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1);
        rbfg4 = false;
    }

    void rimobtnchi5()
    {
        rb5.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1);
        rbfg5 = false;
    }

    /// <summary>
    /// Moves the camera in to a close-up at (3.34, 2.7, -8.5) with no rotation over 0.5 s.
    /// </summary>
    void toub01()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(3.34f, 2.7f, -8.5f), 0.5f);
        MainCamera.transform.DORotate(new Vector3(0, 0, 0), 0.5f);

        // The back arrow appears 0.3 s into the 0.5 s camera move, not at once.
        Invoke("YajiActive", 0.3f);
    }

    void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns the camera to the wide view at (0, 1.68, -27) and hides the back arrow straight
    /// away.
    /// </summary>
    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0, 1.68f, -27f), 0.5f);
        MainCamera.transform.DORotate(new Vector3(0, 0, 0), 0.5f);
        BackYajirishi.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sends stageclear to the camera only if clearfluger has already run; a call made before that
    /// does nothing.
    /// </summary>
    void cleargra()
    {
        if (clearflug)
        {
            MainCamera.SendMessage("stageclear");
        }
    }

    void clearfluger()
    {
        clearflug = true;
    }

    /// <summary>
    /// Toggles slot 1. From state 1 it clears every selection and then selects this one; from state
    /// 2 it only clears, so a second click deselects.
    /// </summary>
    public void ItemSelect01m()
    {
        if (Item01 == 1)
        {
            // Called before Item01 is set to 2, because Sentakukaijyo turns every 2 back into 1
            // and would undo the new selection.
            Sentakukaijyo();

            Item01 = 2;
            // Slots sit 210 units apart along x: -420, -210, 0, 210 and 420 for items 1 to 5.
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420, -33f, 0);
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210, -33f, 0);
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -33f, 0);

            // Selecting item 3 also raises the remote to y -0.58; Sentakukaijyo lowers it again to
            // y -3.
            Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f, Rimokon.transform.localPosition.z), 0.35f);
        }
        else if (Item03 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Works like the other selectors, but does nothing until Item04 holds 1 or 2.
    /// </summary>
    public void ItemSelect04m()
    {
        if (Item04 == 1)
        {
            Sentakukaijyo();

            Item04 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210, -33f, 0);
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420, -33f, 0);
        }
        else if (Item05 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Clears the current selection: plays a sound, hides the frame off-screen, lowers the remote
    /// and turns any selected item (2) back to 1.
    /// </summary>
    void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");

        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);

        Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3f, Rimokon.transform.localPosition.z), 0.35f);

        // Only value 2 is reset, so an item still at 0 (such as Item04 at start) stays
        // unavailable.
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
