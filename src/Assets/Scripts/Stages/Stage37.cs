/*
 * Runs one puzzle stage. Start looks up the scene objects it needs by name, and the other methods
 * are message handlers that animate those objects with DOTween and play sounds through
 * SoundManegers. Boolean flags guard each animated press, so repeats are ignored until that
 * press's Invoke chain finishes. Seven Hit messages set sigflug, and after that the handle press
 * sends doorslider to the camera. Remote button 1 switches on swonflug, which stops doron taps and
 * lets buttons 2–5 steer drn in Update until PointerUp. The item handlers keep at most one slot
 * selected.
 */
using DG.Tweening;
using UnityEngine;

public class Stage37: MonoBehaviour {
    //サウンド
    GameObject SoundManegers;
    //カメラ
    GameObject MainCamera;
    //ドア
    GameObject dooors;
    //Canvas
    GameObject Canvas;
    //アイテム枠
    GameObject itemwaku01,itemwaku02,itemwaku03,itemwaku04,itemwaku05,itemwakuChoice;
    /// <summary>
    /// Set only by clearfluger; cleargra sends stageclear only once this is set.
    /// </summary>
    bool clearflug = false;
    //ドアの開閉フラグ
    bool doorslideflug = false;
    //リモコン
    GameObject Rimokon,rb1,rb2,rb3,rb4,rb5;
    /// <summary>
    /// Pressed state of remote buttons 1–5. Flags 2 to 5 also act as held directions read by
    /// Update, and they stay set until PointerUp.
    /// </summary>
    bool rbfg1,rbfg2,rbfg3,rbfg4,rbfg5;
    /// <summary>
    /// Selection state for each item slot: 1 means not selected and 2 means selected. The
    /// ItemSelect methods keep at most one slot at 2.
    /// </summary>
    int Item01 = 1,Item02 = 1,Item03 = 1,Item04 = 1,Item05 = 1;
    GameObject BackYajirishi;
    /// <summary>
    /// Set once by rimobtnchi1 and never cleared here. It turns on drn steering in Update and
    /// blocks any further doron taps.
    /// </summary>
    bool swonflug = false;
    /// <summary>
    /// Guards doron while its bounce runs; toub04Chi2 clears it about 0.31 s after the tap.
    /// </summary>
    bool dorntap = false;

    GameObject drn;
    /// <summary>
    /// Number of Hit messages received so far; the seventh one sets sigflug.
    /// </summary>
    int cont = 0;
    GameObject sig;
    /// <summary>
    /// Becomes true once cont reaches 7; TotteChi1 needs it before it asks the camera to slide the
    /// door.
    /// </summary>
    bool sigflug=false;
    /// <summary>
    /// Holds from the press in totte01 until TotteChi2 runs 0.7 s later, so repeated presses in
    /// that time are ignored.
    /// </summary>
    bool totte_active = false;//走行中かどうか判定
    GameObject Totte01;
    
