/*
 * Runs one puzzle stage: a four-dial combination lock, a lever, a pull handle that can open the
 * door, camera zoom moves and an item-bar selection frame. Start looks up every scene object by
 * name once. The button, lever and handle methods are private and never called inside this class,
 * so they are reached by name. Each dial press steps its digit, swaps the digit sprite and re-runs
 * Checker01, which stores the match result in sigglyg. A later pull of the handle opens the door
 * only if that flag is set, and doorslideflug then freezes the dials. Invoke timers release the
 * busy flags that stop presses from overlapping.
 */
using UnityEngine;
using DG.Tweening;

public class Stage13 : MonoBehaviour
{
    /// <summary>
    /// Receives the "SE_..." messages that play sound effects.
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

    /// <summary>
    /// Highlight frame for the item bar; it sits over the chosen slot or is parked at y -1000 when
    /// nothing is chosen.
    /// </summary>
    GameObject itemwakuChoice;

    /// <summary>
    /// Back arrow, shown only while the camera is zoomed in by toub01 or toub02.
    /// </summary>
    GameObject BackYajirishi;

    /// <summary>
    /// Set only by clearfluger; cleargra sends the clear message only once this is true.
    /// </summary>
    bool clearflug;

    /// <summary>
    /// Becomes true once the door opens and is never reset here, so from then on the dials stop
    /// responding and "doorslider" is sent at most once.
    /// </summary>
    bool doorslideflug;

    /// <summary>
    /// Selection state per item slot: 1 means not chosen, 2 means chosen. Sentakukaijyo resets
    /// every slot before one is set, so at most one slot holds 2.
    /// </summary>
    int Item01 = 1;
    int Item02 = 1;
    int Item03 = 1;
    int Item04 = 1;
    int Item05 = 1;

    /// <summary>
    /// Busy flags for the four dial buttons. A press sets only its own flag, but any release clears
    /// all four.
    /// </summary>
    bool btn01fl;
    bool btn02fl;
    bool btn03fl;
    bool btn04fl;

    /// <summary>
    /// bar1 records which side the lever is on; bar2 blocks new lever pulls until its animation
    /// chain ends.
    /// </summary>
    bool bar1;
    bool bar2;


    GameObject btnb01n;
    GameObject btnb02n;
    GameObject btnb03n;
    GameObject btnb04n;

    /// <summary>
    /// Current dial digits, kept in 0–9 and starting at 1.
    /// </summary>
    int numb1 = 1;
    int numb2 = 1;
    int numb3 = 1;
    int numb4 = 1;

    /// <summary>
    /// Digit displays that receive the "ChangeSpNN" messages.
    /// </summary>
    GameObject numgra01;
    GameObject numgra02;
    GameObject numgra03;
    GameObject numgra04;

    GameObject objname;

    /// <summary>
    /// Indicator sprite: green when the combination matches, dark red otherwise.
    /// </summary>
    GameObject signl;

    /// <summary>
    /// Result of the last Checker01 run; TotteChi1 reads it to decide whether the door opens.
    /// </summary>
    bool sigglyg;

    /// <summary>
    /// Blocks handle pulls while the pull animation is running.
    /// </summary>
    bool totte_active;

    GameObject Totte01;


    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find only finds active objects, so the arrow is found first and then hidden;
        // the stored reference lets YajiActive show it again later.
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

        btnb01n = GameObject.Find("btnb01n");
        btnb02n = GameObject.Find("btnb02n");
        btnb03n = GameObject.Find("btnb03n");
        btnb04n = GameObject.Find("btnb04n");

        numgra01 = GameObject.Find("num001");
        numgra02 = GameObject.Find("num002");
        numgra03 = GameObject.Find("num003");
        numgra04 = GameObject.Find("num004");

        signl = GameObject.Find("signal01");

