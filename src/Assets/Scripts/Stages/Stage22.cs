/*
 * Runs one puzzle room through handlers that are called by name with SendMessage and Invoke.
 * Setting the nine switches to one pattern and triggering handletoub opens futa and enables a
 * pickup that makes item 4 selectable. Selecting item 4 and clicking mato uses it there, and it
 * can be taken back until Hit sets setflug. Stage22Triger sends Hit to the object named
 * MainCamera. From then on, the next totte01 press sends doorslider to MainCamera, once. The five
 * Item fields hold one state code per slot, and the select handlers keep at most one slot in the
 * selected state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Stage22 : MonoBehaviour
{
    /// <summary>
    /// Every sound is played by sending an effect name such as SE_001 to this object, so it must be
    /// found in Start before any handler here runs.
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
    /// Per-slot state code: 1 means the slot can be selected and 2 means it is the selected slot.
    /// Item04 also uses 0 before datsuget has run and 3 after datumato has used it; the select
    /// handlers react to neither.
    /// </summary>
    int Item01 = 1;
    int Item02 = 1;
    int Item03 = 1;
    int Item04 = 0;
    int Item05 = 1;

    /// <summary>
    /// clearflug gates cleargra; doorslideflug makes the doorslider request go out only once.
    /// </summary>
    bool clearflug = false;
    bool doorslideflug = false;

    GameObject bbtn01;
    GameObject bbtn02;
    GameObject bbtn03;
    GameObject bbtn04;
    GameObject bbtn05;
    GameObject bbtn06;
    GameObject bbtn07;
    GameObject bbtn08;
    GameObject bbtn09;

    /// <summary>
    /// Each flag records whether its switch is turned to 180 degrees; handletoub compares all nine
    /// with one fixed pattern.
    /// </summary>
    bool btnflg01 = false;
    bool btnflg02 = false;
    bool btnflg03 = false;
    bool btnflg04 = false;
    bool btnflg05 = false;
    bool btnflg06 = false;
    bool btnflg07 = false;
    bool btnflg08 = false;
    bool btnflg09 = false;

    GameObject mato;
    GameObject nage;
    /// <summary>
    /// True for 0.3 s after datumato, so datsunage can't take the item back during that window.
    /// </summary>
    bool nageflg = false;

    /// <summary>
    /// Set by Hit. After that datsunage refuses to return item 4, and a totte01 press can send
    /// doorslider.
    /// </summary>
    bool setflug = false;

    /// <summary>
    /// Locks totte01 while its down-and-up tween runs.
    /// </summary>
    bool totte_active = false;
    GameObject Totte01;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find only returns active objects, so the arrow is looked up before it is
        // hidden; YajiActive and CameraBackes then toggle it through this reference.
        BackYajirishi = GameObject.Find("BackYajirishi");
        BackYajirishi.gameObject.SetActive(false);

        SoundManegers = GameObject.Find("SoundManegers");
        MainCamera = GameObject.Find("MainCamera");
        dooors = GameObject.Find("doorss");
        Canvas = GameObject.Find("Canvas");

        //アイテム枠取得
        itemwaku01 = GameObject.Find("itemwaku01");
        itemwaku02 = GameObject.Find("itemwaku02");
        itemwaku03 = GameObject.Find("itemwaku03");
        itemwaku04 = GameObject.Find("itemwaku04");
        itemwaku05 = GameObject.Find("itemwaku05");
        itemwakuChoice = GameObject.Find("itemwakusen");

        bbtn01 = GameObject.Find("btn01");
        bbtn02 = GameObject.Find("btn02");
        bbtn03 = GameObject.Find("btn03");
        bbtn04 = GameObject.Find("btn04");
        bbtn05 = GameObject.Find("btn05");
        bbtn06 = GameObject.Find("btn06");
        bbtn07 = GameObject.Find("btn07");
        bbtn08 = GameObject.Find("btn08");
        bbtn09 = GameObject.Find("btn09");

        mato = GameObject.Find("datumato");
        nage = GameObject.Find("datsunage");

        Totte01 = GameObject.Find("totte01");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Uses the selected item 4 on mato; with any Item04 value other than 2 the click does nothing.
    /// </summary>
    void datumato()
    {
        //所持していたら
        if(Item04 == 2)
        {
            nageflg = true;
            SoundManegers.SendMessage("SE_004");

            // State 3 keeps ItemSelect04m from reselecting the slot, and alpha 0.2 greys its
            // frame.
            Item04 = 3;
            itemwaku04.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.2f);

            // The highlight is hidden directly instead of through Sentakukaijyo, so no SE_001
            // plays and Item04 stays at 3 rather than being reset to 1.
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);

            //Data投げる
            nage.transform.localPosition = new Vector3(-3.9f, 2.2f, -7f);
            mato.SendMessage("nageruyo");

            Invoke("datumatochi", 0.3f);
        }
    }
    void datumatochi()
    {
        nageflg = false;
    }

    /// <summary>
    /// Takes item 4 back from mato. This needs Item04 at 3, the 0.3 s window from datumato to be
    /// over, and Hit not yet called; it restores state 1 and full alpha.
    /// </summary>
    void datsunage()
    {
        //所持していて、なおかつ投げてなかったら
        if(Item04 == 3 && nageflg == false && setflug == false)
        {
            SoundManegers.SendMessage("SE_007");
            Item04 = 1;
            itemwaku04.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            nage.transform.localPosition = new Vector3(0, -10f, 0);
        }
    }

    /// <summary>
    /// Removes red, moves green to a fixed local spot and sets setflug, which stops datsunage from
    /// returning item 4.
    /// </summary>
    void Hit()
    {
        SoundManegers.SendMessage("SE_011");
        Destroy(GameObject.Find("red"));
        GameObject green = GameObject.Find("green");
        green.transform.localPosition = new Vector3(-3.9f, 3.9f, -2.096f);

        setflug = true;
    }

    /// <summary>
    /// Press timeline: at 0 s totte01 tweens down to local y 3 over 0.15 s, at 0.5 s TotteChi1
    /// tweens it back to 3.8, and at 0.7 s TotteChi2 unlocks it; presses in those 0.7 s are
    /// ignored.
    /// </summary>
    void totte01()
    {
        if (!totte_active)
        {
            totte_active = true;
            SoundManegers.SendMessage("SE_004");
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x,
                        3f,
                        Totte01.transform.localPosition.z),
                        0.15f);
            Invoke("TotteChi1", 0.5f);

           
        }
    }

    void TotteChi1()
    {
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x,
                    3.8f,
                    Totte01.transform.localPosition.z),
                    0.15f);
        // Only a press after Hit sends doorslider, and doorslideflug stops a second request on
        // later presses.
        if (!doorslideflug && setflug)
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
    /// Each btn handler flips its flag and sets the switch's z rotation to 180 or back to 0,
    /// playing SE_001 either way; btn02 to btn09 repeat this for their own switch.
    /// </summary>
    void btn01()
    {
        if (btnflg01 == false)
        {
            btnflg01 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn01.transform.localEulerAngles = new Vector3(0, 0, 180f);
        }
        else if (btnflg01 == true)
        {
            btnflg01 = false;
            SoundManegers.SendMessage("SE_001");
            bbtn01.transform.localEulerAngles = new Vector3(0, 0, 0f);
        }
    }
    void btn02()
    {
        if (btnflg02 == false)
        {
            btnflg02 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn02.transform.localEulerAngles = new Vector3(0, 0, 180f);
        }
        else if (btnflg02 == true)
        {
            btnflg02 = false;
            SoundManegers.SendMessage("SE_001");
            bbtn02.transform.localEulerAngles = new Vector3(0, 0, 0f);
        }
    }
    void btn03()
    {
        if (btnflg03 == false)
        {
            btnflg03 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn03.transform.localEulerAngles = new Vector3(0, 0, 180f);
        }
        else if (btnflg03 == true)
        {
            btnflg03 = false;
            SoundManegers.SendMessage("SE_001");
            bbtn03.transform.localEulerAngles = new Vector3(0, 0, 0f);
        }
    }
    void btn04()
    {
        if (btnflg04 == false)
        {
            btnflg04 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn04.transform.localEulerAngles = new Vector3(0, 0, 180f);
        }
        else if (btnflg04 == true)
        {
            btnflg04 = false;
            SoundManegers.SendMessage("SE_001");
            bbtn04.transform.localEulerAngles = new Vector3(0, 0, 0f);
        }
    }
    void btn05()
    {
        if (btnflg05 == false)
        {
            btnflg05 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn05.transform.localEulerAngles = new Vector3(0, 0, 180f);
        }
        else if (btnflg05 == true)
        {
            btnflg05 = false;
            SoundManegers.SendMessage("SE_001");
            bbtn05.transform.localEulerAngles = new Vector3(0, 0, 0f);
        }
    }
    void btn06()
    {
        if (btnflg06 == false)
        {
            btnflg06 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn06.transform.localEulerAngles = new Vector3(0, 0, 180f);
        }
        else if (btnflg06 == true)
        {
            btnflg06 = false;
            SoundManegers.SendMessage("SE_001");
            bbtn06.transform.localEulerAngles = new Vector3(0, 0, 0f);
        }
    }
    void btn07()
    {
        if (btnflg07 == false)
        {
            btnflg07 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn07.transform.localEulerAngles = new Vector3(0, 0, 180f);
        }
        else if (btnflg07 == true)
        {
            btnflg07 = false;
            SoundManegers.SendMessage("SE_001");
            bbtn07.transform.localEulerAngles = new Vector3(0, 0, 0f);
        }
    }
    void btn08()
    {
        if (btnflg08 == false)
        {
            btnflg08 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn08.transform.localEulerAngles = new Vector3(0, 0, 180f);
        }
        else if (btnflg08 == true)
        {
            btnflg08 = false;
            SoundManegers.SendMessage("SE_001");
            bbtn08.transform.localEulerAngles = new Vector3(0, 0, 0f);
        }
    }
    void btn09()
    {
        if (btnflg09 == false)
        {
            btnflg09 = true;
            SoundManegers.SendMessage("SE_001");
            bbtn09.transform.localEulerAngles = new Vector3(0, 0, 180f);
        }
        else if (btnflg09 == true)
        {
            btnflg09 = false;
            SoundManegers.SendMessage("SE_001");
            bbtn09.transform.localEulerAngles = new Vector3(0, 0, 0f);
        }
    }

    /// <summary>
    /// Succeeds only when switches 4, 6, 7, 8 and 9 are turned and 1, 2, 3 and 5 are not.
    /// </summary>
    void handletoub()
    {
        if (btnflg01 == false && btnflg02 == false && btnflg03 == false && btnflg04 == true && btnflg05 == false && btnflg06 == true && btnflg07 == true && btnflg08 == true && btnflg09 == true)
        {
            //ButtonのRayCastを消す
            GameObject.Find("btn01").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("btn02").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("btn03").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("btn04").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("btn05").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("btn06").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("btn07").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("btn08").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("btn09").GetComponent<BoxCollider>().enabled = false;
            // With every switch collider and handletoub's own collider off, the solved panel can't
            // be changed or triggered again.
            GameObject.Find("handletoub").GetComponent<BoxCollider>().enabled = false;

            SoundManegers.SendMessage("SE_011");
            GameObject futa = GameObject.Find("futa");
            // futa rotates to -90 on x over 0.5 s; handletoubchi runs at 0.45 s, just before the
            // tween ends.
            futa.transform.DOLocalRotate(new Vector3(-90f, 0, 0), 0.5f).SetEase(Ease.InOutSine);
            Invoke("handletoubchi", 0.45f);
        }
        else
        {
            // Wrong pattern: futa twitches to -1 degree and handletoubchi2 returns it to 0 after
            // 0.05 s, leaving the switches as set so the player can retry.
            SoundManegers.SendMessage("SE_004");
            GameObject futa = GameObject.Find("futa");
            futa.transform.DOLocalRotate(new Vector3(-1f, 0, 0), 0.05f).SetEase(Ease.InOutSine);
            Invoke("handletoubchi2", 0.05f);
        }
    }

    void handletoubchi()
    {
        SoundManegers.SendMessage("SE_008");
        // The pickup's collider is turned on here, once futa is nearly open.
        GameObject.Find("datsuget").GetComponent<BoxCollider>().enabled = true;
    }
    void handletoubchi2()
    {
        GameObject futa = GameObject.Find("futa");
        futa.transform.DOLocalRotate(new Vector3(-0f, 0, 0), 0.05f).SetEase(Ease.InOutSine);
    }

    /// <summary>
    /// Gives item 4: Item04 moves from 0 to 1 so ItemSelect04m will accept it, slot 4 is sent
    /// ChangeSp01 and shown at full alpha, and the pickup object is destroyed.
    /// </summary>
    void datsuget()
    {
        SoundManegers.SendMessage("SE_007");
        Item04 = 1;
        itemwaku04.SendMessage("ChangeSp01");
        itemwaku04.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        Destroy(GameObject.Find("datsuget"));
    }

    //↓カメラ移動↓
    void toub01()
    {
        // Each toub handler tweens the camera to a fixed close view over 0.5 s and shows the back
        // arrow 0.3 s later through YajiActive.
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(-1.92f,
                                                                1.5f,
                                                                -19.89f),
                                                                0.5f);
        MainCamera.transform.DORotate(new Vector3(0f,
                                                                30f,
                                                                0),
                                                                0.5f);
        Invoke("YajiActive", 0.3f);
    }
    void toub02()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(-0.75f,
                                                                2.4f,
                                                                -17.5f),
                                                                0.5f);
        MainCamera.transform.DORotate(new Vector3(30f,
                                                                -20f,
                                                                0),
                                                                0.5f);
        Invoke("YajiActive", 0.3f);
    }
    void toub03()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(-3.9f,
                                                                2.9f,
                                                                -9.5f),
                                                                0.5f);
        MainCamera.transform.DORotate(new Vector3(0f,
                                                                0f,
                                                                0),
                                                                0.5f);
        Invoke("YajiActive", 0.3f);
    }
    void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }
    /// <summary>
    /// Returns the camera to local position (0, 2, -27) with rotation (3, 0, 0) over 0.5 s and
    /// hides the back arrow at once.
    /// </summary>
    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0,
                                                                2f,
                                                                -27f),
                                                                0.5f);
        MainCamera.transform.DORotate(new Vector3(3f,
                                                                0f,
                                                                0),
                                                                0.5f);
        BackYajirishi.gameObject.SetActive(false);
    }

    //↑カメラ移動↑

    void cleargra()
    {
        // stageclear is sent only if clearfluger has already run; a call in the other order does
        // nothing.
        if(clearflug == true)
        MainCamera.SendMessage("stageclear");
    }
    void clearfluger()
    {
        clearflug = true;
    }

    //----------------------ここからアイテム選択処理(ボタン)----------------------------
    //アイテム01~05枠がクリックされたら関数が呼ばれる
    public void ItemSelect01m()
    {
        //アイテム枠がクリックされたら初回
        if (Item01 == 1)
        {
            //もし前に選択されてたら解除する
            Sentakukaijyo();

            // After Sentakukaijyo has cleared any earlier selection, slot 1 becomes the selected
            // one. The highlight sits at y -33 and x -420, -210, 0, 210 or 420 for slots 1 to 5.
            Item01 = 2;
            //アイテム選択アクティブ
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420f, -33f, 0f);
        }

        //2回以上なら
        else if (Item01 == 2)
        {
            //解除して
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
        }
        else if (Item03 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Slot 4 responds only while Item04 is 1 or 2, which it reaches through datsuget or datsunage.
    /// </summary>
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

    //選択状態を解除する処理
    void Sentakukaijyo()
    {
        // Every select click passes through here, so SE_001 plays once per click. Only a slot in
        // state 2 goes back to 1; Item04 at 0 or 3 is left alone.
        SoundManegers.SendMessage("SE_001");
        //アイテム選択非アクティブ
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);

        //うえに上がっている枠をもとに戻して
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
