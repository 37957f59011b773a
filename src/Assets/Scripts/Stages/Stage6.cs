/*
 * Runs a stage where four floor buttons must be pressed in the order 1, 4, 3, 2 to raise a gate.
 * Raising the gate makes a gem clickable. Picking up the gem puts it in item slot 3, turns two
 * signals green and lets the handle slide the door through the camera. Two click targets move the
 * camera to close-up views, and a back arrow returns it. The item bar works the same way as in the
 * other stages: each slot's state is 0 (empty), 1 (held) or 2 (selected). All delays go through
 * Invoke with method names.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Stage6 : MonoBehaviour
{
    private GameObject SoundManegers;
    private GameObject MainCamera;
    private GameObject dooors;
    private int Item01 = 1;

    private int Item02 = 1;

    private GameObject Canvas;

    private GameObject itemwaku01;
    private GameObject itemwaku02;
    private GameObject itemwaku03;
    private GameObject itemwaku04;
    private GameObject itemwaku05;

    private GameObject itemwakuChoice;
    private int Item03;
    private int Item04;
    private int Item05;
    private bool clearflug;
    private bool doorslideflug;

    private int btnpushT1; //おしていく数
    /// <summary>
    /// btnpushT1 counts distinct buttons pressed in this attempt. btnpushT2 counts how many of them
    /// matched the required order 1, 4, 3, 2. Each btnpush flag lets its button count only once per
    /// attempt.
    /// </summary>
    private int btnpushT2;
    private bool btnpush01;
    private bool btnpush02;
    private bool btnpush03;
    private bool btnpush04;


    /// <summary>
    /// Blocks repeat handle presses until TotteChi2 clears it about 0.7 s later.
    /// </summary>
    private bool totte_active;


    private GameObject Totte01;

    private GameObject BackYajirishi;
    

    // Start is called before the first frame update
    void Start()
    {
        // The arrow is found before it is hidden, because GameObject.Find does not return inactive
        // objects. This cached reference is the only way it is shown again later.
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

        Totte01 = GameObject.Find("totte01");
    }

    // Update is called once per frame
    void Update()
    {
    }

    void door2()
    {
        SoundManegers.SendMessage("SE_006");
    }

    /// <summary>
    /// Every button works the same way. A button that is already down is ignored. Otherwise it
    /// sinks to y -0.24, moves btnpushT2 forward only if it is next in order, and on the fourth
    /// distinct press hands over to btn005. Button 1 is first and moves btnpushT2 from 0 to 1.
    /// </summary>
    void btn001()
    {
        if (btnpush01 == false)
        {
            btnpush01 = true;
            SoundManegers.SendMessage("SE_001");
            GameObject btnb01n = GameObject.Find("btnb01n");
            btnb01n.transform.DOLocalMove(new Vector3(btnb01n.transform.localPosition.x, -0.24f, btnb01n.transform.localPosition.z),
                0.2f);
            if (btnpushT2 == 0)
            {
                btnpushT2 += 1;
            }

            btnpushT1 += 1;
            if (btnpushT1 == 4)
            {
                btn005();
            }
        }
    }

    void btn002()
    {
        if (btnpush02 == false)
        {
            btnpush02 = true;
            SoundManegers.SendMessage("SE_001");
            GameObject btnb02n = GameObject.Find("btnb02n");
            btnb02n.transform.DOLocalMove(new Vector3(btnb02n.transform.localPosition.x, -0.24f, btnb02n.transform.localPosition.z),
                0.2f);
            // Button 2 is last and moves btnpushT2 from 3 to 4.
            if (btnpushT2 == 3)
            {
                btnpushT2 += 1;
            }

            btnpushT1 += 1;
            if (btnpushT1 == 4)
            {
                btn005();
            }
        }
    }

    void btn003()
    {
        if (btnpush03 == false)
        {
            btnpush03 = true;
            SoundManegers.SendMessage("SE_001");
            GameObject btnb03n = GameObject.Find("btnb03n");
            btnb03n.transform.DOLocalMove(new Vector3(btnb03n.transform.localPosition.x, -0.24f, btnb03n.transform.localPosition.z),
                0.2f);
            // Button 3 is third and moves btnpushT2 from 2 to 3.
            if (btnpushT2 == 2)
            {
                btnpushT2 += 1;
            }

            btnpushT1 += 1;
            if (btnpushT1 == 4)
            {
                btn005();
            }
        }
    }

    void btn004()
    {
        if (btnpush04 == false)
        {
            btnpush04 = true;
            SoundManegers.SendMessage("SE_001");
            GameObject btnb04n = GameObject.Find("btnb04n");
            btnb04n.transform.DOLocalMove(new Vector3(btnb04n.transform.localPosition.x, -0.24f, btnb04n.transform.localPosition.z),
                0.2f);

            // Button 4 is second and moves btnpushT2 from 1 to 2.
            if (btnpushT2 == 1)
            {
                btnpushT2 += 1;
            }

            btnpushT1 += 1;
            if (btnpushT1 == 4)
            {
                btn005();
            }
        }
    }

    /// <summary>
    /// Judges the attempt once all four buttons are down. Each button counts once and btnpushT2
    /// only moves forward in order, so a value of 4 means the order was exactly 1, 4, 3, 2.
    /// Example: 1, 3, 4, 2 leaves btnpushT2 at 2, and the attempt fails.
    /// </summary>
    void btn005()
    {
        if (btnpushT2 == 4)
        {
            // On success the pressed flags are never cleared, so the buttons stay down and the
            // puzzle stays solved.
            SoundManegers.SendMessage("SE_011");
            Invoke("Chi3", 0.3f);
        }
        else
        {
            Invoke("Chi1", 0.3f);
        }
    }

    /// <summary>
    /// Failure path: all buttons rise back to y 0 over 0.2 s and both counters reset to 0.
    /// </summary>
    private void Chi1()
    {
        SoundManegers.SendMessage("SE_004");
        GameObject btnb01n = GameObject.Find("btnb01n");
        GameObject btnb02n = GameObject.Find("btnb02n");
        GameObject btnb03n = GameObject.Find("btnb03n");
        GameObject btnb04n = GameObject.Find("btnb04n");
        btnb01n.transform.DOLocalMove(new Vector3(btnb01n.transform.localPosition.x, 0f, btnb01n.transform.localPosition.z),
            0.2f);
        btnb02n.transform.DOLocalMove(new Vector3(btnb02n.transform.localPosition.x, 0f, btnb02n.transform.localPosition.z),
            0.2f);
        btnb03n.transform.DOLocalMove(new Vector3(btnb03n.transform.localPosition.x, 0f, btnb03n.transform.localPosition.z),
            0.2f);
        btnb04n.transform.DOLocalMove(new Vector3(btnb04n.transform.localPosition.x, 0f, btnb04n.transform.localPosition.z),
            0.2f);
        btnpushT1 = 0;
        btnpushT2 = 0;
        // The pressed flags are cleared 0.22 s later, after the rise tween ends, so no button can
        // be pressed again while still moving up.
        Invoke("Chi2", 0.22f);
    }

    private void Chi2()
    {
        btnpush01 = false;
        btnpush02 = false;
        btnpush03 = false;
        btnpush04 = false;
    }

    /// <summary>
    /// Raises doorss2 by 4.7 units over 1.2 s. It also enables the gem's sphere collider, so the
    /// gem can be clicked only after the buttons are solved.
    /// </summary>
    private void Chi3()
    {
        SoundManegers.SendMessage("SE_005");
        GameObject doors2u = GameObject.Find("doorss2");
        doors2u.transform.DOLocalMove(
            new Vector3(doors2u.transform.localPosition.x, doors2u.transform.localPosition.y + 4.7f,
                doors2u.transform.localPosition.z), 1.2f);
        GameObject houseki = GameObject.Find("houseki01");
        houseki.GetComponent<SphereCollider>().enabled = true;
    }

    /// <summary>
    /// Picks up the gem. Item03 becomes 1 (held), slot 3 receives ChangeSp01, the gem object is
    /// destroyed, and Chi4 runs 0.1 s later.
    /// </summary>
    void houseki01()
    {
        SoundManegers.SendMessage("SE_007");
        Item03 = 1;
        itemwaku03.SendMessage("ChangeSp01");
        GameObject houseki = GameObject.Find("houseki01");
        Destroy(houseki);
        Invoke("Chi4", 0.1f);
    }

    private void Chi4()
    {
        SoundManegers.SendMessage("SE_011");
        GameObject dainose = GameObject.Find("dainose02");
        dainose.transform.DOLocalMove(new Vector3(dainose.transform.localPosition.x, dainose.transform.localPosition.y + 0.1f,
            dainose.transform.localPosition.z), 0.4f);
        GameObject signal01 = GameObject.Find("signal01");
        // Both signals are set to the same green, (0.1, 0.9, 0.0).
        signal01.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0.0f, 1.0f);
        GameObject signal = GameObject.Find("signal02");
        signal.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0.0f, 1.0f);
    }

    /// <summary>
    /// The handle dips to local y 3 and comes back after 0.5 s.
    /// </summary>
    void totte01()
    {
        if (totte_active == false)
        {
            totte_active = true;
            SoundManegers.SendMessage("SE_004");
            Totte01.transform.DOLocalMove(
                new Vector3(Totte01.transform.localPosition.x, 3f, Totte01.transform.localPosition.z),
                0.15f
            );
            Invoke("TotteChi1", 0.5f);
        }
    }

    private void TotteChi1()
    {
        Totte01.transform.DOLocalMove(
            new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z),
            0.15f
        );
        // The door slides once only, and only after the gem has been picked up. Item03 is 1 when
        // the gem is held and 2 when it is selected, and either value counts. Before that the
        // handle only moves.
        if (doorslideflug == false && Item03 != 0)
        {
            doorslideflug = true;
            MainCamera.SendMessage("doorslider");
        }

        Invoke("TotteChi2", 0.2f);
    }

    private void TotteChi2()
    {
        totte_active = false;
    }

    /// <summary>
    /// Moves the camera to a close-up position and turns it 30 degrees on y. The back arrow appears
    /// at 0.3 s, before the 0.5 s move ends. toub02 does the same at a second spot, turned -30
    /// degrees.
    /// </summary>
    void toub01()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(
            new Vector3(-0.32f, 1.5f,-10.1f),
            0.5f
        );
        MainCamera.transform.DORotate(
            new Vector3(0, 30,0),
            0.5f
        );
        Invoke("YajiActive", 0.3f);
    }

    void toub02()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(
            new Vector3(1.16f, 1.5f,-15.86f),
            0.5f
        );
        MainCamera.transform.DORotate(
            new Vector3(0, -30,0),
            0.5f
        );
        Invoke("YajiActive", 0.3f);
    }

    private void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns the camera to (0, 2, -27) with a rotation of 3 degrees on x, and hides the back
    /// arrow at once instead of waiting for the tween.
    /// </summary>
    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(
            new Vector3(0f,2f,-27f),
            0.5f
        );
        MainCamera.transform.DORotate(
            new Vector3(3,0,0),
            0.5f
        );
        BackYajirishi.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sends stageclear only if clearfluger has already set the flag.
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
    /// If slot 1 is held, this selects it after clearing other selections and moves the frame to x
    /// -420. If slot 1 is already selected, it deselects. Sentakukaijyo has to come before the
    /// assignment, or it would undo it.
    /// </summary>
    public void ItemSelect01m()
    {
        if (Item01 == 1)
        {
            Sentakukaijyo();
            Item01 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420f, -33f, 0);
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210f, -33f, 0);
        }
        else if (Item02 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Slot 3 holds the gem. This button does nothing until houseki01 sets Item03 to 1.
    /// </summary>
    public void ItemSelect03m()
    {
        if (Item03 == 1)
        {
            Sentakukaijyo();
            Item03 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -33f, 0);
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210f, -33f, 0);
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420f, -33f, 0);
        }
        else if (Item05 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Plays SE_001, moves the frame off-screen at y -1000, and turns every selected slot back to
    /// held. Empty slots are left at 0.
    /// </summary>
    private void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000f, 0);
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
