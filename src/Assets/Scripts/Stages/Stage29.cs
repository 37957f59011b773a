/*
 * Runs a stage with two puzzles that feed one another. Pressing five remote buttons in the right
 * order turns signal01 green and slides the door. Before that, the coin item has to be dropped
 * into the right spot so that the remote is obtained, and Item03 tracks that whole progression.
 * coin methods drop the coin or the remote and enable a slot collider. toub03 and toub04 take the
 * coin back or, after the right drop, turn the coin slot into the remote. toub01 and toub02 zoom
 * the camera onto a slot, and CameraBackes zooms it back out. Sentakukaijyo clears every selection
 * and also lowers the big remote out of view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class Stage29 : MonoBehaviour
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
    /// Back-arrow button, hidden at start and shown only while the camera is zoomed onto a slot.
    /// </summary>
    GameObject BackYajirishi;


    bool clearflug;
    bool doorslideflug;

    /// <summary>
    /// Item01, 02, 04 and 05 use only 1 (unselected) and 2 (selected). Item03 goes further: 3 after
    /// the coin is used, 4 once the remote is held, and 5 while the remote is raised.
    /// </summary>
    int Item01 = 1;//蓋
    int Item02 = 1;//これ
    int Item03 = 1;//お金
    int Item04 = 1;//ボール
    int Item05 = 1;//リモコン

    GameObject Ochicoin;
    GameObject Ochirimokon;
    GameObject Rimokon;
    /// <summary>
    /// One button object per remote colour; each rbfg flag blocks repeat presses of that button for
    /// 0.25 s.
    /// </summary>
    GameObject rb1,rb2,rb3,rb4,rb5;
    bool rbfg1,rbfg2,rbfg3,rbfg4,rbfg5;
	/// <summary>
	/// Progress through the remote code, from 0 to 7.
	/// </summary>
	int rimocount;//リモコンのボタンをおす順番デほ
	/// <summary>
	/// Set the first time the code completes, so the signal and door run only once.
	/// </summary>
	bool rimocountflug;//正解したらtrue
	/// <summary>
	/// Set only by coin03, and decides which result toub04 gives.
	/// </summary>
	bool seikaiflg;//正解したらtrue

    // Use this for initialization
    void Start()
    {
        BackYajirishi = GameObject.Find("BackYajirishi");
        // Hidden before anything else so it is invisible until a zoom brings it back.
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
        Ochicoin = GameObject.Find("ochicoin");
        Ochirimokon = GameObject.Find("rimokonget");
        itemwakuChoice = GameObject.Find("itemwakusen");
        Rimokon = GameObject.Find("rimokonbig");

        rb1 = GameObject.Find("rimobtn1");
        rb2 = GameObject.Find("rimobtn2");
        rb3 = GameObject.Find("rimobtn3");
        rb4 = GameObject.Find("rimobtn4");
        rb5 = GameObject.Find("rimobtn5");

    }

    // Update is called once per frame
    void Update()
    {


    }

    /*リモコンボタン用(5種類)---------------------------------------------*/
    void rimobtn1()//赤
    {
        // The flag is cleared by rimobtn1chi, which also restores the grey colour, so presses
        // within 0.25 s are dropped.
        if (rbfg1 == false)
        {
            rbfg1 = true;
            SoundManegers.SendMessage("SE_001");
            rb1.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            // Red starts the code from 0, or restarts it at 1 if pressed again at 1; at 2 to 5 it
            // leaves the count unchanged.
            if(rimocount == 0||rimocount == 1){ rimocount = 1; }//1赤→2か4
            else if(rimocount == 6){//6緑赤→7緑
                rimocount = rimocount + 1;
                if(rimocountflug == false){
                    rimocountflug = true;
                    SoundManegers.SendMessage("SE_011");
                    GameObject signal01 = GameObject.Find("signal01");
                    signal01.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f,0f,1f);
                    // The 0.4 s delay lets the green signal show before the camera is sent
                    // doorslider.
                    Invoke("doorsl",0.4f);
                }
            }
            Invoke("rimobtnchi1", 0.25f);//反応用のSEが止まらない時は重複の可能性大
        }
    }
    void rimobtn2()//黄色
    {
        if (rbfg2 == false)
        {
            rbfg2 = true;
            SoundManegers.SendMessage("SE_001");
            rb2.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            // Yellow steps only from 1, 3 or 5; elsewhere it has no effect and does not reset the
            // count.
            if(rimocount == 1||rimocount == 3||rimocount == 5){//1赤→2黄、3緑→4黄、5緑→6黄
                rimocount = rimocount + 1;
            }
            Invoke("rimobtnchi2", 0.25f);//反応用のSEが止まらない時は重複の可能性大
        }
    }
    void rimobtn3()//青
    {
        if (rbfg3 == false)
        {
            rbfg3 = true;
            SoundManegers.SendMessage("SE_001");
            rb3.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            // Blue resets any progress, including after completion, but rimocountflug keeps the
            // door from sliding a second time.
            if(rimocount != 0){ rimocount = 0; }//初手以外→0
            Invoke("rimobtnchi3", 0.25f);//反応用のSEが止まらない時は重複の可能性大
        }
    }
    void rimobtn4()//緑
    {
        if (rbfg4 == false)
        {
            rbfg4 = true;
            SoundManegers.SendMessage("SE_001");
            rb4.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            // A green press at the wrong time, such as at 1, leaves the count as it is.
            if(rimocount == 2||rimocount == 4){//2黄→3緑、4黄→5緑
                rimocount = rimocount + 1;
            }
            Invoke("rimobtnchi4", 0.25f);//反応用のSEが止まらない時は重複の可能性大
        }
    }
    void rimobtn5()//黒
    {
        if (rbfg5 == false)
        {
            rbfg5 = true;
            SoundManegers.SendMessage("SE_001");
            rb5.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            if(rimocount != 0){ rimocount = 0; }//初手以外→0
            Invoke("rimobtnchi5", 0.25f);//反応用のSEが止まらない時は重複の可能性大
        }
    }
    void rimobtnchi1()
    {
        // Returns the button to its idle grey after the 0.25 s highlight.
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
    void doorsl()
    {
        MainCamera.SendMessage("doorslider");
    }
    /*-----------------------------------------------------*/

    /*アイテム取る用-----------------------------------------------------*/
    void coin01()
    {
        // Works only while the coin is selected (2), and moves it to 3 so that a later toub03 or
        // toub04 press can act on it.
        if (Item03 == 2)
        {
            Item03 = 3;
            SoundManegers.SendMessage("SE_004");
            // Dimming the slot to 0.2 alpha shows the coin as spent; the selection frame is hidden
            // without calling Sentakukaijyo.
            itemwaku03.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);//アイテムゲット！アニメーション
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
            Invoke("coin01chi",0.3f);
        }
    }
    void coin01chi()
    {
        SoundManegers.SendMessage("SE_016");
        // The coin is placed at 2.4 height above the left slot, then bounces down to 1.674.
        Ochicoin.transform.localPosition = new Vector3(-3.34f, 2.4f, -1.40f);
        Ochicoin.transform.DOLocalMove(
           new Vector3(Ochicoin.transform.localPosition.x, 1.674f, Ochicoin.transform.localPosition.z), 0.3f, false).SetEase(Ease.OutBounce);
        Invoke("coin01chi2",0.31f);
    }
    void coin01chi2()
    {
        // The collider is enabled only after the 0.3 s drop tween has ended, so the coin can be
        // tapped back.
        GameObject.Find("toub03").GetComponent<BoxCollider>().enabled = true;
    }

    void coin02()
    {
        if (Item03 == 2)
        {
            Item03 = 3;
            SoundManegers.SendMessage("SE_004");
            itemwaku03.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);//アイテムゲット！アニメーション
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
            Invoke("coin02chi",0.3f);
        }
    }
    void coin02chi()
    {
        SoundManegers.SendMessage("SE_016");
        // Same drop as coin01chi, but mirrored to x 3.34 above the right slot.
        Ochicoin.transform.localPosition = new Vector3(3.34f, 2.4f, -1.40f);
        Ochicoin.transform.DOLocalMove(
           new Vector3(Ochicoin.transform.localPosition.x, 1.674f, Ochicoin.transform.localPosition.z), 0.3f, false).SetEase(Ease.OutBounce);
        Invoke("coin02chi2",0.31f);
    }
    void coin02chi2()
    {
        GameObject.Find("toub04").GetComponent<BoxCollider>().enabled = true;
    }

    void coin03()
    {
        if (Item03 == 2)
        {
            Item03 = 3;
            // The one drop that leads to the remote; it is recorded here so that toub04 can tell
            // it apart from coin02.
            seikaiflg = true;
            SoundManegers.SendMessage("SE_004");
            itemwaku03.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);//アイテムゲット！アニメーション
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
            Invoke("coin03chi",0.3f);
        }
    }
    void coin03chi()
    {
        SoundManegers.SendMessage("SE_016");
        // Drops the remote object instead of the coin, then enables toub04's collider.
        Ochirimokon.transform.DOLocalMove(
           new Vector3(Ochirimokon.transform.localPosition.x, 1.7f, Ochirimokon.transform.localPosition.z), 0.3f, false).SetEase(Ease.OutBounce);
        Invoke("coin02chi2",0.31f);
    }
    /*------------------------------------------------------------*/

    /*お金使うやつ-------------------------------------------------*/
    void toub03()
    {
        // Taking the coin back returns Item03 to 1 and restores the slot colour, so the coin can
        // be selected again.
        if (Item03 == 3)
        {
            Item03 = 1;
            SoundManegers.SendMessage("SE_007");
            itemwaku03.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);//選択状態を解除する
            Ochicoin.transform.localPosition = new Vector3(-3.34f, 2.4f, -1.40f);
            GameObject.Find("toub03").GetComponent<BoxCollider>().enabled = false;
        }
    }
    void toub04()
    {
        if (Item03 == 3)
        {
            // With seikaiflg, Item03 becomes 4, the slot sprite changes and the dropped remote is
            // destroyed, which makes the remote usable through ItemSelect03m.
            if (seikaiflg == true)//正解の穴に入れた場合
            {
                Item03 = 4;
                SoundManegers.SendMessage("SE_007");
                itemwaku03.SendMessage("ChangeSp01");
                itemwaku03.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                Destroy(GameObject.Find("rimokonget"));//もし、取れてゲットした場合は消す
                GameObject.Find("toub04").GetComponent<BoxCollider>().enabled = false;
            }
            else//不正解の穴に入れた場合
            {
                Item03 = 1;
                SoundManegers.SendMessage("SE_007");
                itemwaku03.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);//選択状態を解除する
                Ochicoin.transform.localPosition = new Vector3(-3.34f, 2.4f, -1.40f);
                GameObject.Find("toub04").GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
    /*------------------------------------------------------------*/

    /*お金入れるやつ-------------------------------------------------*/
    void toub01()
    {
        SoundManegers.SendMessage("SE_001");
        // Zooms the camera onto the left slot; the back arrow appears at 0.3 s, partway through
        // the 0.5 s tween.
        MainCamera.transform.DOLocalMove(
         new Vector3(-3.34f, 2.2f, -8.4f), 0.5f, false);
        MainCamera.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f, RotateMode.Fast);
        Invoke("YajiActive",0.3f);
    }
    void toub02()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(
         new Vector3(3.34f, 2.2f, -8.4f), 0.5f, false);
        MainCamera.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f, RotateMode.Fast);
        Invoke("YajiActive",0.3f);
    }
    void YajiActive()
	{
        BackYajirishi.gameObject.SetActive(true);
    }

    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        // Restores the wide view with a slight 3-degree downward pitch and hides the arrow again.
        MainCamera.transform.DOLocalMove(new Vector3(0f, 2f, -27f), 0.5f, false);
        MainCamera.transform.DORotate(new Vector3(3f, 0f, 0f), 0.5f, RotateMode.Fast);
        BackYajirishi.gameObject.SetActive(false);
    }
    /*-------------------------------------------------------------*/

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

    /*アイテム選択ボタン用-----------------------------------------------------*/
    public void ItemSelect01m()//包丁
    {
        // Pressing an unselected slot clears any other selection and puts the frame on it;
        // pressing it again only clears.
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
        // Two separate if chains: the first handles 1 and 2, the second 4 and 5. A press at 1
        // makes Item03 2, which the second chain ignores.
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
		//4をクリックすると5、5をもう一度で4に戻る
		if (Item03 == 4)//リモコン取ってる場合(リモコン々々)
		{
            Sentakukaijyo();
            Item03 = 5;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -33, 0);
            Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f, Rimokon.transform.localPosition.z), 0.35f, false);
        }
		else if (Item03 == 5)//リモコン操作してる場合(リモコン上げる)
		{
            // At 5, Sentakukaijyo sets Item03 back to 4 and lowers the remote to y -3.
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
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
        // The remote is lowered on every deselect, even when it was never raised, so any other
        // item press hides it too.
        Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3f, Rimokon.transform.localPosition.z), 0.35f, false);
        if (Item01 == 2) { Item01 = 1; }//包丁
        if (Item02 == 2) { Item02 = 1; }//何か
        if (Item03 == 2) { Item03 = 1; }//お金
        // 5 drops back to 4 instead of 1, so the remote stays in hand while it is hidden.
        if (Item03 == 5) { Item03 = 4; }//リモコン
        if (Item04 == 2) { Item04 = 1; }//ボール
        if (Item05 == 2) { Item05 = 1; }//リモちゃん
    }
    /*------------------------------------------------------------*/
}