    void Start(){
       // The arrow is found before it is hidden because GameObject.Find only returns active
       // objects, and later calls need this reference to show it again.
       BackYajirishi = GameObject.Find("BackYajirishi");
        BackYajirishi.gameObject.SetActive(false);
       //サウンド
       SoundManegers = GameObject.Find("SoundManegers");
       //カメラ
       MainCamera = GameObject.Find("MainCamera");
       //ドア
       dooors = GameObject.Find("doorss");
       //Canvas
       Canvas = GameObject.Find("Canvas");
        //itemwakaaz
        itemwaku01 = GameObject.Find("itemwaku01");itemwaku02 = GameObject.Find("itemwaku02");itemwaku03 = GameObject.Find("itemwaku03");itemwaku04 = GameObject.Find("itemwaku04");itemwaku05 = GameObject.Find("itemwaku05");itemwakuChoice = GameObject.Find("itemwakusen");
        //リモコン
        Rimokon = GameObject.Find("rimokonbig");
        rb1 = GameObject.Find("rimobtn1");rb2 = GameObject.Find("rimobtn2");rb3 = GameObject.Find("rimobtn3");rb4 = GameObject.Find("rimobtn4");rb5 = GameObject.Find("rimobtn5");

        drn = GameObject.Find("doron");
        sig = GameObject.Find("maruns");
        Totte01 = GameObject.Find("totte01");

    }
    void Update(){
        // While swonflug is set, drn moves 0.04 units per frame along the first held direction,
        // checked in the order 2 (+y), 3 (+x), 4 (-y), 5 (-x) in drn's own axes. At 60 frames a
        // second that is 2.4 units a second.
        if(swonflug){
            if (rbfg2 == true){drn.gameObject.transform.Translate(0.0f,0.04f , 0.0f);}
            else if (rbfg3 == true){drn.gameObject.transform.Translate(0.04f, 0.0f, 0.0f);}
            else if (rbfg4 == true){drn.gameObject.transform.Translate(0.0f,-0.04f , 0.0f);}
            else if (rbfg5 == true){drn.gameObject.transform.Translate(-0.04f, 0.0f, 0.0f);}            
        }

    }
    /// <summary>
    /// Handle press: lowers Totte01 by 0.9 over 0.15 s. TotteChi1 raises it 0.5 s later, and
    /// TotteChi2 releases the guard 0.2 s after that.
    /// </summary>
    void totte01(){
        if(totte_active==false){
            totte_active = true;
            SoundManegers.SendMessage ("SE_004");
            Totte01.transform.DOLocalMove (
                new Vector3 (Totte01.transform.localPosition.x, Totte01.transform.localPosition.y-0.9f, Totte01.transform.localPosition.z),
                0.15f
            );   
            Invoke("TotteChi1",0.5f);        
        }
    }
    void TotteChi1(){
        // Adds 0.9 to the current position. The 0.15 s drop has finished by now, so a handle
        // starting at y 2.0 goes 2.0 → 1.1 → 2.0.
        Totte01.transform.DOLocalMove (
            new Vector3 (Totte01.transform.localPosition.x, Totte01.transform.localPosition.y+0.9f, Totte01.transform.localPosition.z),
            0.15f
        );
        // The door is asked to slide at most once, and only after the seventh Hit has set sigflug.
        if(doorslideflug==false && sigflug==true){
            doorslideflug = true;
            MainCamera.SendMessage("doorslider");
        }
        Invoke("TotteChi2",0.2f); 
    }
    void TotteChi2(){
        totte_active = false;
    }
    void Hit(){
        // Each Hit plays SE_022 and steps the sprite on sig forward by one. The seventh Hit also
        // plays SE_011 and sets sigflug. From the eighth Hit on no case matches, so only the sound
        // plays.
        cont++;
        SoundManegers.SendMessage ("SE_022");
        switch(cont){
            case 1:sig.SendMessage("ChangeSp01");break;
            case 2:sig.SendMessage("ChangeSp02");break;
            case 3:sig.SendMessage("ChangeSp03");break;
            case 4:sig.SendMessage("ChangeSp04");break;
            case 5:sig.SendMessage("ChangeSp05");break;
            case 6:sig.SendMessage("ChangeSp06");break;
            case 7:sig.SendMessage("ChangeSp07");SoundManegers.SendMessage ("SE_011");sigflug=true;break;
        }       
    }
    /// <summary>
    /// Bounces drn up to y 0.23 and back down to 0.2 at fixed local coordinates. This only works
    /// before swonflug is set, and dorntap blocks overlapping taps.
    /// </summary>
    void doron(){
        if(swonflug==false&&dorntap==false){
            dorntap = true;
            
            SoundManegers.SendMessage ("SE_004");
            drn.transform.DOLocalMove (
                new Vector3 (00.0f, 0.23f, -15.0f),
                0.1f
            );
            // The return starts at 0.2 s, after the 0.1 s rise ends. toub04Chi2 clears the guard
            // 0.11 s later, once the 0.1 s return has finished.
            Invoke("toub04Chi",0.2f);
        }
    }void toub04Chi(){
        drn.transform.DOLocalMove (
            new Vector3 (00.0f, 0.2f, -15.0f),
            0.1f
        );
        Invoke("toub04Chi2",0.11f);
    }
    void toub04Chi2(){
        dorntap = false;
    }


