/*
 * Runs one puzzle stage built like Stage37. Start finds the scene objects by name, and the other
 * methods are message handlers animated with DOTween, each press guarded by a flag that an Invoke
 * chain clears. Button btnb01 cycles kirikae through 2, 3, 4, 1 and tilts one of four kirikae
 * objects in each state. The first Hit turns signal01 green and sets sig, after which the handle
 * press sends doorslider to the camera once. The remote buttons only flash, and the item handlers
 * keep at most one slot selected, with slot 3 also raising the remote.
 */
using DG.Tweening;
using UnityEngine;

public class Stage38: MonoBehaviour {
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
    bool clearflug = false;
    //ドアの開閉フラグ
    bool doorslideflug = false;
    //リモコン
    GameObject Rimokon,rb1,rb2,rb3,rb4,rb5;
    /// <summary>
    /// Guards for remote buttons 1–5. Each is cleared by its own rimobtnchi call 0.25 s after the
    /// press.
    /// </summary>
    bool rbfg1,rbfg2,rbfg3,rbfg4,rbfg5;
    
    /// <summary>
    /// Selection state per slot: 1 means not selected and 2 means selected. At most one slot holds
    /// 2.
    /// </summary>
    int Item01 = 1,Item02 = 1,Item03 = 1,Item04 = 1,Item05 = 1;

    /// <summary>
    /// Current switch state, from 1 to 4. btnb01 advances it and wraps 5 back to 1.
    /// </summary>
    int kirikae = 1;
    GameObject btnb01n;
    /// <summary>
    /// Blocks btnb01 for about 0.21 s while the button sinks and returns.
    /// </summary>
    bool btn01fl=false;

    GameObject kirikae1,kirikae2,kirikae3,kirikae4;
    
