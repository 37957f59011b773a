/*
 * Runs one puzzle stage by holding per-item state codes, dial angles and busy flags that the
 * scene's interaction methods read and change. Item slots are picked through the public select
 * methods; picking one clears any other pick through Sentakukaijyo, so at most one item is in
 * state 2 at a time. Clicking a scene object then branches on which item is selected. Delays are
 * chained with Invoke by method name, so the timed follow-up methods must keep their current
 * names. Four rotating dials light a signal when they match a fixed pattern, and that signal lets
 * totte01 start the door slide.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stage40 : MonoBehaviour
{

    /// <summary>
    /// Sound player that receives effect names such as "SE_001" by SendMessage; every interaction
    /// here assumes Start found it.
    /// </summary>
    GameObject SoundManegers;

    //とりあえずここで！！
    GameObject MainCamera;

    GameObject dooors;
    GameObject Canvas;

    //アイテム枠 : 未所持なら0、所持なら1、選択中なら2、使用済みなら3

    GameObject itemwaku01;
    GameObject itemwaku02;
    GameObject itemwaku03;
    GameObject itemwaku04;
    GameObject itemwaku05;
    GameObject itemwakuChoice;
    /// <summary>
    /// Held items start at 1; Item04 starts at 0 and becomes 1 only in toub05.
    /// </summary>
    int Item01 = 1;
    int Item02 = 1;
    int Item03 = 1;
    int Item04;
    int Item05 = 1;

    void Start()
    {
        

        // BackYajirishi is found before it is deactivated, because GameObject.Find does not return
        // inactive objects and the reference is needed later to show it again.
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

        Rimokon = GameObject.Find("rimokonbig");

        rb1 = GameObject.Find("rimobtn1");
        rb2 = GameObject.Find("rimobtn2");
        rb3 = GameObject.Find("rimobtn3");
        rb4 = GameObject.Find("rimobtn4");
        rb5 = GameObject.Find("rimobtn5");

        Jyujika = GameObject.Find("jyujika");

        Gohachiro = GameObject.Find("Goppachi");

        spn = GameObject.Find("suppon");

        Totte01 = GameObject.Find("totte01");

        btnb01n = GameObject.Find("gurub01");
        btnb02n = GameObject.Find("gurub02");
        btnb03n = GameObject.Find("gurub03");
        btnb04n = GameObject.Find("gurub04");
        signl = GameObject.Find("signal01");
    }

    void Update()
    {
       
    }

    //ボタン関連


    void gurub01()
    {

        // btnfl is shared by all four dials, so a click on any dial is ignored until btnbchi runs
        // 0.13 s later.
        if (!btnfl)
        {
            btnfl = true;
            SoundManegers.SendMessage("SE_001");

            // The angle steps through 0, 45, …, 315; from 315 the sum is 360 and is set back to 0,
            // so hanbetsu only ever compares multiples of 45 below 360.
            gk1 = gk1 + 45;

            if (gk1 == 360)
            {
                gk1 = 0;
            }

            // The tween takes 0.12 s, and btnbchi is invoked at 0.13 s, so the pattern is checked
            // after the dial has visually settled.
            btnb01n.transform.DORotate(new Vector3(0, 0, gk1), 0.12f);


            Invoke("btnbchi", 0.13f);

        }
    }

    //---------------
    void gurub02()
    {
        if (!btnfl)
        {
            btnfl = true;
            SoundManegers.SendMessage("SE_001");
            gk2 = gk2 + 45;

            if (gk2 == 360)
            {
                gk2 = 0;
            }

            btnb02n.transform.DORotate(new Vector3(0, 0, gk2), 0.12f);


            Invoke("btnbchi", 0.13f);
        }

    }
    //-------------------



    void gurub03()
    {
        if (!btnfl)
        {
            btnfl = true;
            SoundManegers.SendMessage("SE_001");
            gk3 = gk3 + 45;

            if (gk3 == 360)
            {
                gk3 = 0;
            }

            // Dials 3 and 4 turn about Z with Y fixed at 180, unlike dials 1 and 2, which keep Y
            // at 0.
            btnb03n.transform.DORotate(new Vector3(0, 180, gk3), 0.12f);


            Invoke("btnbchi", 0.13f);
        }
    }
    //------------------------




    void gurub04()
    {
        if (!btnfl)
        {
            btnfl = true;
            SoundManegers.SendMessage("SE_001");
            gk4 = gk4 + 45;

            if (gk4 == 360)
            {
                gk4 = 0;
            }


            btnb04n.transform.DORotate(new Vector3(0, 180, gk4), 0.12f);


            Invoke("btnbchi", 0.13f);
        }
    }


    /// <summary>
    /// Frees the shared dial lock, then re-checks the whole pattern after every single turn.
    /// </summary>
    void btnbchi()
    {
        btnfl = false;
        hanbetsu();
    }




    //正解判定 

    void hanbetsu()
    {
        // From the start angle of 0, dials 1 and 3 need 5 presses (5×45=225) and dials 2 and 4
        // need 7 (7×45=315); any other combination turns the signal dark red and clears sigflug.
        if (gk1 == 225 && gk2 == 315 && gk3 == 225 && gk4 == 315)
        {
            SoundManegers.SendMessage("SE_011");


            signl.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);
            // sigflug is the only condition TotteChi1 checks before starting the door slide.
            sigflug = true;
        }
        else
        {
            signl.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0f, 0f, 1f);
            sigflug = false;
        }
    }





    //インテリア全般
    GameObject Jyujika;
    /// <summary>
    /// Starts at 279, so every value this turns through stays 9 more than a multiple of 45.
    /// </summary>
    int jyur = 279;

    void jyujika()
    {
        SoundManegers.SendMessage("SE_004");
        // After the add, values above 360 wrap down, e.g. 324+45=369 becomes 9; there is no lock,
        // so rapid clicks retarget the tween.
        jyur = jyur + 45;
        if (jyur > 360)
        {
            jyur = jyur - 360;
        }

        Jyujika.transform.DORotate(new Vector3(0, jyur, 0), 0.12f);

        
    }


    //Totte下ボタン
    bool btnfl;


    int gk1;
    int gk2;
    int gk3;
    int gk4;



    GameObject BackYajirishi;

    bool totte_active;
    bool oyajihit;
    bool oyajihit2;
    bool hiki;


    GameObject Gohachiro;
    GameObject spn;

    GameObject Totte01;

    GameObject signl;
    bool sigflug;

    GameObject btnb01n;
    GameObject btnb02n;
    GameObject btnb03n;
    GameObject btnb04n;

    void toub01()
    {
        // oyajihit blocks repeat clicks while Gohachiro reacts; oyajitapper clears it 0.6 s later
        // in every branch except the Item01 one.
        if (!oyajihit)
        {


            oyajihit = true;


            //ハンマー処理  --------------------------
            if (Item05 == 2)
            {

                GameObject hammer = (GameObject)Resources.Load("CFX2_Blood3");
                Instantiate(hammer, new Vector3(-1.19f, 1.27f, -15.9f), Quaternion.identity);



                SoundManegers.SendMessage("SE_010");

                Gohachiro.GetComponent<Animator>().SetBool("hit", true);

                // The animator bools are cleared at 0.2 s so the animation fires once, and the
                // pose is reset at 0.6 s.
                Invoke("GohachiromoveChi", 0.2f);
                Invoke("oyajitapper", 0.6f);


            }
            //----------------------------------------



            //火炎放射器-------------------------------------------------
            else if (Item02 == 2)
            {

                GameObject flame = (GameObject)Resources.Load("FireMobile14");
                Instantiate(flame, new Vector3(-1.1f, 1.65f, -16f), Quaternion.identity);

                SoundManegers.SendMessage("SE_010");

                Gohachiro.GetComponent<Animator>().SetBool("hit", true);

                Invoke("GohachiromoveChi", 0.2f);
                Invoke("oyajitapper", 0.6f);
            }
            //-----------------------------------------------------------








            //ハサミ---------------------------------------------------
            else if (Item01 == 2)
            {

                SoundManegers.SendMessage("SE_004");

                Destroy(GameObject.Find("toub01"));


                // Only the y of spn's local position changes; x and z are kept.
                spn.transform.localPosition = new Vector3(spn.transform.localPosition.x, 0.1783247f, spn.transform.localPosition.z);


                // Enabling this collider is what makes the sliders object clickable, which leads
                // to Hikidashi.
                GameObject.Find("sliders").GetComponent<BoxCollider>().enabled = true;


                // State 3 marks Item01 used: the slot fades to 20% alpha and the selection frame
                // is moved off screen at y -1000.
                Item01 = 3;
                itemwaku01.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);
            }
            //------------------------------------
            else
            {

                SoundManegers.SendMessage("SE_009");

                Gohachiro.GetComponent<Animator>().SetBool("action", true);

                Invoke("GohachiromoveChi", 0.2f);
                Invoke("oyajitapper", 0.6f);
            }


        }
    }


    void GohachiromoveChi()
    {
        Gohachiro.GetComponent<Animator>().SetBool("hit", false);
        Gohachiro.GetComponent<Animator>().SetBool("action", false);
    }
    void oyajitapper()
    {
        // Puts Gohachiro back to a fixed local pose, undoing any movement left by the animation.
        Gohachiro.transform.localPosition = new Vector3(0f, 0f, 0f);
        Gohachiro.transform.localRotation = Quaternion.Euler(11.44f, 117.994f, -4.641f);
        oyajihit = false;
    }

    void Hikidashi()
    {

        SoundManegers.SendMessage("SE_010");

        // Children are detached first so that destroying sliders does not destroy them too.
        GameObject.Find("sliders").transform.DetachChildren();

        Destroy(GameObject.Find("sliders"));

        // With the Animator disabled, later SetBool calls on it no longer change Gohachiro's pose.
        Gohachiro.GetComponent<Animator>().enabled = false;

        Invoke("Hikidashichi1", 0.2f);
    }

    void Hikidashichi1()
    {


        SoundManegers.SendMessage("SE_007");

        Destroy(GameObject.Find("suppon"));

        // Item01 goes from used (3) back to held (1), and its slot returns to full alpha, so it
        // can be selected again.
        Item01 = 1;
        itemwaku01.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);



        // hiki unlocks the reaction in mixamorig_Hips, and the two colliders enabled below make
        // toub04 and toub05 clickable.
        hiki = true;



        GameObject.Find("toub04").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("toub05").GetComponent<BoxCollider>().enabled = true;



    }


     

    void mixamorig_Hips()
    {
        // Reacts only after Hikidashichi1 has set hiki; oyajihit2 limits it to one effect per 0.5
        // s.
        if (!oyajihit2)
        {
            if (hiki)
            {


                oyajihit2 = true;

                SoundManegers.SendMessage("SE_004");

                GameObject snow = (GameObject)Resources.Load("ExplosionMobile2");
                Instantiate(snow, new Vector3(0f, 0f, -16f), Quaternion.identity);


                Invoke("OyaChi3a", 0.5f);
            }
        }

    }

    void OyaChi3a()
    {
        oyajihit2 = false;
    }



    void toub04()
    {
        

        SoundManegers.SendMessage("SE_001");


        // The camera move and the BackYajirishi display go together; CameraBackes reverses both.
        MainCamera.transform.DOLocalMove(new Vector3(0.8f, 1.7f, -18.08f), 0.5f);
        MainCamera.transform.DORotate(new Vector3(11f, -50f, 0f), 0.5f);

        // The back control appears at 0.3 s, while the 0.5 s camera tween is still running.
        Invoke("YajiActive", 0.3f);

    }

    void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }

    /// <summary>
    /// Public so it can be bound from outside; it returns the camera to the fixed default of
    /// position (0, 2, -27) and rotation (3, 0, 0).
    /// </summary>
    public void CameraBackes()
    {

        SoundManegers.SendMessage("SE_001");

        MainCamera.transform.DOLocalMove(new Vector3(0, 2, -27), 0.5f);
        MainCamera.transform.DORotate(new Vector3(3, 0, 0), 0.5f);

        BackYajirishi.gameObject.SetActive(false);

    }

    void toub05()
    {

        SoundManegers.SendMessage("SE_007");

        // Item04 becomes held (1) here only, and the slot receives "ChangeSp01" before it is shown
        // at full alpha.
        Item04 = 1;
        itemwaku04.SendMessage("ChangeSp01");
        itemwaku04.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

        Destroy(GameObject.Find("dainamaitget"));
        // Destroying toub04 and toub05 means this pickup cannot run a second time.
        Destroy(GameObject.Find("toub04"));
        Destroy(GameObject.Find("toub05"));

    }

    void toub06()
    {


        // The ignition needs two calls: a first call with Item04 selected (2) places it and sets
        // 3, and a later call with Item02 selected ignites it; chakka keeps it to one ignition.
        if (Item04 == 3 && Item02 == 2 && !chakka)
        {

            chakka = true;
            // Item04 is already 3 when this branch is taken, so this assignment leaves the state
            // unchanged.
            Item04 = 3;

            SoundManegers.SendMessage("SE_003");

            GameObject flame = (GameObject)Resources.Load("FireMobile15");
            Instantiate(flame, new Vector3(0.5f, 3.55f, -12.89f), Quaternion.identity);



            // bakuhatsu runs 1 s after the flame effect is spawned.
            Invoke("bakuhatsu", 1f);
        }
        else if (Item04 == 2)
        {


            SoundManegers.SendMessage("SE_004");
            //選択中だったら選択外し 
            Item04 = 3;
            itemwaku04.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);
            GameObject dainamaittset = GameObject.Find("dainamaitset");
            dainamaittset.transform.localPosition = new Vector3(0.5346f, 0.3751f, -0.093f);

        }
    }

    bool chakka;

    void bakuhatsu()
    {
        SoundManegers.SendMessage("SE_020");

        // Removing toub06 together with the wall object means the ignition cannot be clicked
        // again.
        Destroy(GameObject.Find("iwakabes"));
        Destroy(GameObject.Find("toub06"));

        GameObject dainamaitt2 = (GameObject)Resources.Load("Dinamait");
        Instantiate(dainamaitt2, new Vector3(0.5040022f, 2.989807f, -11.67274f), Quaternion.identity);





    }


    void totte01()
    {
        // totte_active blocks clicks for the whole press cycle: down at 0, back up at 0.5 s, and
        // unlocked 0.2 s after that.
        if (!totte_active)
        {
            totte_active = true;

            SoundManegers.SendMessage("SE_004");

            // The target is computed from the current local position, 0.9 lower in y, over 0.15 s.
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x,Totte01.transform.localPosition.y-0.9f,Totte01.transform.localPosition.z), 0.15f);

            Invoke("TotteChi1", 0.5f);
        }

    }
    void TotteChi1()
    {
        // Rises by 0.9 from wherever the handle is now, which is the lowered position only because
        // the down tween of 0.15 s finished before this call at 0.5 s.
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y + 0.9f, Totte01.transform.localPosition.z), 0.15f);


        // The door slide is sent at most once, and only while the dial pattern is correct; the
        // dial colliders are disabled at that moment, so the signal can no longer change.
        if (!doorslideflug)
        {
            if (sigflug)
            {


                doorslideflug = true;

                GameObject.Find("gurub01").GetComponent<SphereCollider>().enabled = false;
                GameObject.Find("gurub02").GetComponent<SphereCollider>().enabled = false;
                GameObject.Find("gurub03").GetComponent<SphereCollider>().enabled = false;
                GameObject.Find("gurub04").GetComponent<SphereCollider>().enabled = false;


                MainCamera.SendMessage("doorslider");
            }
        }

        Invoke("TotteChi2", 0.2f);
    }
    void TotteChi2()
    {
        totte_active = false;
    }

    //リモコン


    GameObject Rimokon;
    GameObject rb1;
    GameObject rb2;
    GameObject rb3;
    GameObject rb4;
    GameObject rb5;

    bool rbfg1;
    bool rbfg2;
    bool rbfg3;
    bool rbfg4;
    bool rbfg5;
    bool doorslideflug;

    //ズーム
    public void ItemSelect01m()
    {

        // Only a held item (1) can be selected: Sentakukaijyo first clears any other selection,
        // then the frame moves to this slot. A second click on a selected item (2) deselects it,
        // and states 0 and 3 are ignored.
        if (Item01 == 1)
        {


            Sentakukaijyo();

            Item01 = 2;
            // Slot frame x positions run -420, -210, 0, 210, 420 for items 1 to 5, all at y -33.
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420f, -33f, 0f);
        }
        else
        if (Item01 == 2)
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
        else
        if (Item02 == 2)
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
            // Selecting Item03 also raises Rimokon to y -0.58; Sentakukaijyo lowers it to -3 on
            // any deselect.
            Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f, Rimokon.transform.localPosition.z), 0.35f); 
        }
        else
        if (Item03 == 2)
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
        else
        if (Item04 == 2)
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
        else
        if (Item05 == 2)
        {

            Sentakukaijyo();
        }
    }


    /// <summary>
    /// Flashes the button orange and locks it for 0.25 s until rimobtnchi1 turns it grey; no press
    /// order is recorded here.
    /// </summary>
    void rimobtn1()
    {
        if (!rbfg1)
        {
            rbfg1 = true;
            SoundManegers.SendMessage("SE_001");
            rb1.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi1", 0.25f);



        }
    }

    //--------------------
    bool clearflug;

    void rimobtn2()
    {


        if (!rbfg2)
        {
            rbfg2 = true;
            SoundManegers.SendMessage("SE_001");

            rb2.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi2", 0.25f);
        }
    }


    //--------------
    void rimobtn3()
    {
        if (!rbfg3)
        {
            rbfg3 = true;
            SoundManegers.SendMessage("SE_001");
            rb3.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);

            Invoke("rimobtnchi3", 0.25f);
        }
    }
    void rimobtn4()
    {
        if (!rbfg4)
        {
            rbfg4 = true;
            SoundManegers.SendMessage("SE_001");
            rb4.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);

            Invoke("rimobtnchi4", 0.25f);

        }
    }

    void rimobtn5()
    {

        if (!rbfg5)
        {
            rbfg5 = true;
            SoundManegers.SendMessage("SE_001");
            rb5.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);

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
    /// <summary>
    /// Sends "stageclear" to the camera only after clearfluger has set clearflug, and nothing else
    /// in this class sets it.
    /// </summary>
    void cleargra()
    {

        if (clearflug)
        {

            MainCamera.SendMessage("stageclear");

        }




    }

    void clearfluger()
    {
        clearflug = true;
    }




    /// <summary>
    /// Common deselect step: it plays the click sound, hides the frame, lowers Rimokon and returns
    /// every selected item (2) to held (1). Items in states 0 and 3 keep their state.
    /// </summary>
    void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");


        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);

        Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3f, Rimokon.transform.localPosition.z), 0.35f);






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
