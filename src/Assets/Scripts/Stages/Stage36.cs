/*
 * Runs a tilt-driven puzzle room. Each frame, Update feeds the device accelerometer into physics
 * gravity and slides two panels out or back with hysteresis. Pressing totte02 or totte03 lifts a
 * matching rocker and, 0.8 s later, unlocks the dial it guards; each dial turns in 90 degree
 * steps. The door slides open only when totte01 is pressed with the first dial at 270 and the
 * second at 90. Inventory selection and the remote buttons work as in the other stages, with every
 * slot starting as held.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Stage36 : MonoBehaviour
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
    /// All five slots start held, so any of them can be selected at once.
    /// </summary>
    private int Item01 = 1;
    private int Item02 = 1;
    private int Item03 = 1;
    private int Item04 = 1;
    private int Item05 = 1;
    private bool clearflug;
    private bool doorslideflug;

    GameObject Rimokon;
    GameObject rb1;
    GameObject rb2;
    GameObject rb3;
    GameObject rb4;
    GameObject rb5;

    private bool rbfg1;
    private bool rbfg2;
    private bool rbfg3;
    private bool rbfg4;
    private bool rbfg5;

    /// <summary>
    /// The latest accelerometer readings, refreshed each frame in Update.
    /// </summary>
    private float acx, acy;
    GameObject Sl01;
    GameObject Sl02;
    /// <summary>
    /// True while a slider is out. The flags make each slide tween run once per crossing instead of
    /// every frame.
    /// </summary>
    private bool slflug01;
    private bool slflug02;
    /// <summary>
    /// Lock for totte01 from its press until 0.7 s later in TotteChi2.
    /// </summary>
    private bool totte_active;
    GameObject Totte01;
    /// <summary>
    /// Set 0.8 s after totte02 or totte03 is pressed. Until then, mawaru01 and mawaru02 ignore
    /// taps.
    /// </summary>
    private bool totteflug02;
    private bool totteflug03;
    GameObject kaiten01;
    GameObject kaiten02;
    /// <summary>
    /// Per-dial locks held for 0.31 s, just past the 0.3 s turn.
    /// </summary>
    private bool kaitenflg01;
    private bool kaitenflg02;
    /// <summary>
    /// Target Y angles of the dials, always one of 0, 90, 180 or 270.
    /// </summary>
    private int kai1;
    private int kai2;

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
        Rimokon = GameObject.Find("rimokonbig");
        rb1 = GameObject.Find("rimobtn1");
        rb2 = GameObject.Find("rimobtn2");
        rb3 = GameObject.Find("rimobtn3");
        rb4 = GameObject.Find("rimobtn4");
        rb5 = GameObject.Find("rimobtn5");
        Sl01 = GameObject.Find("slider01");
        Sl02 = GameObject.Find("slider02");
        Totte01 = GameObject.Find("totte01");
        kaiten01 = GameObject.Find("mawaru01");
        kaiten02 = GameObject.Find("mawaru02");


    }


    void Update()
    {
        acx = Input.acceleration.x;
        acy = Input.acceleration.y;

        // Sideways tilt is scaled by 3 and forward tilt by 1, while vertical gravity stays fixed
        // at -9.81.
        Physics.gravity = new Vector3(acx * 3, -9.81f, acy * 1);


        // Hysteresis: the panel slides out below -0.82 and back only above -0.2. A reading of -0.5
        // therefore changes nothing, whichever way the panel sits.
        if (acx < -0.82f && slflug01 == false)
        {
            slflug01 = true;
            Sl01.transform.DOLocalMove(new Vector3(-5.39f, 2.5f, -1.8f), 0.5f, false);
            SoundManegers.SendMessage("SE_005");

        }
        else if (acx > -0.2f && slflug01 == true)
        {
            slflug01 = false;
            Sl01.transform.DOLocalMove(new Vector3(-3.64f, 2.5f, -1.8f), 0.5f, false);
            SoundManegers.SendMessage("SE_005");
        }
        // The mirror of slider one, with thresholds 0.82 out and 0.2 back, and x from 3.64 to
        // 5.39.
        if (acx > 0.82f && slflug02 == false)
        {
            slflug02 = true;
            Sl02.transform.DOLocalMove(new Vector3(5.39f, 2.5f, -1.8f), 0.5f, false);
            SoundManegers.SendMessage("SE_005");
        }
        else if (acx < 0.2f && slflug02 == true)
        {
            slflug02 = false;
            Sl02.transform.DOLocalMove(new Vector3(3.64f, 2.5f, -1.8f), 0.5f, false);
            SoundManegers.SendMessage("SE_005");
        }

    }

    private void mawaru01()
    {

        if (kaitenflg01 == false && totteflug02 == true)
        {
            kaitenflg01 = true;
            // The angle wraps from 360 to 0. Three taps from 0 give 90, 180 and then 270, which is
            // the value TotteChi1 needs.
            kai1 = kai1 + 90;
            if (kai1 == 360)
            {
                kai1 = 0;
            }
            SoundManegers.SendMessage("SE_005");
            // DORotate sets an absolute angle, so the dial's world Y rotation always matches kai1.
            kaiten01.transform.DORotate(new Vector3(0f, kai1, 0f), 0.3f, RotateMode.Fast);
            Invoke("guruchi01", 0.31f);

        }
    }
    private void mawaru02()
    {

        if (kaitenflg02 == false && totteflug03 == true)
        {
            kaitenflg02 = true;
            kai2 = kai2 + 90;

            if (kai2 == 360)
            {
                kai2 = 0;
            }
            SoundManegers.SendMessage("SE_005");
            kaiten02.transform.DORotate(new Vector3(0f, kai2, 0f), 0.3f, RotateMode.Fast);
            Invoke("guruchi02", 0.31f);

        }
    }
    private void guruchi01()
    {
        kaitenflg01 = false;
    }

    private void guruchi02()
    {
        kaitenflg02 = false;
    }
    /// <summary>
    /// Tapping a slider only plays a sound; tilt alone moves it.
    /// </summary>
    private void slider01()
    {
        SoundManegers.SendMessage("SE_006");

    }
    private void slider02()
    {
        SoundManegers.SendMessage("SE_006");

    }
    private void totte02()
    {
        SoundManegers.SendMessage("SE_011");
        var totte02 = GameObject.Find("totte02");
        // Pushes the handle 0.9 down from where it sits now, over 0.15 s.
        totte02.transform.DOLocalMove(new Vector3(totte02.transform.localPosition.x, totte02.transform.localPosition.y - 0.9f, totte02.transform.localPosition.z), 0.15f, false);
        // The handle works once. Its collider stays off, so the rocker lifts a single time.
        GameObject.Find("totte02").GetComponent<BoxCollider>().enabled = false;
        Invoke("totte02chi", 0.5f);
    }
    private void totte02chi()
    {
        SoundManegers.SendMessage("SE_005");
        var rocker = GameObject.Find("rocker01");
        rocker.transform.DOLocalMove(new Vector3(rocker.transform.localPosition.x, 6.5f, rocker.transform.localPosition.z), 0.8f, false);
        // The dial unlocks 0.3 s into the 0.8 s rocker lift, so 0.8 s after the handle press.
        Invoke("totte02chi2", 0.3f);

    }
    private void totte02chi2()
    {
        totteflug02 = true;
    }

    private void totte03()
    {
        SoundManegers.SendMessage("SE_011");
        var totte03 = GameObject.Find("totte03");
        totte03.transform.DOLocalMove(new Vector3(totte03.transform.localPosition.x, totte03.transform.localPosition.y - 0.9f, totte03.transform.localPosition.z), 0.15f, false);
        GameObject.Find("totte03").GetComponent<BoxCollider>().enabled = false;
        Invoke("totte03chi", 0.5f);
    }
    private void totte03chi()
    {
        SoundManegers.SendMessage("SE_005");

        var rocker = GameObject.Find("rocker02");
        rocker.transform.DOLocalMove(new Vector3(rocker.transform.localPosition.x, 6.5f, rocker.transform.localPosition.z), 0.8f, false);
        Invoke("totte03chi2", 0.3f);
    }
    private void totte03chi2()
    {
        totteflug03 = true;
    }
    private void totte01()
    {
        if (totte_active == false)
        {
            totte_active = true;
            SoundManegers.SendMessage("SE_004");

            // Moves down 0.8 over 0.15 s. TotteChi1 runs 0.5 s later, after the tween ends, so
            // adding 0.8 back restores the start height.
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y - 0.8f, Totte01.transform.localPosition.z), 0.15f, false);
            Invoke("TotteChi1", 0.5f);
        }

    }

    private void TotteChi1()
    {
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y + 0.8f, Totte01.transform.localPosition.z), 0.15f, false);
        if (doorslideflug == false)
        {
            // The code is kai1 at 270 (three taps on the first dial) and kai2 at 90 (one tap on
            // the second). Any other pair only bounces the handle.
            if (kai1 == 270 && kai2 == 90)
            {
                doorslideflug = true;

                // Both dials freeze once the door opens, and doorslideflug stops the check from
                // firing again.
                GameObject.Find("mawaru01").GetComponent<MeshCollider>().enabled = false;
                GameObject.Find("mawaru02").GetComponent<MeshCollider>().enabled = false;
                MainCamera.SendMessage("doorslider");
            }
        }
        Invoke("TotteChi2", 0.2f);

    }
    private void TotteChi2()
    {
        totte_active = false;
    }
    /// <summary>
    /// Each remote button flashes orange, locks itself, and turns gray after 0.25 s through its
    /// rimobtnchi partner.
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
    /// Sends stageclear to the camera only after clearfluger has set the flag.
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
    /// State 1 selects the slot and state 2 deselects it. Sentakukaijyo runs first so that at most
    /// one slot is selected at a time.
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
            // Selecting slot three raises the remote to y -0.58. Sentakukaijyo lowers it back to
            // -3.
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
    /// Hides the frame off screen at y -1000, lowers the remote, and returns any slot in state 2 to
    /// 1.
    /// </summary>
    private void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);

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
