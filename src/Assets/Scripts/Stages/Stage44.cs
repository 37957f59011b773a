/*
 * Runs one puzzle stage: five dial buttons each cycle a counter from 1 to 5 and swap their display
 * sprite, and after every press the five counters are checked against one fixed combination that
 * turns a signal green or red. Pulling the handle while the signal is green tells the camera
 * object to slide the door, after which the dials lock. Other handlers move the camera to a close
 * view and back, flash five remote buttons, and run a five-slot item bar where one slot at most is
 * selected and selecting slot 3 raises the remote. Timed resets go through Invoke with method
 * names as strings, so renaming any of those methods breaks the calls.
 */
using UnityEngine;
using DG.Tweening;
public class Stage44 : MonoBehaviour
{
    /// <summary>
    /// Receives sound effect names through SendMessage; each press handler below plays its sound
    /// through this object.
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
    /// <summary>
    /// Item selection state per slot: 1 means not selected and 2 means selected. After any
    /// ItemSelect call, at most one of the five holds 2.
    /// </summary>
    int Item01 = 1;
    int Item02 = 1;
    int Item03 = 1;
    int Item04 = 1;
    int Item05 = 1;
    /// <summary>
    /// Set only by clearfluger; cleargra reports a stage clear only after this is true.
    /// </summary>
    bool clearflug;
    /// <summary>
    /// Becomes true when the door slide is triggered and is never reset here, so from then on the
    /// dials ignore presses and doorslider is not sent again.
    /// </summary>
    bool doorslideflug;
    GameObject Rimokon;
    GameObject rb1;
    GameObject rb2;
    GameObject rb3;
    GameObject rb4;
    GameObject rb5;
    /// <summary>
    /// Per-button cooldown flags for the remote buttons; each is set on a press and cleared 0.25
    /// seconds later.
    /// </summary>
    bool rbfg1;
    bool rbfg2;
    bool rbfg3;
    bool rbfg4;
    bool rbfg5;
    GameObject bbtn01;
    GameObject bbtn02;
    GameObject bbtn03;
    GameObject bbtn04;
    GameObject bbtn05;
    GameObject bbtn01m;
    GameObject bbtn02m;
    GameObject bbtn03m;
    GameObject bbtn04m;
    GameObject bbtn05m;
    /// <summary>
    /// Per-dial cooldown flags; while one is true that dial ignores presses until its btnchi method
    /// runs.
    /// </summary>
    bool btnflg01;
    bool btnflg02;
    bool btnflg03;
    bool btnflg04;
    bool btnflg05;
    /// <summary>
    /// Dial counters, always in the range 1 to 5 and starting at 1, so the first press on a dial
    /// moves it to 2.
    /// </summary>
    int btct01 = 1;
    int btct02 = 1;
    int btct03 = 1;
    int btct04 = 1;
    int btct05 = 1;
    GameObject sld;
    /// <summary>
    /// True from a handle pull until TotteChi2 runs, about 0.7 seconds later, which blocks a second
    /// pull during the animation.
    /// </summary>
    bool totte_active;
    GameObject Totte01;
    GameObject signl;
    /// <summary>
    /// Holds the result of the last combination check; the handle only opens the door while it is
    /// true.
    /// </summary>
    bool sigglyg;
    GameObject BackYajirishi;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find cannot find inactive objects, so the back arrow must be looked up and
        // stored before it is hidden, or it could never be shown again.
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
        bbtn01 = GameObject.Find("btn01");
        bbtn02 = GameObject.Find("btn02");
        bbtn03 = GameObject.Find("btn03");
        bbtn04 = GameObject.Find("btn04");
        bbtn05 = GameObject.Find("btn05");
        bbtn01m = GameObject.Find("btn01m");
        bbtn02m = GameObject.Find("btn02m");
        bbtn03m = GameObject.Find("btn03m");
        bbtn04m = GameObject.Find("btn04m");
        bbtn05m = GameObject.Find("btn05m");
        Totte01 = GameObject.Find("totte01");
        signl = GameObject.Find("signal01");
        sld=GameObject.Find("iwakabes");
        
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    void btn01()
    {
        // A press is ignored once the door has slid or while this dial is still in its 0.25 second
        // cooldown.
        if (doorslideflug==false &&btnflg01==false)
        {
            btnflg01 = true; SoundManegers.SendMessage("SE_001");

            bbtn01.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            // Wraps the counter from 5 back to 1: a counter at 5 becomes 6, is reset to 1, and the
            // switch then sends ChangeSp01.
            btct01++;
            if (btct01 == 6) { btct01 = 1; }
            switch (btct01)
            {
                case 1:
                    bbtn01m.SendMessage("ChangeSp01");
                    
                    break;
                case 2:
                    bbtn01m.SendMessage("ChangeSp02");
                    
                    
                    break;
                case 3:
                    bbtn01m.SendMessage("ChangeSp03");
                   
                  
                    break;

                case 4:
                    bbtn01m.SendMessage("ChangeSp04");
                   

                    break;

                case 5:
                    bbtn01m.SendMessage("ChangeSp05");
                   

                    break;
            }
            // The check runs after the counter changes so that the signal reflects the new value;
            // it also plays its own sound, so each accepted press plays two sounds.
            btnhanbetsu();
            // Resets the highlight and clears the cooldown after 0.25 seconds, so the dial can be
            // pressed again.
            Invoke("btnchi01", 0.25f);
        }
    }
    /// <summary>
    /// Works the same way as btn01 but uses the second dial's counter, flag and display object;
    /// btn03 to btn05 repeat this pattern for their own dials.
    /// </summary>
    void btn02()
    {
        if (doorslideflug==false && btnflg02 == false)
        {
            btnflg02 = true; SoundManegers.SendMessage("SE_001");

            bbtn02.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);

            btct02++;
            if (btct02 == 6) { btct02 = 1; }
            switch (btct02)
            {
                case 1:
                    bbtn02m.SendMessage("ChangeSp01");
                    break;
                case 2:
                    bbtn02m.SendMessage("ChangeSp02");
                    break;
                case 3:
                    bbtn02m.SendMessage("ChangeSp03");
                    break;

                case 4:
                    bbtn02m.SendMessage("ChangeSp04");
                    break;

                case 5:
                    bbtn02m.SendMessage("ChangeSp05");
                    break;
            }
            btnhanbetsu();
            Invoke("btnchi02", 0.25f);
        }
    }
    void btn03()
    {
        if (doorslideflug==false && btnflg03 == false)
        {
            btnflg03 = true; SoundManegers.SendMessage("SE_001");

            bbtn03.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);

            btct03++;
            if (btct03 == 6) { btct03 = 1; }
            switch (btct03)
            {
                case 1:
                    bbtn03m.SendMessage("ChangeSp01");
                    break;
                case 2:
                    bbtn03m.SendMessage("ChangeSp02");
                    break;
                case 3:
                    bbtn03m.SendMessage("ChangeSp03");
                    break;

                case 4:
                    bbtn03m.SendMessage("ChangeSp04");
                    break;

                case 5:
                    bbtn03m.SendMessage("ChangeSp05");
                    break;
            }
            btnhanbetsu();
            Invoke("btnchi03", 0.25f);
        }
    }
    void btn04()
    {
        if (doorslideflug==false && btnflg04 == false)
        {
            btnflg04 = true; SoundManegers.SendMessage("SE_001");

            bbtn04.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);

            btct04++;
            if (btct04 == 6) { btct04 = 1; }
            switch (btct04)
            {
                case 1:
                    bbtn04m.SendMessage("ChangeSp01");
                    break;
                case 2:
                    bbtn04m.SendMessage("ChangeSp02");
                    break;
                case 3:
                    bbtn04m.SendMessage("ChangeSp03");
                    break;

                case 4:
                    bbtn04m.SendMessage("ChangeSp04");
                    break;

                case 5:
                    bbtn04m.SendMessage("ChangeSp05");
                    break;
            }
            btnhanbetsu();
            Invoke("btnchi04", 0.25f);
        }
    }
    void btn05()
    {
        if (doorslideflug==false && btnflg05 == false)
        {
            btnflg05 = true; SoundManegers.SendMessage("SE_001");

            bbtn05.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);

            btct05++;
            if (btct05 == 6) { btct05 = 1; }
            switch (btct05)
            {
                case 1:
                    bbtn05m.SendMessage("ChangeSp01");
                    break;
                case 2:
                    bbtn05m.SendMessage("ChangeSp02");
                    break;
                case 3:
                    bbtn05m.SendMessage("ChangeSp03");
                    break;

                case 4:
                    bbtn05m.SendMessage("ChangeSp04");
                    break;

                case 5:
                    bbtn05m.SendMessage("ChangeSp05");
                    break;
            }

            btnhanbetsu();
            Invoke("btnchi05", 0.25f);
        }
    }
    /// <summary>
    /// Returns the dial to dark grey (0.2) and allows presses again; it is reached only through the
    /// Invoke in btn01.
    /// </summary>
    void btnchi01()
    {
        
            bbtn01.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            btnflg01 = false;
        
    }

    void btnchi02()
    {
        
            bbtn02.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            btnflg02 = false;
       
    }
    void btnchi03()
    {
        
            bbtn03.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            btnflg03 = false;
        
    }
    void btnchi04()
    {
        
            bbtn04.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            btnflg04 = false;
       
    }
    void btnchi05()
    {
        
            bbtn05.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            btnflg05 = false;
        
    }
    /// <summary>
    /// Accepts the combination only when the dials read 1, 5, 2, 4, 3 in order. Starting from all
    /// ones, that takes 0 presses on dial 1, 4 on dial 2, 1 on dial 3, 3 on dial 4 and 2 on dial 5.
    /// Any other state turns the signal red and clears sigglyg.
    /// </summary>
    void btnhanbetsu()
    {
        if (btct01 == 1 && btct02 == 5 && btct03 == 2 && btct04 == 4 && btct05 == 3)
        {
            sigglyg = true;
            // A correct state plays SE_011 and turns the signal green; the else branch plays
            // SE_001 and turns it dark red.
            SoundManegers.SendMessage("SE_011");
            signl.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0.0f, 1.0f);
        }
        else
        {
            sigglyg = false;
            SoundManegers.SendMessage("SE_001");
            signl.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0.0f, 0f, 1.0f);
        }
    }
    /// <summary>
    /// Pulls the handle down to local y 3.0 in 0.15 seconds, then TotteChi1 returns it to 3.8 after
    /// 0.5 seconds and TotteChi2 releases the lock 0.2 seconds after that.
    /// </summary>
    void totte01()
    {
        if (totte_active == false)
        {
            totte_active = true; SoundManegers.SendMessage("SE_004");
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.0f, Totte01.transform.localPosition.z), 0.15f);
            Invoke("TotteChi1", 0.5f);
        }

    }

    void TotteChi1()
    {
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f);
        // The door opens on the upward move only if the last check passed and the door has not
        // already been triggered, so a pull with a red signal just animates.
        if (doorslideflug == false&&sigglyg==true)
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
    /// The close view opens only after the wall object has moved past local x 8.88; below that
    /// threshold the call does nothing and plays no sound.
    /// </summary>
    void toub01()
    {
        if (sld.transform.localPosition.x > 8.88f)
        {
            SoundManegers.SendMessage("SE_001");
            MainCamera.transform.DOLocalMove(new Vector3(-2.38f, 1.5f, -10.2f), 0.5f);
            MainCamera.transform.DORotate(new Vector3(0, -10, 0), 0.5f);
            // The back arrow appears 0.3 seconds into the 0.5 second camera move, before the move
            // has finished.
            Invoke("YajiActive", 0.3f);

        }
    }
    void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }    
    /// <summary>
    /// Returns the camera to the stage view at (0, 2, -27) with a 3 degree tilt and hides the
    /// arrow; this reverses toub01.
    /// </summary>
    public void CameraBackes()
    {SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0, 2, -27), 0.5f);
        MainCamera.transform.DORotate(new Vector3(3, 0, 0), 0.5f);
        BackYajirishi.gameObject.SetActive(false);
    }
    /// <summary>
    /// The remote buttons only flash orange and play a sound, with a 0.25 second cooldown each;
    /// they change no puzzle state.
    /// </summary>
    void rimobtn1()
    {
if(rbfg1==false)
        { rbfg1 = true; SoundManegers.SendMessage("SE_001");
            rb1.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            Invoke("rimobtnchi1", 0.25f);
            }
    }
    void rimobtn2()
    {
        if (rbfg2 == false)
        {
            rbfg2 = true; SoundManegers.SendMessage("SE_001");
            rb2.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            Invoke("rimobtnchi2", 0.25f);
            
        }
    }
    void rimobtn3()
    {
        if (rbfg3 == false)
        {
            rbfg3 = true; SoundManegers.SendMessage("SE_001");
            rb3.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            Invoke("rimobtnchi3", 0.25f);
        }
    }
    void rimobtn4()
    {
        if (rbfg4 == false)
        {
            rbfg4 = true; SoundManegers.SendMessage("SE_001");
            rb4.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            Invoke("rimobtnchi4", 0.25f);
        }
    }
    void rimobtn5()
    {
        if (rbfg5 == false)
        {
            rbfg5 = true; SoundManegers.SendMessage("SE_001");
            rb5.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            Invoke("rimobtnchi5", 0.25f);
        }
    }


    /// <summary>
    /// Sets the remote button to a lighter grey (0.4) than the dials use at rest and clears its
    /// cooldown.
    /// </summary>
    void rimobtnchi1()
    {
        rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg1 = false;
    }
    void rimobtnchi2()
    {
        rb2.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg2 = false;
    }
    void rimobtnchi3()
    {
        rb3.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg3 = false;
    }
    void rimobtnchi4()
    {
        rb4.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg4 = false;
    }
    void rimobtnchi5()
    {
        rb5.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg5 = false;
    }
    /// <summary>
    /// Sends stageclear to the camera object only if clearfluger has already run; otherwise the
    /// call does nothing.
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

    //アイテム


    public void ItemSelect01m()
    {
        
        // Toggles the slot. If it is unselected, every selection is cleared first and then this
        // slot is marked and the frame moves under it. If it is already selected, clearing
        // everything deselects it.
        if (Item01 == 1)
        {
            // Sentakukaijyo must run before Item01 is set to 2, because it resets every slot at 2
            // back to 1 and would undo the new selection.
            Sentakukaijyo();
            Item01 = 2;
            // The frame x positions step by 210 across the slots: -420, -210, 0, 210 and 420 for
            // slots 1 to 5.
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420, -33, 0);
          
            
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210, -33, 0);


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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -33, 0);
            // Only slot 3 raises the remote into view; this move starts right after Sentakukaijyo
            // started lowering it, so the newer tween sets where it ends up.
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210, -33, 0);
           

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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420, -33, 0);


        }
        else if (Item05 == 2)
        {
            Sentakukaijyo();


        }
    }

    /// <summary>
    /// Clears the item selection: it plays a sound, parks the frame off screen and lowers the
    /// remote to local y -3.0, whichever slot was selected. It then resets each slot at 2 back to
    /// 1; slots already at 1 are left unchanged.
    /// </summary>
    void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");
        // A y of -1000 moves the selection frame out of view instead of disabling it, so it can be
        // moved back with only a position change.
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
        Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3.0f, Rimokon.transform.localPosition.z), 0.35f);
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
