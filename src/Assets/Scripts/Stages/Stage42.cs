/*
 * Runs one puzzle stage by moving, recoloring and tweening scene objects that Start looks up by
 * name, and plays each sound by sending a named message to the SoundManegers object. The toub01 to
 * toub08 handlers raise or drop one FireMobile object each, depending on whether item slot 2 is
 * selected. After every change they call hanbetsu, which compares all eight flags against one
 * fixed pattern. A match removes the toub objects, then after a delay lights signal01 green and
 * sends doorslider to the camera object. The item-slot methods share the Item01 to Item05 values
 * and the selection frame, and Sentakukaijyo resets them all before any slot is chosen.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Stage42 : MonoBehaviour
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
    /// Slot states: 1 means not selected, 2 means selected. Every select path calls Sentakukaijyo,
    /// which resets all five to 1 before one is set to 2, so at most one slot is 2 at any time.
    /// </summary>
    private int Item01 = 1;
    private int Item02 = 1;
    private int Item03 = 1;
    private int Item04 = 1;
    private int Item05 = 1;
    /// <summary>
    /// Written only by clearfluger and read only by cleargra.
    /// </summary>
    private bool clearflug = false;
    private bool doorslideflug = false;
    private GameObject Rimokon;
    private GameObject rb1;
    private GameObject rb2;
    private GameObject rb3;
    private GameObject rb4;
    private GameObject rb5;
    /// <summary>
    /// While one of these is true, the matching remote button is showing its pressed color and
    /// further presses are ignored until rimobtnchi clears it.
    /// </summary>
    private bool rbfg1 = false;
    private bool rbfg2 = false;
    private bool rbfg3 = false;
    private bool rbfg4 = false;
    private bool rbfg5 = false;
    private GameObject BackYajirishi;
    /// <summary>
    /// Raised state of each FireMobile. Slots 2, 4 and 5 start true. The solving pattern needs 1,
    /// 2, 3, 6 and 8 true and 4, 5 and 7 false, so from the start 1, 3, 6 and 8 must be raised and
    /// 4 and 5 dropped.
    /// </summary>
    private bool fr1 = false;
    private bool fr2 = true;
    private bool fr3 = false;
    private bool fr4 = true;
    private bool fr5 = true;
    private bool fr6 = false;
    private bool fr7 = false;
    private bool fr8 = false;
    private GameObject f1;
    private GameObject f2;
    private GameObject f3;
    private GameObject f4;
    private GameObject f5;
    private GameObject f6;
    private GameObject f7;
    private GameObject f8;
    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find only returns active objects, so the arrow is looked up before it is
        // deactivated. The stored reference is what lets YajiActive show it again later.
        BackYajirishi = GameObject.Find("BackYajirishi");
        BackYajirishi.gameObject.SetActive(false);
        this.SoundManegers = GameObject.Find("SoundManegers");
        this.MainCamera = GameObject.Find("MainCamera");//カメラオブジェ取得
        this.dooors = GameObject.Find("doorss");
        this.Canvas = GameObject.Find("Canvas");

        this.itemwaku01 = GameObject.Find("itemwaku01");
        this.itemwaku02 = GameObject.Find("itemwaku02");
        this.itemwaku03 = GameObject.Find("itemwaku03");
        this.itemwaku04 = GameObject.Find("itemwaku04");
        this.itemwaku05 = GameObject.Find("itemwaku05");
        // itemwakusen is the highlight frame that moves under the chosen slot. It is hidden by
        // moving it far off screen, not by deactivating it.
        this.itemwakuChoice = GameObject.Find("itemwakusen");

        this.Rimokon = GameObject.Find("rimokonbig");
        rb1 = GameObject.Find("rimobtn1");
        rb2 = GameObject.Find("rimobtn2");
        rb3 = GameObject.Find("rimobtn3");
        rb4 = GameObject.Find("rimobtn4");
        rb5 = GameObject.Find("rimobtn5");

        f1 = GameObject.Find("FireMobile01");
        f2 = GameObject.Find("FireMobile02");
        f3 = GameObject.Find("FireMobile03");
        f4 = GameObject.Find("FireMobile04");
        f5 = GameObject.Find("FireMobile05");
        f6 = GameObject.Find("FireMobile06");
        f7 = GameObject.Find("FireMobile07");
        f8 = GameObject.Find("FireMobile08");
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Acts only when the state would change. If slot 2 is selected and the flame is down, it is
    /// raised to y 3.35 with SE_003. If slot 2 is not selected and the flame is up, it is dropped
    /// to y 25 with SE_004. In every other case nothing happens and hanbetsu is not called.
    /// </summary>
    void toub01()
    {
        if(Item02 == 2){
            if(fr1 == false){
                SoundManegers.SendMessage("SE_003");
                f1.transform.localPosition = new Vector3(f1.transform.localPosition.x, 3.35f, f1.transform.localPosition.z);
                fr1 = true;
                // The solution is rechecked only after a flag really flips, so a call that changes
                // nothing never triggers the clear sequence.
                hanbetsu();
            }
        }else{
            if(fr1 == true){
                SoundManegers.SendMessage("SE_004");
                f1.transform.localPosition = new Vector3(f1.transform.localPosition.x, 25, f1.transform.localPosition.z);
                fr1 = false;
                hanbetsu();
            }
        }
    }
    void toub02()
    {
        if(Item02 == 2){
            if(fr2 == false){
                SoundManegers.SendMessage("SE_003");
                f2.transform.localPosition = new Vector3(f2.transform.localPosition.x, 3.35f, f2.transform.localPosition.z);
                fr2 = true;
                hanbetsu();
            }
        }else{
            if(fr2 == true){
                SoundManegers.SendMessage("SE_004");
                f2.transform.localPosition = new Vector3(f2.transform.localPosition.x, 25, f2.transform.localPosition.z);
                fr2 = false;
                hanbetsu();
            }
        }
    }
    void toub03()
    {
        if(Item02 == 2){
            if(fr3 == false){
                SoundManegers.SendMessage("SE_003");
                // Slots 3, 4, 7 and 8 rise to y 1.55, while slots 1, 2, 5 and 6 rise to y 3.35.
                // The dropped height of 25 is the same for all eight.
                f3.transform.localPosition = new Vector3(f3.transform.localPosition.x, 1.55f, f3.transform.localPosition.z);
                fr3 = true;
                hanbetsu();
            }
        }else{
            if(fr3 == true){
                SoundManegers.SendMessage("SE_004");
                f3.transform.localPosition = new Vector3(f3.transform.localPosition.x, 25, f3.transform.localPosition.z);
                fr3 = false;
                hanbetsu();
            }
        }
    }
    /// <summary>
    /// fr4 starts true, so the first call made without slot 2 selected drops this flame.
    /// </summary>
    void toub04()
    {
        if(Item02 == 2){
            if(fr4 == false){
                SoundManegers.SendMessage("SE_003");
                f4.transform.localPosition = new Vector3(f4.transform.localPosition.x, 1.55f, f4.transform.localPosition.z);
                fr4 = true;
                hanbetsu();
            }
        }else{
            if(fr4 == true){
                SoundManegers.SendMessage("SE_004");
                f4.transform.localPosition = new Vector3(f4.transform.localPosition.x, 25, f4.transform.localPosition.z);
                fr4 = false;
                hanbetsu();
            }
        }
    }
    void toub05()
    {
        if(Item02 == 2){
            if(fr5 == false){
                SoundManegers.SendMessage("SE_003");
                f5.transform.localPosition = new Vector3(f5.transform.localPosition.x, 3.35f, f5.transform.localPosition.z);
                fr5 = true;
                hanbetsu();
            }
        }else{
            if(fr5 == true){
                SoundManegers.SendMessage("SE_004");
                f5.transform.localPosition = new Vector3(f5.transform.localPosition.x, 25, f5.transform.localPosition.z);
                fr5 = false;
                hanbetsu();
            }
        }
    }
    void toub06()
    {
        if(Item02 == 2){
            if(fr6 == false){
                SoundManegers.SendMessage("SE_003");
                f6.transform.localPosition = new Vector3(f6.transform.localPosition.x, 3.35f, f6.transform.localPosition.z);
                fr6 = true;
                hanbetsu();
            }
        }else{
            if(fr6 == true){
                SoundManegers.SendMessage("SE_004");
                f6.transform.localPosition = new Vector3(f6.transform.localPosition.x, 25, f6.transform.localPosition.z);
                fr6 = false;
                hanbetsu();
            }
        }
    }
    void toub07()
    {
        if(Item02 == 2){
            if(fr7 == false){
                SoundManegers.SendMessage("SE_003");
                f7.transform.localPosition = new Vector3(f7.transform.localPosition.x, 1.55f, f7.transform.localPosition.z);
                fr7 = true;
                hanbetsu();
            }
        }else{
            if(fr7 == true){
                SoundManegers.SendMessage("SE_004");
                f7.transform.localPosition = new Vector3(f7.transform.localPosition.x, 25, f7.transform.localPosition.z);
                fr7 = false;
                hanbetsu();
            }
        }
    }
    void toub08()
    {
        if(Item02 == 2){
            if(fr8 == false){
                SoundManegers.SendMessage("SE_003");
                f8.transform.localPosition = new Vector3(f8.transform.localPosition.x, 1.55f, f8.transform.localPosition.z);
                fr8 = true;
                hanbetsu();
            }
        }else{
            if(fr8 == true){
                SoundManegers.SendMessage("SE_004");
                f8.transform.localPosition = new Vector3(f8.transform.localPosition.x, 25, f8.transform.localPosition.z);
                fr8 = false;
                hanbetsu();
            }
        }
    }

    void hanbetsu()
    {
        // Example from the starting flags (F,T,F,T,T,F,F,F): raising 1, 3, 6 and 8 and dropping 4
        // and 5 gives T,T,T,F,F,T,F,T, which matches on the last of those changes, whatever order
        // they come in.
        if(fr1 == true && fr2 == true && fr3 == true && fr4 == false && fr5 == false && fr6 == true && fr7 == false && fr8 == true){
            // The eight objects named toub01 to toub08 are destroyed as soon as the pattern
            // matches.
            Destroy(GameObject.Find("toub01"));
            Destroy(GameObject.Find("toub02"));
            Destroy(GameObject.Find("toub03"));
            Destroy(GameObject.Find("toub04"));
            Destroy(GameObject.Find("toub05"));
            Destroy(GameObject.Find("toub06"));
            Destroy(GameObject.Find("toub07"));
            Destroy(GameObject.Find("toub08"));

            // The two steps are staggered: the chime and green signal come at 0.5 s and the door
            // message at 1.2 s, so the light shows 0.7 s before the door.
            Invoke("hanbetsuchi1", 0.5f);
            Invoke("hanbetsuchi2", 1.2f);

        }
    }

    void hanbetsuchi1()
    {
        SoundManegers.SendMessage("SE_011");
        // Sets the sprite to opaque green. signal01 is looked up by name on each call, not cached
        // in Start.
        GameObject.Find("signal01").GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0, 1);
    }

    void hanbetsuchi2()
    {
        // doorslider is handled by whichever component on the camera object has that method.
        MainCamera.SendMessage("doorslider");
    }

    /// <summary>
    /// Tweens the camera to (0, 2.2, -18.85) and turns it to a yaw of -36 degrees over 0.5 s. The
    /// back arrow appears at 0.3 s, before the move has finished.
    /// </summary>
    void toub09()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0.0f, 2.20f, -18.85f), 0.5f);
        MainCamera.transform.DORotate(new Vector3(0.0f, -36.0f, 0.0f), 0.5f);
        Invoke("YajiActive", 0.3f);
    }

    void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }

    /// <summary>
    /// Reverses toub09 by tweening back to (0, 1.7, -27) with zero rotation over 0.5 s, and hides
    /// the arrow at once instead of after a delay.
    /// </summary>
    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0.0f, 1.70f, -27f), 0.5f);
        MainCamera.transform.DORotate(new Vector3(0.0f, 0.0f, 0.0f), 0.5f);
        BackYajirishi.gameObject.SetActive(false);
    }

    /// <summary>
    /// Press feedback only: the button turns orange, plays SE_001 and reverts 0.25 s later. Nothing
    /// here touches the puzzle flags.
    /// </summary>
    void rimobtn1()
    {
        if(rbfg1 == false){
            rbfg1 = true;
            SoundManegers.SendMessage("SE_001");
            rb1.GetComponent<SpriteRenderer>().color = new Color(1,0.7f,0,1);
            Invoke("rimobtnchi1", 0.25f);
        }
    }
    void rimobtn2()
    {
        if(rbfg2 == false){
            rbfg2 = true;
            SoundManegers.SendMessage("SE_001");
            rb2.GetComponent<SpriteRenderer>().color = new Color(1,0.7f,0,1);
            Invoke("rimobtnchi2", 0.25f);
        }
    }
    void rimobtn3()
    {
        if(rbfg3 == false){
            rbfg3 = true;
            SoundManegers.SendMessage("SE_001");
            rb3.GetComponent<SpriteRenderer>().color = new Color(1,0.7f,0,1);
            Invoke("rimobtnchi3", 0.25f);
        }
    }
    void rimobtn4()
    {
        if(rbfg4 == false){
            rbfg4 = true;
            SoundManegers.SendMessage("SE_001");
            rb4.GetComponent<SpriteRenderer>().color = new Color(1,0.7f,0,1);
            Invoke("rimobtnchi4", 0.25f);
        }
    }
    void rimobtn5()
    {
        if(rbfg5 == false){
            rbfg5 = true;
            SoundManegers.SendMessage("SE_001");
            rb5.GetComponent<SpriteRenderer>().color = new Color(1,0.7f,0,1);
            Invoke("rimobtnchi5", 0.25f);
        }
    }

    /// <summary>
    /// Restores the idle grey and re-enables the button, which ends the 0.25 s lockout.
    /// </summary>
    void rimobtnchi1()
    {
        rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1);
        rbfg1 = false;
    }
    void rimobtnchi2()
    {
        rb2.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1);
        rbfg2 = false;
    }
    void rimobtnchi3()
    {
        rb3.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1);
        rbfg3 = false;
    }
    void rimobtnchi4()
    {
        rb4.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1);
        rbfg4 = false;
    }
    void rimobtnchi5()
    {
        rb5.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1);
        rbfg5 = false;
    }

    /// <summary>
    /// stageclear is sent to the camera only if clearfluger has already run.
    /// </summary>
    void cleargra()
    {
        if(clearflug == true){
            MainCamera.SendMessage("stageclear");
        }
    }

    void clearfluger()
    {
        this.clearflug = true;
    }

    /// <summary>
    /// Pressing an unselected slot selects it. Pressing the selected slot only calls Sentakukaijyo,
    /// which leaves no slot selected.
    /// </summary>
    public void ItemSelect01m()
    {
        if(Item01 == 1){
            Sentakukaijyo();
            this.Item01 = 2;
            // Frame x positions are -420, -210, 0, 210 and 420 for slots 1 to 5, a step of 210
            // each, all at y -33.
            this.itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420, -33, 0);

        }else if(Item01 == 2){
            Sentakukaijyo();
        }
    }

    public void ItemSelect02m()
    {
        if(Item02 == 1){
            Sentakukaijyo();
            this.Item02 = 2;
            this.itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210, -33, 0);

        }else if(Item02 == 2){
            Sentakukaijyo();
        }
    }

    public void ItemSelect03m()
    {
        if(Item03 == 1){
            Sentakukaijyo();
            this.Item03 = 2;
            this.itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -33, 0);
            // Selecting slot 3 also slides the remote up to y -0.58 over 0.35 s. Sentakukaijyo,
            // called just before, starts a slide back to y -3.
            Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f, Rimokon.transform.localPosition.z), 0.35f);

        }else if(Item03 == 2){
            Sentakukaijyo();
        }
    }

    public void ItemSelect04m()
    {
        if(Item04 == 1){
            Sentakukaijyo();
            this.Item04 = 2;
            this.itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210, -33, 0);

        }else if(Item04 == 2){
            Sentakukaijyo();
        }
    }

    public void ItemSelect05m()
    {
        if(Item05 == 1){
            Sentakukaijyo();
            this.Item05 = 2;
            this.itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420, -33, 0);

        }else if(Item05 == 2){
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Shared reset used by every select and deselect. It always plays SE_001, moves the frame to y
    /// -1000, slides the remote down to y -3 and sets any selected slot back to 1.
    /// </summary>
    void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
        Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3, Rimokon.transform.localPosition.z), 0.35f);
        if(Item01 == 2)Item01 = 1;
        if(Item02 == 2)Item02 = 1;
        if(Item03 == 2)Item03 = 1;
        if(Item04 == 2)Item04 = 1;
        if(Item05 == 2)Item05 = 1;
    }

}