    void YajiActive(){
        BackYajirishi.gameObject.SetActive(true);
    }
    /// <summary>
    /// Returns the camera over 0.5 s to (0, 1.8, -27) with no rotation, and hides the back arrow
    /// that toub01 shows.
    /// </summary>
    public void CameraBackes(){
       SoundManegers.SendMessage ("SE_001");
       MainCamera.transform.DOLocalMove (
           new Vector3 (0.0f, 1.8f, -27.0f),
           0.5f
       );
       MainCamera.transform.DORotate(
        new Vector3(00f, 0f, 00f),
        0.5f
        );
        BackYajirishi.gameObject.SetActive(false);
    }
    /// <summary>
    /// Moves the camera to (0, 3, -19.3) and tilts it 40 degrees about x. The back arrow appears
    /// 0.3 s into the 0.5 s move.
    /// </summary>
    void toub01(){
       SoundManegers.SendMessage ("SE_001");
       MainCamera.transform.DOLocalMove (
           new Vector3 (0.0f, 3.0f, -19.3f),
           0.5f
       );
       MainCamera.transform.DORotate(
           new Vector3(40f, 0f, 00f),
           0.5f
       );

       Invoke("YajiActive",0.3f);
    }
    /// <summary>
    /// Button 1 is highlighted for 0.25 s. After that, rimobtnchi1 switches on swonflug and starts
    /// the four doronh objects with Swon; this happens only on the first press.
    /// </summary>
    void rimobtn1(){
        if(rbfg1==false){
            rbfg1 = true;
            SoundManegers.SendMessage ("SE_001");
            rb1.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            Invoke("rimobtnchi1",0.25f);
        }
    }void rimobtnchi1(){
        if(swonflug==false){
            swonflug = true;
            SoundManegers.SendMessage ("SE_026");
            GameObject.Find("doronh1").SendMessage("Swon");
            GameObject.Find("doronh2").SendMessage("Swon");
            GameObject.Find("doronh3").SendMessage("Swon");
            GameObject.Find("doronh4").SendMessage("Swon");            
        }
        // The button is restored and unlocked on every press, even when swonflug was already set.
        rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg1 = false;
    }
    /// <summary>
    /// Buttons 2–5 only latch their flag and highlight. Update reads the flag as a held direction,
    /// and only PointerUp clears it.
    /// </summary>
    void rimobtn2(){
        if(rbfg2==false){
            rbfg2 = true;
            SoundManegers.SendMessage ("SE_001");
            rb2.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
        }
    }
    void rimobtn3(){
        if(rbfg3==false){
            rbfg3 = true;
            SoundManegers.SendMessage ("SE_001");
            rb3.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
        }
    }
    void rimobtn4(){
        if(rbfg4==false){
            rbfg4 = true;
            SoundManegers.SendMessage ("SE_001");
            rb4.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
        }
    }
    void rimobtn5(){
        if(rbfg5==false){
            rbfg5 = true;
            SoundManegers.SendMessage ("SE_001");
            rb5.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
        }
    }
    /// <summary>
    /// Releases every remote button: each turns grey again and all five flags are cleared, which
    /// also stops drn in Update.
    /// </summary>
    void PointerUp(){
        rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rb2.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rb3.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rb4.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rb5.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg1 = false;rbfg2 = false;rbfg3 = false;rbfg4 = false;rbfg5 = false;
    }
//ステージクリア--------------------------------------
    void cleargra(){
        if(clearflug==true){
            MainCamera.SendMessage("stageclear");  
        }
    }
    void clearfluger(){
        clearflug=true;    
    }
//-----------------------------------
    public void ItemSelect01m(){
        // Tapping an unselected slot first clears any other selection and then moves the frame to
        // this slot. Tapping the selected slot only deselects it. The slot x positions are -420,
        // -210, 0, 210 and 420.
        if(Item01==1){
            Sentakukaijyo();
            Item01=2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D=new Vector3(-420.0f,-33.0f,0);
        }
        else if(Item01==2){Sentakukaijyo();}
    }
    public void ItemSelect02m(){
        if(Item02==1){
            Sentakukaijyo();
            Item02=2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D=new Vector3(-210.0f,-33.0f,0);
        }
        else if(Item02==2){Sentakukaijyo();}        
    }
    public void ItemSelect03m(){
        if(Item03==1){
            Sentakukaijyo();
            Item03=2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D=new Vector3(0f,-33.0f,0);
           // Selecting item 3 also raises the remote to y -0.58; Sentakukaijyo lowers it to -3.0
           // again.
           Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x,-0.58f,
                                                              Rimokon.transform.localPosition.z),
                                              0.35f);
        }
        else if(Item03==2){Sentakukaijyo();}
    }
    public void ItemSelect04m(){
        if(Item04==1){
            Sentakukaijyo();
            Item04=2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D=new Vector3(210.0f,-33.0f,0);
        }
        else if(Item04==2){Sentakukaijyo();}        
    }
    public void ItemSelect05m(){
        if(Item05==1){
            Sentakukaijyo();
            Item05=2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D=new Vector3(420.0f,-33.0f,0);
        }
        else if(Item05==2){Sentakukaijyo();}        
    }
    /// <summary>
    /// Clears the selection: moves the frame to y -1000, lowers the remote to y -3.0 and sets any
    /// slot at 2 back to 1. For example, selecting slot 3 and then slot 1 lowers the remote and
    /// resets Item03, then marks Item01 and moves the frame to x -420.
    /// </summary>
    void Sentakukaijyo(){
        SoundManegers.SendMessage ("SE_001");
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D=new Vector3(0f,-1000.0f,0);
        Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x,-3.0f,
                                                                    Rimokon.transform.localPosition.z),
                                                   0.35f);
        if(Item01== 2){Item01 =1;}
        if(Item02== 2){Item02 =1;}
        if(Item03== 2){Item03 =1;}
        if(Item04== 2){Item04 =1;}
        if(Item05== 2){Item05 =1;}
    }    
}