    bool totte_active = false;//走行中かどうか判定
    GameObject Totte01;
    /// <summary>
    /// Set by the first Hit and never cleared here. It gates the door slide in TotteChi1 and makes
    /// later Hits do nothing.
    /// </summary>
    bool sig;
    void Start(){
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
        rb1 = GameObject.Find("rimobtn1");rb2 = GameObject.Find("rimobtn2");rb3 = GameObject.Find("rimobtn3");rb4 = GameObject.Find("rimobtn4");rb5 = GameObject.Find("rimobtn5");btnb01n = GameObject.Find("btnb01n");
        kirikae1 = GameObject.Find("kirikaeki01");kirikae2 = GameObject.Find("kirikaeki02");kirikae3 = GameObject.Find("kirikaeki03");kirikae4 = GameObject.Find("kirikaeki04");
 
        Totte01 = GameObject.Find("totte01");
    }
    void Update(){
        
    }
    void btnb01(){
        if(btn01fl==false){
            btn01fl = true;
            SoundManegers.SendMessage ("SE_001");
            // Sinks the button to y -0.25 over 0.08 s. btnb01chi brings it back to 0 at 0.12 s,
            // and btnpushfchi frees it 0.09 s after that.
            btnb01n.transform.DOLocalMove (new Vector3 (0.00f, -0.25f, 0.0f),0.08f);
       
            // Advances and wraps the state: 1→2→3→4→1. From the start value 1, the first press
            // gives 2 and tilts kirikae1. The next presses tilt kirikae2 and then kirikae4, and
            // the fourth press gives 1 and tilts kirikae3.
            kirikae = kirikae +1;
            if(kirikae==5){kirikae = 1;}
            // Each state tilts exactly one object to -35 degrees about z and turns the other three
            // back to 0, each over 0.2 s.
            switch(kirikae){
                case 1:
                kirikae1.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                kirikae2.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                kirikae3.transform.DOLocalRotate(new Vector3(0f,0f,-035f),0.2f);
                kirikae4.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                break;

                case 2:
                kirikae1.transform.DOLocalRotate(new Vector3(0f,0f,-035f),0.2f);
                kirikae2.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                kirikae3.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                kirikae4.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                break;

                case 3:
                kirikae1.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                kirikae2.transform.DOLocalRotate(new Vector3(0f,0f,-035f),0.2f);
                kirikae3.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                kirikae4.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                break;

                case 4:
                kirikae1.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                kirikae2.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                kirikae3.transform.DOLocalRotate(new Vector3(0f,0f,0f),0.2f);
                kirikae4.transform.DOLocalRotate(new Vector3(0f,0f,-035f),0.2f);
                break;
            }

            Invoke("btnb01chi",0.12f);
        }
    }
    void btnb01chi(){
        btnb01n.transform.DOLocalMove (new Vector3 (0.00f, 0f, 0.0f),0.08f);
        Invoke("btnpushfchi",0.09f);
    }
    void btnpushfchi(){
        btn01fl=false;
    }
    void Hit(){
        // Only the first Hit counts: SE_025 plays now and Hitchi follows 0.12 s later.
        if(sig==false){
            sig=true;
            SoundManegers.SendMessage ("SE_025");        
            Invoke("Hitchi",0.12f);
        }
    }
    void Hitchi(){
        SoundManegers.SendMessage ("SE_011");
        // signal01 is looked up at call time, so it must exist and be active then, or Find returns
        // null.
        GameObject signal01=GameObject.Find("signal01");
        signal01.GetComponent<SpriteRenderer> ().color = new Color(0.1f,0.9f,0f,1.0f);
    }
    /// <summary>
    /// Handle press, the same as in Stage37: down 0.9 over 0.15 s, back up at 0.5 s, and the guard
    /// released at 0.7 s.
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
        // Offsets from the current position. The drop has finished by 0.5 s, so y goes, for
        // example, 2.0 → 1.1 → 2.0.
        Totte01.transform.DOLocalMove (
            new Vector3 (Totte01.transform.localPosition.x, Totte01.transform.localPosition.y+0.9f, Totte01.transform.localPosition.z),
            0.15f
        );
        // The door slide is requested only once, and only after Hit has set sig.
        if(doorslideflug==false && sig==true){
            doorslideflug = true;
            MainCamera.SendMessage("doorslider");
        }
        Invoke("TotteChi2",0.2f); 
    }
    void TotteChi2(){
        totte_active = false;
    }

    //リモコンbutton
    void rimobtn1(){
        // Each remote button flashes orange for 0.25 s and is locked during that time. Its
        // rimobtnchi then restores grey and unlocks it, with no other effect in this stage.
        if(rbfg1==false){
            rbfg1 = true;
            SoundManegers.SendMessage ("SE_001");
            rb1.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            Invoke("rimobtnchi1",0.25f);
        }
    }
    void rimobtn2(){
        if(rbfg2==false){
            rbfg2 = true;
            SoundManegers.SendMessage ("SE_001");
            rb2.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            Invoke("rimobtnchi2",0.25f);
        }
    }
    void rimobtn3(){
        if(rbfg3==false){
            rbfg3 = true;
            SoundManegers.SendMessage ("SE_001");
            rb3.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            Invoke("rimobtnchi3",0.25f);
        }
    }
    void rimobtn4(){
        if(rbfg4==false){
            rbfg4 = true;
            SoundManegers.SendMessage ("SE_001");
            rb4.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            Invoke("rimobtnchi4",0.25f);
        }
    }
    void rimobtn5(){
        if(rbfg5==false){
            rbfg5 = true;
            SoundManegers.SendMessage ("SE_001");
            rb5.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            Invoke("rimobtnchi5",0.25f);
        }
    }
    void rimobtnchi1(){
        rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg1 = false;
    }void rimobtnchi2(){
        rb2.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg2 = false;
    }void rimobtnchi3(){
        rb3.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg3 = false;
    }void rimobtnchi4(){
        rb4.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg4 = false;
    }void rimobtnchi5(){
        rb5.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
        rbfg5 = false;
    }
//ステージクリア--------------------------------------
    void cleargra(){
        // stageclear is sent only if clearfluger ran earlier; otherwise the call does nothing.
        if(clearflug==true){
            MainCamera.SendMessage("stageclear");  
        }
    }
    void clearfluger(){
        clearflug=true;    
    }
//-----------------------------------
    public void ItemSelect01m(){
        // Tapping an unselected slot clears any selection and moves the frame to this slot at x
        // -420, -210, 0, 210 or 420. Tapping the selected slot only deselects it.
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
           // Slot 3 also raises the remote to y -0.58; Sentakukaijyo drops it back to -3.0.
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
    /// Clears the selection: the frame moves to y -1000, the remote goes down to -3.0 and any slot
    /// at 2 goes back to 1. So selecting slot 2 while slot 5 is chosen resets Item05, then sets
    /// Item02 and moves the frame to x -210.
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
