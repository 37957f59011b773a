/*
 * Runs a sequence puzzle. A coroutine started in Start spawns the four shizuku prefabs in turn
 * every 5 s, and Stage23Triger1 reports each one that meets a Fire-tagged collider by sending
 * shi01 to shi04 to the object named MainCamera. Those handlers advance counter only for the order
 * 4, 1, 2, 3, 2, 3, 1. A wrong one resets counter to 0 until the order has been completed once,
 * which sets sigflug. With sigflug set, the next totte01 press sends doorslider to MainCamera,
 * once. Camera moves, the clear flag and item selection work as in Stage22.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Stage23 : MonoBehaviour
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
    GameObject BackYajirishi;

    int Item01 = 1;
    int Item02 = 1;
    int Item03 = 1;
    /// <summary>
    /// Item04 starts at 0 and no method here sets it to 1, so ItemSelect04m ignores slot 4.
    /// </summary>
    int Item04 = 0;
    int Item05 = 1;

    bool clearflug = false;
    bool doorslideflug = false;

    /// <summary>
    /// Receives ChangeSp01 to ChangeSp07 as the sequence advances and ChangeSp08 when it resets.
    /// </summary>
    GameObject sig;

    /// <summary>
    /// Number of correct reports so far, from 0 up to 7 once the full order is done.
    /// </summary>
    int counter = 0;

    /// <summary>
    /// Set on the seventh correct report; from then on wrong reports no longer reset counter, and
    /// totte01 can send doorslider.
    /// </summary>
    bool sigflug = false;

    bool totte_active = false;
    GameObject Totte01;

    // Start is called before the first frame update
    void Start()
    {
        // Looked up while still active, since GameObject.Find skips inactive objects.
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

        //引き出し開くまるGM
        sig = GameObject.Find("maruns");

        Totte01 = GameObject.Find("totte01");

        //①start()呼出し
        StartCoroutine(loop());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Waits first, so the first batch comes 5 s after Start. The loop has no exit and runs while
    /// this object stays active.
    /// </summary>
    IEnumerator loop()
    {
        while (true)
        {
            //5秒ごとに行われる内容
            yield return new WaitForSeconds(5f);

            //②onTimer()呼出し
            onTimer();
        }
    }

    /// <summary>
    /// Spawns one batch: shizuku01 at x -1.26 now, shizuku03 at 0.42 after 1 s, shizuku02 at -0.42
    /// after 2 s and shizuku04 at 1.26 after 3 s, all at y 4.4 and z -18. Each batch is fully
    /// spawned before the next 5 s tick.
    /// </summary>
    void onTimer()
    {
        // Instantiate names each copy with a (Clone) suffix, which is what Stage23Triger1 matches
        // on.
        GameObject shiz01 = (GameObject)Resources.Load("shizuku01");
        Instantiate(shiz01, new Vector3(-1.26f, 4.4f, -18f), Quaternion.identity);

        Invoke("okure1", 1f);
        Invoke("okure2", 2f);
        Invoke("okure3", 3f);
    }

    void okure1()
    {
        GameObject shiz03 = (GameObject)Resources.Load("shizuku03");
        Instantiate(shiz03, new Vector3(0.42f, 4.4f, -18f), Quaternion.identity);
    }
    void okure2()
    {
        GameObject shiz02 = (GameObject)Resources.Load("shizuku02");
        Instantiate(shiz02, new Vector3(-0.42f, 4.4f, -18f), Quaternion.identity);
    }
    void okure3()
    {
        GameObject shiz04 = (GameObject)Resources.Load("shizuku04");
        Instantiate(shiz04, new Vector3(1.26f, 4.4f, -18f), Quaternion.identity);
    }

    /// <summary>
    /// Same press timeline as Stage22: down at 0 s, back up at 0.5 s, unlocked at 0.7 s.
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
        // Only a press after the sequence is complete sends doorslider, and only once.
        if (!doorslideflug && sigflug) 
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
    /// shi01 is correct as step 2 (counter 1 to 2) and as the last step 7 (counter 6 to 7), which
    /// sets sigflug.
    /// </summary>
    void shi01()
    {
        if (counter == 1)
        {
            counter++;
            sig.SendMessage("ChangeSp02");
            SoundManegers.SendMessage("SE_011");
        }
        else if (counter == 6)
        {
            counter++;
            sig.SendMessage("ChangeSp07");
            SoundManegers.SendMessage("SE_011");
            sigflug = true;
        }
        else
        {
            // A wrong report resets counter to 0 and sends ChangeSp08 only before sigflug is set;
            // SE_004 plays either way. shi02 to shi04 handle misses the same way.
            if(sigflug == false)
            {
                counter = 0;
                sig.SendMessage("ChangeSp08");
            }
            
            SoundManegers.SendMessage("SE_004");
        }
        
    }
    /// <summary>
    /// shi02 is correct as steps 3 and 5.
    /// </summary>
    void shi02()
    {
        if(counter == 2)
        {
            counter++;
            sig.SendMessage("ChangeSp03");
            SoundManegers.SendMessage("SE_011");
        }
        else if (counter == 4)
        {
            counter++;
            sig.SendMessage("ChangeSp05");
            SoundManegers.SendMessage("SE_011");
        }
        else
        {
            if (sigflug == false)
            {
                counter = 0;
                sig.SendMessage("ChangeSp08");
            }
            
            SoundManegers.SendMessage("SE_004");
        }
        
    }
    /// <summary>
    /// shi03 is correct as steps 4 and 6.
    /// </summary>
    void shi03()
    {
        if (counter == 3)
        {
            counter++;
            sig.SendMessage("ChangeSp04");
            SoundManegers.SendMessage("SE_011");
        }
        else if (counter == 5)
        {
            counter++;
            sig.SendMessage("ChangeSp06");
            SoundManegers.SendMessage("SE_011");
        }
        else
        {
            if (sigflug == false)
            {
                counter = 0;
                sig.SendMessage("ChangeSp08");
            }
            
            SoundManegers.SendMessage("SE_004");
        }
        
    }
    /// <summary>
    /// shi04 starts the order and is accepted at counter 0 or 1, so a repeated 4 keeps counter at
    /// 1. At a later count it resets counter to 0: at counter 3, a 4 leaves counter 0, and another
    /// 4 is needed to begin again.
    /// </summary>
    void shi04()
    {
        if(counter == 0 || counter == 1)
        {
            counter = 1;
            sig.SendMessage("ChangeSp01");
            SoundManegers.SendMessage("SE_011");
        }
        else
        {
            if (sigflug == false)
            {
                counter = 0;
                sig.SendMessage("ChangeSp08");
            }
            
            SoundManegers.SendMessage("SE_004");
        }
        
    }

    //↓カメラ移動↓

    void toub01()
    {
        // Tweens the camera to its single close view over 0.5 s and shows the back arrow 0.3 s
        // later.
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0f, 
                                                                2.8f,
                                                                -13.32f), 
                                                                0.5f);
        MainCamera.transform.DORotate(new Vector3(10f,
                                                                -30f,
                                                                0),
                                                                0.5f);
        Invoke("YajiActive", 0.3f);
    }
    void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }
    /// <summary>
    /// Returns the camera to local (0, 2, -27) and hides the arrow at once, as in Stage22.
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
        // Sends stageclear only after clearfluger has run.
        if (clearflug == true)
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

            // Selection works as in Stage22: any earlier selection is cleared first, then the
            // highlight moves to this slot's x.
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
        // Resets any slot in state 2 to 1 and hides the highlight; SE_001 plays on every select
        // click.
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