        Totte01 = GameObject.Find("totte01");
    }


    void Update()
    {



    }



    //1
    void btnb01()
    {
        // The press is ignored while this button is still animating or after the door has opened.
        // `&` on two bools gives the same result as `&&` here.
        if (btn01fl == false & doorslideflug == false)
        {
            btn01fl = true;
            btnb01n.transform.DOLocalMove(new Vector3(0, -0.28f, 0), 0.08f);

            // Steps the digit and wraps it: 9 goes to 10, which becomes 0, so the sequence is 1…9,
            // 0, 1.
            numb1++;

            if (numb1 == 10)
            {
                numb1 = 0;
            }

            objname = numgra01;




            // Digits 1–9 map to ChangeSp01–ChangeSp09, and digit 0 maps to ChangeSp10.
            switch (numb1)
            {
                case 1:
                    objname.SendMessage("ChangeSp01");
                    break;
                case 2:
                    objname.SendMessage("ChangeSp02");
                    break;
                case 3:
                    objname.SendMessage("ChangeSp03");
                    break;
                case 4:
                    objname.SendMessage("ChangeSp04");
                    break;
                case 5:
                    objname.SendMessage("ChangeSp05");
                    break;
                case 6:
                    objname.SendMessage("ChangeSp06");
                    break;
                case 7:
                    objname.SendMessage("ChangeSp07");
                    break;
                case 8:
                    objname.SendMessage("ChangeSp08");
                    break;
                case 9:
                    objname.SendMessage("ChangeSp09");
                    break;
                case 0:
                    objname.SendMessage("ChangeSp10");
                    break;
            }


            // The check runs on every press and plays a sound either way, so this is also the
            // click sound of the dial.
            Checker01();
            // The release fires after 0.12 s, once the 0.08 s press-down tween has finished.
            Invoke("btnb01chi", 0.12f);
        }
    }




    //2
    void btnb02()
    {
        // Same steps as btnb01, for the second dial and its display.
        if (btn02fl == false & doorslideflug == false)
        {
            btn02fl = true;
            btnb02n.transform.DOLocalMove(new Vector3(0, -0.28f, 0), 0.08f);

            numb2++;

            if (numb2 == 10)
            {
                numb2 = 0;
            }

            objname = numgra02;




            switch (numb2)
            {
                case 1:
                    objname.SendMessage("ChangeSp01");
                    break;
                case 2:
                    objname.SendMessage("ChangeSp02");
                    break;
                case 3:
                    objname.SendMessage("ChangeSp03");
                    break;
                case 4:
                    objname.SendMessage("ChangeSp04");
                    break;
                case 5:
                    objname.SendMessage("ChangeSp05");
                    break;
                case 6:
                    objname.SendMessage("ChangeSp06");
                    break;
                case 7:
                    objname.SendMessage("ChangeSp07");
                    break;
                case 8:
                    objname.SendMessage("ChangeSp08");
                    break;
                case 9:
                    objname.SendMessage("ChangeSp09");
                    break;
                case 0:
                    objname.SendMessage("ChangeSp10");
                    break;
            }

            Checker01();
            Invoke("btnb02chi", 0.12f);
        }
    }


    //3
    void btnb03()
    {
        // Same steps as btnb01, for the third dial.
        if (btn03fl == false & doorslideflug == false)
        {
            btn03fl = true;
            btnb03n.transform.DOLocalMove(new Vector3(0, -0.28f, 0), 0.08f);

            numb3++;

            if (numb3 == 10)
            {
                numb3 = 0;
            }

            objname = numgra03;




            switch (numb3)
            {
                case 1:
                    objname.SendMessage("ChangeSp01");
                    break;
                case 2:
                    objname.SendMessage("ChangeSp02");
                    break;
                case 3:
                    objname.SendMessage("ChangeSp03");
                    break;
                case 4:
                    objname.SendMessage("ChangeSp04");
                    break;
                case 5:
                    objname.SendMessage("ChangeSp05");
                    break;
                case 6:
                    objname.SendMessage("ChangeSp06");
                    break;
                case 7:
                    objname.SendMessage("ChangeSp07");
                    break;
                case 8:
                    objname.SendMessage("ChangeSp08");
                    break;
                case 9:
                    objname.SendMessage("ChangeSp09");
                    break;
                case 0:
                    objname.SendMessage("ChangeSp10");
                    break;
            }

            Checker01();
            Invoke("btnb03chi", 0.12f);

        }
    }




    //4
    void btnb04()
    {
        // Same steps as btnb01, for the fourth dial.
        if (btn04fl == false & doorslideflug == false)
        {
            btn04fl = true;
            btnb04n.transform.DOLocalMove(new Vector3(0, -0.28f, 0), 0.08f);

            numb4++;

            if (numb4 == 10)
            {
                numb4 = 0;
            }

            objname = numgra04;




            switch (numb4)
            {
                case 1:
                    objname.SendMessage("ChangeSp01");
                    break;
                case 2:
                    objname.SendMessage("ChangeSp02");
                    break;
                case 3:
                    objname.SendMessage("ChangeSp03");
                    break;
                case 4:
                    objname.SendMessage("ChangeSp04");
                    break;
                case 5:
                    objname.SendMessage("ChangeSp05");
                    break;
                case 6:
                    objname.SendMessage("ChangeSp06");
                    break;
                case 7:
                    objname.SendMessage("ChangeSp07");
                    break;
                case 8:
                    objname.SendMessage("ChangeSp08");
                    break;
                case 9:
                    objname.SendMessage("ChangeSp09");
                    break;
                case 0:
                    objname.SendMessage("ChangeSp10");
                    break;
            }

            Checker01();
            Invoke("btnb04chi", 0.12f);
        }
    }



    /// <summary>
    /// Moves the button back up and clears the busy flags of all four buttons.
    /// </summary>
    void btnb01chi()
    {
        btnb01n.transform.DOLocalMove(new Vector3(0, 0, 0), 0.08f);
        btnpushfchi();
    }

    void btnb02chi()
    {
        btnb02n.transform.DOLocalMove(new Vector3(0, 0, 0), 0.08f);
        btnpushfchi();
    }


    void btnb03chi()
    {
        btnb03n.transform.DOLocalMove(new Vector3(0, 0, 0), 0.08f);
        btnpushfchi();
    }


    void btnb04chi()
    {
        btnb04n.transform.DOLocalMove(new Vector3(0, 0, 0), 0.08f);
        btnpushfchi();
    }






    /// <summary>
    /// Clears every button flag, not only the flag of the button that was released.
    /// </summary>
    void btnpushfchi()
    {
        btn01fl = false;
        btn02fl = false;
        btn03fl = false;
        btn04fl = false;
    }



    /// <summary>
    /// A match needs the dials at 4, 1, 7, 3. From the start of 1,1,1,1 that takes three presses on
    /// dial 1, none on dial 2, six on dial 3 and two on dial 4. The result is stored, not acted on;
    /// the door opens only at the next handle pull.
    /// </summary>
    void Checker01()
    {
        if (numb1 == 4 & numb2 == 1 & numb3 == 7 & numb4 == 3)
        {
            sigglyg = true;
            SoundManegers.SendMessage("SE_011");
            signl.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0, 1);
        }
        else
        {
            sigglyg = false;
            SoundManegers.SendMessage("SE_001");
            signl.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0, 0, 1);
        }

    }








    void handlec1()
    {


        // bar2 keeps the lever locked for 0.2 s + 0.3 s = 0.5 s after each pull.
        if (bar2 == false)
        {
            bar2 = true;

            // Flips the lever. The first pull tilts the handle to -35° and later turns "kaitenz"
            // to 0°. The next pull tilts it to 35° and turns "kaitenz" to -90°. These objects are
            // found by name on every call.
            if (bar1 == false)
            {
                bar1 = true;
                GameObject.Find("handlec1").transform.DOLocalRotate(new Vector3(0, 0, -35), 0.4f, RotateMode.Fast);
                SoundManegers.SendMessage("SE_011");
                Invoke("handlec1chi", 0.2f);
            }
            else
            {
                bar1 = false;
                GameObject.Find("handlec1").transform.DOLocalRotate(new Vector3(0, 0, 35), 0.4f, RotateMode.Fast);
                SoundManegers.SendMessage("SE_011");
                Invoke("handlec1chi2", 0.2f);
            }
        }
    }




    /// <summary>
    /// Runs 0.2 s into the lever tilt, then schedules the unlock 0.3 s later.
    /// </summary>
    void handlec1chi()
    {
        GameObject.Find("kaitenz").transform.DOLocalRotate(new Vector3(0, 0, 0), 0.5f, RotateMode.Fast);
        Invoke("handlec1chi3", 0.3f);

    }

    void handlec1chi2()
    {
        GameObject.Find("kaitenz").transform.DOLocalRotate(new Vector3(0, 0, -90), 0.5f, RotateMode.Fast);
        Invoke("handlec1chi3", 0.3f);
    }


    /// <summary>
    /// Ends the lever lock so the next pull is accepted.
    /// </summary>
    void handlec1chi3()
    {
        bar2 = false;
    }







    void totte01()
    {
        // Pulls the handle down to y 3 in 0.15 s, then lets go after 0.5 s. The handle stays
        // blocked until TotteChi2, 0.7 s after the pull.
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

        // sigglyg is read at release time, so a dial changed during the 0.5 s wait still counts.
        // The door can open only once.
        if (doorslideflug == false)
        {
            if (sigglyg == true)
            {
                doorslideflug = true;
                MainCamera.SendMessage("doorslider");
            }
        }

        Invoke("TotteChi2", 0.2f);
    }



    /// <summary>
    /// Frees the handle for the next pull.
    /// </summary>
    void TotteChi2()
    {
        totte_active = false;
    }




    /// <summary>
    /// Zooms the camera toward the left side and turns it -10° about the y axis.
    /// </summary>
    void toub01()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(-2.62f, 1.2f, -9), 0.5f);
        MainCamera.transform.DORotate(new Vector3(0, -10, 0), 0.5f,RotateMode.Fast);
        // The back arrow appears at 0.3 s, before the 0.5 s camera tween ends.
        Invoke("YajiActive", 0.3f);
    }



    /// <summary>
    /// Mirror of toub01: x 2.62 and a +10° turn.
    /// </summary>
    void toub02()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(2.62f, 1.2f, -9), 0.5f);
        MainCamera.transform.DORotate(new Vector3(0, 10, 0), 0.5f, RotateMode.Fast);
        Invoke("YajiActive", 0.3f);
    }




    void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }





    /// <summary>
    /// Returns the camera to the overview position (0, 2, -27) with a 3° tilt and hides the back
    /// arrow at once.
    /// </summary>
    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0, 2, -27), 0.5f);
        MainCamera.transform.DORotate(new Vector3(3, 0, 0), 0.5f, RotateMode.Fast);
        BackYajirishi.gameObject.SetActive(false);
    }


  
    /// <summary>
    /// Sends "stageclear" to the camera only after clearfluger has run; before that it does
    /// nothing.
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
    /// Tapping an unchosen slot first clears any other choice, then marks this slot and moves the
    /// frame over it. Tapping the chosen slot again only clears the choice, so the slot toggles.
    /// For example, a first tap sets Item01 to 2 with the frame at x -420, and a second tap hides
    /// the frame and sets Item01 back to 1.
    /// </summary>
    public void ItemSelect01m()
    {

        if (Item01 == 1)
        {
            Sentakukaijyo();
            Item01 = 2;
            // Slot frame positions go -420, -210, 0, 210, 420, which are 210 units apart.
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420, -33, 0);
        }
        else if (Item01 == 2)
        {
            Sentakukaijyo();
        }
    }



    /// <summary>
    /// Same toggle as ItemSelect01m, for slot 2 at x -210.
    /// </summary>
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



    /// <summary>
    /// Same toggle, for slot 3 at x 0.
    /// </summary>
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




    /// <summary>
    /// Same toggle, for slot 4 at x 210.
    /// </summary>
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



    /// <summary>
    /// Same toggle, for slot 5 at x 420.
    /// </summary>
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
    /// Plays the select sound, hides the frame off-screen and returns every chosen slot to 1. Each
    /// ItemSelect call runs this once, so each tap makes exactly one sound.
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
