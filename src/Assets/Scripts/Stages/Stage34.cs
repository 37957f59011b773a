/*
 * Runs one puzzle stage. Touch handlers and item-slot buttons move a set of shared counters and
 * flags forward, and DOTween tweens plus timed Invoke calls play out each effect. Item01 carries
 * the main chain: it is selected and used on man3 to drop hanma, hanma is touched to free the
 * ball, the ball is picked up, then selected again and thrown at toub02, where Hit sets hinflug.
 * After that, totte01 opens the door, and cleargra reports a clear only once clearfluger has run.
 * Every slot button calls Sentakukaijyo first, so at most one slot is in its selected state at a
 * time.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Stage34 : MonoBehaviour
{
    //ゲームオブジェクトや変数の取得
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
    /// Set only by clearfluger; cleargra sends stageclear only while this is true.
    /// </summary>
    bool clearflug;
    /// <summary>
    /// Makes sure doorslider is sent to the camera only once, however often the latch is touched
    /// after Hit.
    /// </summary>
    bool doorslideflug;
    //ゲームに使う変数の登録
    int Item01 = 1;
    /// <summary>
    /// Item02 to Item05 only switch between 1 (not selected) and 2 (selected). Item01 also uses 3
    /// to 6 for the ball chain: 3 means used on man3, 4 means ball held, 5 means ball selected and
    /// 6 means ball thrown.
    /// </summary>
    int Item02 = 1;
    int Item03 = 1;
    int Item04 = 1;
    int Item05 = 1;
    //着せ替え用リモコンの登録
    GameObject Rimokon;
    GameObject rb1;
    GameObject rb2;
    GameObject rb3;
    GameObject rb4;
    GameObject rb5;
    /// <summary>
    /// Each flag blocks its own button from being pressed again while its 0.25 s highlight is
    /// showing.
    /// </summary>
    bool rbfg1;
    bool rbfg2;
    bool rbfg3;
    bool rbfg4;
    bool rbfg5;
    //step05の玉を拾う前のフラグ
    GameObject hanmaa;
    /// <summary>
    /// 0 is untouched, 1 means hanma is down and touchable, 2 means the ball is free, 3 means the
    /// ball has been taken.
    /// </summary>
    int hanmaflug;
    GameObject matomove;
    /// <summary>
    /// bar1 holds which way the handle turns next. bar2 blocks the handle for the whole 0.2 + 5.1 +
    /// 5.1 = 10.4 s move cycle.
    /// </summary>
    bool bar1;
    bool bar2;
    /// <summary>
    /// Set by Hit. Once true, Riset no longer puts the ball back, and the latch can slide the door.
    /// </summary>
    bool hinflug;
    /// <summary>
    /// Blocks the latch while its 0.7 s press-and-return runs.
    /// </summary>
    bool totte_active;
    GameObject Totte01;

    //起動時に扉のカメラの方を見ないよう非表示化
    GameObject BackYajirishi;
    void Start()
    {
        //起動時に扉のカメラの方を見ないよう非表示化
        BackYajirishi = GameObject.Find("BackYajirishi");
        // GameObject.Find does not return inactive objects, so the arrow is looked up before it is
        // hidden and the reference is kept for YajiActive and CameraBackes.
        BackYajirishi.gameObject.SetActive(false);
        //ゲームオブジェクトや変数の取得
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
        hanmaa = GameObject.Find("hanma");
        matomove = GameObject.Find("matom");
        Totte01 = GameObject.Find("totte01");
    }

    // Update is called once per frame
    void Update()
    {

    }
    //以下、各種メソッド
    ////////////////////以下ステップ1の飴
    void man3()
    {
        // Acts only while Item01 is selected (2), so touching man3 without the item does nothing.
        if (Item01 == 2)
        {
            Item01 = 3;

            //アイテムボタン枠を開く
            SoundManegers.SendMessage("SE_004");
            itemwaku01.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);
            GameObject.Find("man3").GetComponent<SphereCollider>().enabled = false;
            // hanma is snapped to y = 1.06, then falls to y = -0.397 in 0.15 s.
            hanmaa.transform.localPosition = new Vector3(-0.8195003f, 1.06f, 0f);
            hanmaa.transform.DOLocalMove(new Vector3(hanmaa.transform.localPosition.x, -0.397f, hanmaa.transform.localPosition.z), 0.15f);
            // 0.16 s is just after the 0.15 s fall ends, so hanma becomes touchable only once it
            // has landed.
            Invoke("man3chi", 0.16f);
        }

    }
    void man3chi()
    {
        GameObject.Find("hanma").GetComponent<BoxCollider>().enabled = true;
        hanmaflug = 1;
    }
    void hanma()
    {
        // The collider is disabled at once, which keeps a second touch from starting the sequence
        // again during the 2.5 s before hanmaflug changes.
        if (hanmaflug == 1)
        {
            GameObject.Find("hanma").GetComponent<BoxCollider>().enabled = false;
            GameObject man2 = GameObject.Find("man2");
            GameObject man3 = GameObject.Find("man3");
            man2.transform.DOLocalMove(new Vector3(man2.transform.localPosition.x - 0.22f, 0f, 0f), 3f);
            man3.transform.DOLocalRotate(new Vector3(-1080, 0f, 0f), 3f, RotateMode.FastBeyond360);
            SoundManegers.SendMessage("SE_019");
            // The sound plays at 0, 1 and 2 s. The ball becomes takeable at 2.5 s, while the 3 s
            // move and three-turn spin still have half a second to go.
            Invoke("hanmachis1", 1f);
            Invoke("hanmachis1", 2f);
            Invoke("hanmachi", 2.5f);
        }
    }
    void hanmachi()
    {
        hanmaflug = 2;
    }

    void hanmachis1()
    {
        SoundManegers.SendMessage("SE_019");
    }
    void getball()
    {
        //取得可能になる。画像が切り替わる
        if (hanmaflug == 2)
        {
            // Moving to 3 makes this a one-time pickup. Item01 becomes 4, the slot sprite is
            // changed and shown at full alpha.
            hanmaflug = 3;
            SoundManegers.SendMessage("SE_007");
            Item01 = 4;
            itemwaku01.SendMessage("ChangeSp01");
            itemwaku01.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1f);
            Destroy(GameObject.Find("getball"));
        }

    }
    ////////////////////ここまでステップ1の飴
    void toub02()
    {
        // Needs the ball to be held and selected (5). Setting 6 means neither Riset nor the select
        // button acts on it afterwards.
        if (Item01 == 5)
        {
            Item01 = 6;
            SoundManegers.SendMessage("SE_017");
            itemwaku01.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);
            GameObject.Find("toub02").SendMessage("nageruyo");
        }

    }
    void Riset()
    {
        // Before a hit, this returns the ball to the held state (4): the slot is restored, and
        // nageball is frozen and moved back to (0, 0.5, -23) so it can be thrown again. After Hit
        // it does nothing.
        if (!hinflug)
        {
            Item01 = 4;
            SoundManegers.SendMessage("SE_004");
            itemwaku01.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1f);
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);
            GameObject nageball = GameObject.Find("nageball");
            nageball.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            nageball.transform.localPosition = new Vector3(0f, 0.5f, -23f);
        }

    }
    /// <summary>
    /// Turns signal01 and matomat green and sets hinflug. It keeps no count, so a repeated call
    /// only repeats the sound and colours.
    /// </summary>
    void Hit()
    {
        //着地判定。演出
        SoundManegers.SendMessage("SE_011");
        GameObject signal01 = GameObject.Find("signal01");
        signal01.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);
        GameObject matomat = GameObject.Find("matomat");
        matomat.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);
        hinflug = true;
        return;
    }
    ////////////////////以下扉の鍵に対してタッチ
    void totte01()
    {
        //鍵を動かす
        if (!totte_active)
        {
            totte_active = true;
            SoundManegers.SendMessage("SE_004");
            // Pushes the latch down 0.9 units in 0.15 s. TotteChi1 raises it by the same amount
            // 0.5 s later.
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y - 0.9f, Totte01.transform.localPosition.z), 0.15f);
            Invoke("TotteChi1", 0.5F);
        }
    }
    void TotteChi1()
    {
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y + 0.9f, Totte01.transform.localPosition.z), 0.15f);
        // The door slides only if the ball has already hit, and only the first time.
        if (!doorslideflug && hinflug)
        {
            doorslideflug = true;
            MainCamera.SendMessage("doorslider");
        }
        // The lock is cleared 0.2 s after the return, so the latch can be pressed again 0.7 s
        // after the first touch.
        Invoke("TotteChi2", 0.2f);
    }
    void TotteChi2()
    {
        totte_active = false;
    }
    void handlec1()
    {
        //取っ手の回転
        if (!bar2)
        {
            bar2 = true;
            // Each accepted turn flips bar1, so turns alternate between -35 and +35 degrees. The
            // matom path that follows is the same both ways.
            if (!bar1)
            {
                bar1 = true;
                GameObject.Find("handlec1").transform.DOLocalRotate(new Vector3(0f, 0f, -35f), 0.4f);
                SoundManegers.SendMessage("SE_011");
                Invoke("handlec1chi", 0.2F);
            }
            else
            {
                bar1 = false;
                GameObject.Find("handlec1").transform.DOLocalRotate(new Vector3(0f, 0f, 35f), 0.4f);
                SoundManegers.SendMessage("SE_011");
                Invoke("handlec1chi", 0.2F);
            }
        }
    }
    

    void handlec1chi()
    {
        // matom moves linearly to x = 4 over 5 s. Each next step waits 5.1 s, so a move always
        // finishes before the next one starts.
        matomove.transform.DOMove(new Vector3(4f, 7f, -3.7f), 5f).SetEase(Ease.Linear);
        Invoke("handlec1chi2", 5.1f);
    }
    void handlec1chi2()
    {
        matomove.transform.DOMove(new Vector3(-5f, 7f, -3.7f), 5f).SetEase(Ease.Linear);
        Invoke("handlec1chi3", 5.1f);
    }
    void handlec1chi3()
    {
        // Releases the handle 10.4 s after the touch, once matom is back at x = -5.
        bar2 = false;
    }
    void toub01()
    {
        SoundManegers.SendMessage("SE_001");
        // Moves the camera over 0.5 s and shows the back arrow at 0.3 s, before the move ends.
        MainCamera.transform.DOLocalMove(new Vector3(0.8f, 4.2f, -10.8f), 0.5f);
        MainCamera.transform.DORotate(new Vector3(35, 38, 0), 0.5f);
        Invoke("YajiActive", 0.3f);
    }
    void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }

    /// <summary>
    /// Puts the camera back at (0, 2, -27) and hides the arrow again, undoing toub01.
    /// </summary>
    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0, 2, -27), 0.5f);
        MainCamera.transform.DORotate(new Vector3(3f, 0, 0), 0.5f);
        BackYajirishi.gameObject.SetActive(false);
    }
    ////////////////////ここからは着せ替えのリモコン
    void rimobtn1()
    {
        //1つめのボタン演出
        if (!rbfg1)
        {
            // All five remote buttons work the same way: orange and a sound on press, then the
            // matching rimobtnchi turns it grey and clears its lock 0.25 s later.
            rbfg1 = true;
            SoundManegers.SendMessage("SE_001");
            rb1.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
            Invoke("rimobtnchi1", 0.25f);
        }
    }
    void rimobtn2()
    {
        //2つめのボタン演出
        if (!rbfg2)
        {
            rbfg2 = true;
            SoundManegers.SendMessage("SE_001");
            rb2.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
            Invoke("rimobtnchi2", 0.25f);
        }
    }
    void rimobtn3()
    {
        //3つめのボタン演出
        if (!rbfg3)
        {
            rbfg3 = true;
            SoundManegers.SendMessage("SE_001");
            rb3.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
            Invoke("rimobtnchi3", 0.25f);
        }
    }
    void rimobtn4()
    {
        //4つめのボタン演出
        if (!rbfg4)
        {
            rbfg4 = true;
            SoundManegers.SendMessage("SE_001");
            rb4.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
            Invoke("rimobtnchi4", 0.25f);
        }
    }
    void rimobtn5()
    {
        //5つめのボタン演出
        if (!rbfg5)
        {
            rbfg5 = true;
            SoundManegers.SendMessage("SE_001");
            rb5.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1f);
            Invoke("rimobtnchi5", 0.25f);
        }
    }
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
    void cleargra()
    {
        // Does nothing until clearfluger has run.
        if (clearflug)
        {
            MainCamera.SendMessage("stageclear");
        }
    }
    void clearfluger()
    {
        clearflug = true;
    }
    public void ItemSelect01m()
    {
        //アイテムボタン類演出
        if (Item01 == 1)
        {
            // Sentakukaijyo runs first and resets every selected slot. It also resets this one,
            // which is why touching a selected slot (2) simply deselects it.
            Sentakukaijyo();
            Item01 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420f, -33f, 0f);
        }
        else if (Item01 == 2)
        {
            Sentakukaijyo();
        }
        // A separate if rather than else-if. After the first block Item01 can only be 1 or 2, so
        // it never falls through. Example: when Item01 is 4, the frame moves to x = -420 and
        // Item01 becomes 5. A second touch resets it to 4.
        if (Item01 == 4)
        {
            Sentakukaijyo();
            Item01 = 5;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420f, -33f, 0f);
        }
        else if (Item01 == 5)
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
            // Only slot 3 also raises the remote, to y = -0.58. Sentakukaijyo lowers it to y = -3
            // on any selection change.
            Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f, Rimokon.transform.localPosition.z), 0.35f);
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
    void Sentakukaijyo()
    {
        //選択を解除された時の演出
        SoundManegers.SendMessage("SE_001");
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);
        Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3f, Rimokon.transform.localPosition.z), 0.35f);
        // The selected states go back to their held states: 2 to 1 and 5 to 4. The used states 3
        // and 6 are left alone, so deselecting never gives back a spent item.
        if (Item01 == 2)
        {
            Item01 = 1;
        }
        if (Item01 == 5)
        {
            Item01 = 4;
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
