/*
 * Runs one puzzle stage in which four dials each turn in 45-degree steps. When the handle is used
 * with the right dial angles, a lid opens and a crowbar pickup is enabled. Picking up the crowbar
 * makes item slot 4 selectable, and selecting it lets the lid handlers knock lids loose. Opening
 * the lid at x 0 arms the clear flag, and cleargra then reports the clear to the camera. Scene
 * objects are looked up by name once in Start. Most handlers have no caller in this class apart
 * from the Invoke calls, and the Item and flag fields are the state they share.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Stage41 : MonoBehaviour
{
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
    /// <summary>
    /// Item slot states are 1 for "held but not selected" and 2 for "selected". Item04 starts at 0,
    /// so slot 4 ignores taps until crowbarget sets it to 1.
    /// </summary>
    private int Item01 = 1;
    private int Item02 = 1;
    private int Item03 = 1;
    private int Item04;
    private int Item05 = 1;
    /// <summary>
    /// Set only by clearfluger and read only by cleargra, so a clear is reported only after the lid
    /// at x 0 has been opened.
    /// </summary>
    private bool clearflug;
    /// <summary>
    /// Assigned nowhere in this class.
    /// </summary>
    private bool doorslideflug;

    private GameObject Rimokon;
    private GameObject rb1;
    private GameObject rb2;
    private GameObject rb3;
    private GameObject rb4;
    private GameObject rb5;
    /// <summary>
    /// Each remote button has its own lock, set on press and cleared 0.25 seconds later, so a
    /// button ignores presses while it is lit.
    /// </summary>
    private bool rbfg1;
    private bool rbfg2;
    private bool rbfg3;
    private bool rbfg4;
    private bool rbfg5;
    private GameObject BackYajirishi;

    private GameObject bbtn01;
    private GameObject bbtn02;
    private GameObject bbtn03;
    private GameObject bbtn04;
    private GameObject bbtn01n;
    private GameObject bbtn02n;
    private GameObject bbtn03n;
    private GameObject bbtn04n;
    /// <summary>
    /// Dial angles in degrees, always one of 0, 45, …, 315 once their handlers have run.
    /// </summary>
    private int gk1;
    private int gk2;
    private int gk3;
    private int gk4;
    /// <summary>
    /// One lock is shared by all four dials, so only one dial can turn at a time, not one per dial.
    /// </summary>
    private bool btnfl;
    // Use this for initialization
    void Start()
    {
        // GameObject.Find only returns active objects, so the arrow is found first and then
        // hidden. YajiActive can show it again only because the reference is kept here.
        BackYajirishi = GameObject.Find("BackYajirishi"); BackYajirishi.gameObject.SetActive(false);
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

        bbtn01 = GameObject.Find("guru01a");
        bbtn02 = GameObject.Find("guru02a");
        bbtn03 = GameObject.Find("guru03a");
        bbtn04 = GameObject.Find("guru04a");
        bbtn01n = GameObject.Find("guru01b");
        bbtn02n = GameObject.Find("guru02b");
        bbtn03n = GameObject.Find("guru03b");
        bbtn04n = GameObject.Find("guru04b");
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Works only while the crowbar is the selected item (Item04 == 2); with any other selection,
    /// or none, it just plays a sound. Removing every Rigidbody constraint hands the lid over to
    /// physics so it can fall. The explosion prefab is loaded from Resources on each call.
    /// </summary>
    void futa1()
    {
        if (Item04 == 2)
        {
            SoundManegers.SendMessage("SE_008");
            GameObject futa1 = GameObject.Find("futa1");
            futa1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            GameObject e1 = (GameObject)Resources.Load("ExplosionMobile2");
            Instantiate(e1, new Vector3(-3.25f, 3, -3), Quaternion.identity);
        }
        else
        {
            SoundManegers.SendMessage("SE_006");
        }
    }

    void futa2()
    {
        if (Item04 == 2)
        {
            SoundManegers.SendMessage("SE_008");
            GameObject futa2 = GameObject.Find("futa2");
            futa2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            GameObject e2 = (GameObject)Resources.Load("ExplosionMobile2");
            Instantiate(e2, new Vector3(0, 3, -3), Quaternion.identity);
            // Only this lid schedules clearfluger, so opening lids 1 and 3 never leads to a clear.
            Invoke("clearfluger", 0.3f);
        }
        else
        {
            SoundManegers.SendMessage("SE_006");
        }
    }

    void futa3()
    {
        if (Item04 == 2)
        {
            SoundManegers.SendMessage("SE_008");
            GameObject futa3 = GameObject.Find("futa3");
            futa3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            GameObject e3 = (GameObject)Resources.Load("ExplosionMobile2");
            Instantiate(e3, new Vector3(3.25f, 3, -3), Quaternion.identity);
        }
        else
        {
            SoundManegers.SendMessage("SE_006");
        }
    }


    /// <summary>
    /// Each press adds 45 and wraps 360 to 0, so presses cycle 0→45→…→315→0. Seven presses from the
    /// start leave gk1 at 315.
    /// </summary>
    void tb1()
    {
        if (!btnfl)
        {
            btnfl = true;
            SoundManegers.SendMessage("SE_001");
            gk1 += 45;
            if (gk1 == 360)
            {
                gk1 = 0;
            }
            bbtn01.transform.DOLocalRotate(new Vector3(0, 0, gk1), 0.12f);
            // The second sprite turns to the same z angle with y at 180, so both faces stay in
            // step.
            bbtn01n.transform.DOLocalRotate(new Vector3(0, 180, gk1), 0.12f);
            // 0.13 s is just longer than the 0.12 s tween, so the lock is released only once the
            // turn has finished.
            Invoke("btnbchi", 0.13f);
        }
    }
    void tb2()
    {
        if (!btnfl)
        {
            btnfl = true;
            SoundManegers.SendMessage("SE_001");
            gk2 += 45;
            if (gk2 == 360)
            {
                gk2 = 0;
            }
            bbtn02.transform.DOLocalRotate(new Vector3(0, 0, gk2), 0.12f);
            bbtn02n.transform.DOLocalRotate(new Vector3(0, 180, gk2), 0.12f);
            Invoke("btnbchi", 0.13f);
        }
    }
    void tb3()
    {
        if (!btnfl)
        {
            btnfl = true;
            SoundManegers.SendMessage("SE_001");
            gk3 += 45;
            if (gk3 == 360)
            {
                gk3 = 0;
            }
            bbtn03.transform.DOLocalRotate(new Vector3(0, 0, gk3), 0.12f);
            bbtn03n.transform.DOLocalRotate(new Vector3(0, 180, gk3), 0.12f);
            Invoke("btnbchi", 0.13f);
        }
    }
    void tb4()
    {
        if (!btnfl)
        {
            btnfl = true;
            SoundManegers.SendMessage("SE_001");
            gk4 += 45;
            if (gk4 == 360)
            {
                gk4 = 0;
            }
            bbtn04.transform.DOLocalRotate(new Vector3(0, 0, gk4), 0.12f);
            bbtn04n.transform.DOLocalRotate(new Vector3(0, 180, gk4), 0.12f);
            Invoke("btnbchi", 0.13f);
        }
    }
    /// <summary>
    /// Invoked by tb1–tb4 after every dial turn.
    /// </summary>
    void btnbchi()
    {
        btnfl = false;
    }

    /// <summary>
    /// The dial angles must be exactly 315, 270, 225 and 180. From zero that means 7, 6, 5 and 4
    /// presses, taken modulo 8.
    /// </summary>
    void handletoub()
    {
        if (gk1 == 315 && gk2 == 270 && gk3 == 225 && gk4 == 180)
        {
            // The dials and the handle are destroyed so the solved puzzle can't be turned or tried
            // again.
            Destroy(GameObject.Find("tb1"));
            Destroy(GameObject.Find("tb2"));
            Destroy(GameObject.Find("tb3"));
            Destroy(GameObject.Find("tb4"));
            Destroy(GameObject.Find("handletoub"));
            SoundManegers.SendMessage("SE_011");
            GameObject.Find("futa").transform.DOLocalRotate(new Vector3(-90, 0, 0), 0.5f).SetEase(Ease.InQuart);
            // 0.45 s lands just before the 0.5 s lid tween ends, so the sound and the crowbar
            // pickup come as the lid finishes opening.
            Invoke("handletoubchi", 0.45f);
        }
        else
        {
            SoundManegers.SendMessage("SE_004");
            // A wrong combination only jiggles the lid by 1 degree, and handletoubchi2 turns it
            // back to 0 after 0.05 s.
            GameObject.Find("futa").transform.DOLocalRotate(new Vector3(-1, 0, 0), 0.05f).SetEase(Ease.InQuart);
            Invoke("handletoubchi2", 0.05f);
        }
    }

    void handletoubchi()
    {
        SoundManegers.SendMessage("SE_008");
        // The crowbar can only be picked up once its collider has been enabled here, after the
        // puzzle is solved.
        GameObject.Find("crowbarget").GetComponent<BoxCollider>().enabled = true;
    }
    void handletoubchi2()
    {
        GameObject.Find("futa").transform.DOLocalRotate(new Vector3(0, 0, 0), 0.05f).SetEase(Ease.InQuart);
    }

    /// <summary>
    /// Puts the crowbar into slot 4 in the "held" state (1), not selected. The slot image is set to
    /// opaque white.
    /// </summary>
    void crowbarget()
    {
        SoundManegers.SendMessage("SE_007");
        Item04 = 1;
        itemwaku04.SendMessage("ChangeSp01");
        itemwaku04.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1);
        // Destroying the pickup stops a second pickup from resetting Item04.
        Destroy(GameObject.Find("crowbarget"));
    }

    /// <summary>
    /// Moves the camera in over 0.5 s. The back arrow appears at 0.3 s, while the move is still
    /// running.
    /// </summary>
    void toub01()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0.7f, 2.8f, -20.8f), 0.5f, false);
        MainCamera.transform.DORotate(new Vector3(35, 10, 0), 0.5f, RotateMode.Fast);
        Invoke("YajiActive", 0.3f);
    }
    void toub02()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(-0.3f, 2.9f, -15.5f), 0.5f, false);
        MainCamera.transform.DORotate(new Vector3(35, -30, 0), 0.5f, RotateMode.Fast);
        Invoke("YajiActive", 0.3f);
    }

    void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }

    /// <summary>
    /// Public so the back arrow can call it. It returns the camera to the stage's start view and
    /// hides the arrow again.
    /// </summary>
    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0, 2, -27), 0.5f, false);
        MainCamera.transform.DORotate(new Vector3(3, 0, 0), 0.5f, RotateMode.Fast);
        BackYajirishi.gameObject.SetActive(false);
    }

    //リモコンスイッチ各
    void rimobtn1()
    {
        // The button flashes orange for 0.25 s, and rimobtnchi1 then turns it grey and unlocks it.
        if (!rbfg1)
        {
            rbfg1 = true;
            SoundManegers.SendMessage("SE_001");
            rb1.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1);
            Invoke("rimobtnchi1", 0.25f);
        }
    }

    void rimobtn2()
    {
        if (!rbfg2)
        {
            rbfg2 = true;
            SoundManegers.SendMessage("SE_001");
            rb2.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1);
            Invoke("rimobtnchi2", 0.25f);
        }
    }
    void rimobtn3()
    {
        if (!rbfg3)
        {
            rbfg3 = true;
            SoundManegers.SendMessage("SE_001");
            rb3.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1);
            Invoke("rimobtnchi3", 0.25f);
        }
    }
    void rimobtn4()
    {
        if (!rbfg4)
        {
            rbfg4 = true;
            SoundManegers.SendMessage("SE_001");
            rb4.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1);
            Invoke("rimobtnchi4", 0.25f);
        }
    }
    void rimobtn5()
    {
        if (!rbfg5)
        {
            rbfg5 = true;
            SoundManegers.SendMessage("SE_001");
            rb5.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1);
            Invoke("rimobtnchi5", 0.25f);
        }
    }

    /// <summary>
    /// Resets the button to grey (0.4) instead of its starting color, so its first look may differ.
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
    /// Does nothing until clearflug is set, which happens 0.3 s after futa2 succeeds with the
    /// crowbar selected.
    /// </summary>
    void cleargra()
    {
        if (clearflug)
        {
            MainCamera.SendMessage("stageclear");
        }
    }

    /// <summary>
    /// Set through Invoke after a delay, so the clear can't fire in the same instant the lid opens.
    /// </summary>
    void clearfluger()
    {
        clearflug = true;
    }


    //アイテム選択
    public void ItemSelect01m()
    {
        // Tapping a held slot first clears any other selection and then selects this one. Tapping
        // the selected slot only deselects it. The selection frame moves to the slot's x position,
        // and slots sit 210 units apart from −420 to 420.
        if (Item01 == 1)
        {
            // Sentakukaijyo must run before Item01 is set to 2, because it turns every 2 back to 1
            // and would undo the new selection.
            Sentakukaijyo();
            Item01 = 2;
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
            // Selecting slot 3 also raises the remote to y −0.58. Sentakukaijyo lowers it again.
            Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f, Rimokon.transform.localPosition.z), 0.35f, false);
        }
        else if (Item03 == 2)
        {
            Sentakukaijyo();
        }
    }

    public void ItemSelect04m()
    {
        // Item04 is 0 until the crowbar is picked up, so neither branch runs and the tap is
        // silent.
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
    /// Called before every selection and on its own to deselect. It plays a sound, hides the frame
    /// by moving it to y −1000 off screen, and lowers the remote to y −3.
    /// </summary>
    void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000f, 0);
        Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3f, Rimokon.transform.localPosition.z), 0.35f, false);
        // Only a 2 is turned back to 1, so a slot at 0 (slot 4 without the crowbar) keeps its
        // value.
        if (Item01 == 2) { Item01 = 1; }
        if (Item02 == 2) { Item02 = 1; }
        if (Item03 == 2) { Item03 = 1; }
        if (Item04 == 2) { Item04 = 1; }
        if (Item05 == 2) { Item05 = 1; }
    }
}
