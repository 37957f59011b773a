/*
 * Runs a stage in which the player tilts the device through a fixed series of seven directions,
 * while Update watches the accelerometer. Each matched tilt changes the sprite on sig and plays a
 * sound, then sets counter to an odd value. After 0.5 s a move method tweens the camera to a new
 * position and roll. After another 1.52 s movechitasu sets counter to the next even value, which
 * opens the next step. The last step sets sigflug, and only then does a turn of the handle ask the
 * camera to slide the door. Item buttons select or deselect one inventory slot at a time.
 */
using UnityEngine;
using DG.Tweening;


public class Stage28 : MonoBehaviour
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

    bool clearflug;
    bool doorslideflug;

    /// <summary>
    /// Each Item field is 1 when its slot is unselected and 2 when selected; in this class only the
    /// ItemSelect methods and Sentakukaijyo change them.
    /// </summary>
    int Item01 = 1;//蓋
    int Item02 = 1;//これ
    int Item03 = 1;//お金
    int Item04 = 1;//ボール
    int Item05 = 1;//リモコン

    float jyuryoku = -9.81f;
    float acx;
    float acy;
    /// <summary>
    /// An even counter (0 to 12) means a tilt is awaited, and an odd one means a camera move is
    /// still running; it ends at 13.
    /// </summary>
    int counter;
    GameObject sig;
    /// <summary>
    /// Set once the seventh tilt matches; after that no tilt branch can fire, and handlec1chi opens
    /// the door.
    /// </summary>
    bool sigflug;

    /// <summary>
    /// bar1 holds which way the handle turns next, and bar2 locks the handle while a turn is in
    /// progress.
    /// </summary>
    bool bar1;
    bool bar2;


    // Use this for initialization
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

        sig = GameObject.Find("maruns");
    }

    // Update is called once per frame
    void Update()
    {
        // Input.acceleration is in units of gravity, so 0.85 needs the device tilted well over
        // toward that side.
        acx = Input.acceleration.x;
        acy = Input.acceleration.y;

        // The branches need counter values 0, 2, 4, 6, 8, 10 and 12 in turn, for up, left, up,
        // right, down, left and down; while counter is odd every branch fails, so tilts during a
        // camera move are ignored.
        if (acy > 0.85f && counter == 0 && sigflug == false)
        {
            sig.SendMessage("ChangeSp01");
            SoundManegers.SendMessage("SE_011");
            // Trace: counter goes 0 to 1 here, move1 runs 0.5 s later, and movechitasu sets it to
            // 2 after a further 1.52 s, so the left tilt can match.
            counter = counter + 1;
            Invoke("move1", 0.5f);
        }
        else if (acx < -0.85f && counter == 2 && sigflug == false)
        {
            sig.SendMessage("ChangeSp02");
            SoundManegers.SendMessage("SE_011");
            counter = counter + 1;
            Invoke("move2", 0.5f);
        }
        else if (acy > 0.85f && counter == 4 && sigflug == false)
        {
            sig.SendMessage("ChangeSp03");
            SoundManegers.SendMessage("SE_011");
            counter = counter + 1;
            Invoke("move3", 0.5f);
        }
        else if (acx > 0.85f && counter == 6 && sigflug == false)
        {
            sig.SendMessage("ChangeSp04");
            SoundManegers.SendMessage("SE_011");
            counter = counter + 1;
            Invoke("move4", 0.5f);
        }
        else if (acy < -0.85f && counter == 8 && sigflug == false)
        {
            sig.SendMessage("ChangeSp05");
            SoundManegers.SendMessage("SE_011");
            counter = counter + 1;
            Invoke("move5", 0.5f);
        }
        else if (acx < -0.85f && counter == 10 && sigflug == false)
        {
            sig.SendMessage("ChangeSp06");
            SoundManegers.SendMessage("SE_011");
            counter = counter + 1;
            Invoke("move6", 0.5f);
        }
        else if (acy < -0.85f && counter == 12 && sigflug == false)
        {
            // The final step starts no camera move, so counter stays at 13 and the sequence cannot
            // restart.
            sig.SendMessage("ChangeSp07");
            SoundManegers.SendMessage("SE_011");
            counter = counter + 1;
            sigflug = true;
        }

    }

    /*アイテム選択ボタン用-----------------------------------------------------*/
    public void ItemSelect01m()//包丁
    {
        // Pressing an unselected slot clears any other selection and moves the frame onto this
        // slot; pressing it again only clears. Values other than 1 and 2 make the press do
        // nothing.
        if (Item01 == 1)
        {
            Sentakukaijyo();
            Item01 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420, -33, 0);
        }
        else if (Item01 == 2)
        {
            Sentakukaijyo();
        }
    }
    public void ItemSelect02m()//何か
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
    public void ItemSelect03m()//お金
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
    public void ItemSelect04m()//ボール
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
    public void ItemSelect05m()//リモート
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
    void Sentakukaijyo()//アイテムの選択状態を解除する
    {
        SoundManegers.SendMessage("SE_001");
        // Parking the frame at y -1000 puts it off screen, which is how "nothing selected" is
        // shown.
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
        if (Item01 == 2) { Item01 = 1; }//包丁
        if (Item02 == 2) { Item02 = 1; }//何か
        if (Item03 == 2) { Item03 = 1; }//お金
        if (Item04 == 2) { Item04 = 1; }//ボール
        if (Item05 == 2) { Item05 = 1; }//リモちゃん
    }
    /*------------------------------------------------------------*/

    void move1()
    {
        MainCamera.transform.DOMove(new Vector3(2.4f, 2f, -27f), 1.5f).SetEase(Ease.OutBounce);
        MainCamera.transform.DORotate(new Vector3(0f, 0f, 90f), 1.5f, RotateMode.Fast).SetEase(Ease.OutBounce);
        // 1.52 s is just past the 1.5 s tween, so the next tilt is accepted only after the camera
        // has settled.
        Invoke("movechitasu", 1.52f);
    }
    void move2()
    {
        MainCamera.transform.DOMove(new Vector3(0, 6f, -27f), 1.5f).SetEase(Ease.OutBounce);
        MainCamera.transform.DORotate(new Vector3(0f, 0f, 180f), 1.5f, RotateMode.Fast).SetEase(Ease.OutBounce);
        Invoke("movechitasu", 1.52f);
    }
    void move3()
    {
        MainCamera.transform.DOMove(new Vector3(-2.4f, 2f, -27f), 1.5f).SetEase(Ease.OutBounce);
        MainCamera.transform.DORotate(new Vector3(0f, 0f, -90f), 1.5f, RotateMode.Fast).SetEase(Ease.OutBounce);
        Invoke("movechitasu", 1.52f);
    }
    void move4()
    {
        MainCamera.transform.DOMove(new Vector3(0, 1f, -27f), 1.5f).SetEase(Ease.OutBounce);
        MainCamera.transform.DORotate(new Vector3(0f, 0f, 0f), 1.5f, RotateMode.Fast).SetEase(Ease.OutBounce);
        Invoke("movechitasu", 1.52f);
    }
    void move5()
    {
        MainCamera.transform.DOMove(new Vector3(2.4f, 2f, -27f), 1.5f).SetEase(Ease.OutBounce);
        MainCamera.transform.DORotate(new Vector3(0f, 0f, 90f), 1.5f, RotateMode.Fast).SetEase(Ease.OutBounce);
        Invoke("movechitasu", 1.52f);
    }
    void move6()
    {
        MainCamera.transform.DOMove(new Vector3(0, 1f, -27f), 1.5f).SetEase(Ease.OutBounce);
        MainCamera.transform.DORotate(new Vector3(0f, 0f, 0f), 1.5f, RotateMode.Fast).SetEase(Ease.OutBounce);
        Invoke("movechitasu", 1.52f);
    }
    void movechitasu()
    {
        counter = counter + 1;
    }
    void handlec1()
    {
        // While bar2 is true further calls are ignored; it is cleared only by handlec1chi2, 0.42 s
        // after the turn starts.
        if (bar2 == false)
        {
            bar2 = true;
        // Alternates between -35 and +35 degrees on each accepted turn.
        if (bar1 == false)
        {
            bar1 = true;
            GameObject.Find("handlec1").transform.DOLocalRotate
                (new Vector3(0f, 0f, -35f), 0.4f, RotateMode.Fast);
            SoundManegers.SendMessage("SE_011");
            Invoke("handlec1chi", 0.2f);
        }
        else
        {
            bar1 = false;
            GameObject.Find("handlec1").transform.DOLocalRotate
                (new Vector3(0f, 0f, 35f), 0.4f, RotateMode.Fast);
            SoundManegers.SendMessage("SE_011");//再生
            Invoke("handlec1chi", 0.2f);
        }
        }
    }
    void handlec1chi()
    {
        // Once the tilt sequence is done, the turn opens the door and disables the handle's
        // collider; bar2 stays true, so the handle can no longer turn.
        if (sigflug == true)
        {
            doorslideflug = true;
            MainCamera.SendMessage("doorslider");
            GameObject.Find("handlec1").GetComponent<SphereCollider>().enabled = false;
        }
        else
        {
            Invoke("handlec1chi2", 0.22f);
        }
    }
    void handlec1chi2()
    {
        bar2 = false;
    }
    void cleargra()
    {
        // The stageclear message goes out only after clearfluger has run; before that cleargra
        // does nothing.
        if (clearflug == true)
        {
            MainCamera.SendMessage("stageclear");
        }
    }
    void clearfluger()
    {
        clearflug = true;
    }
}
