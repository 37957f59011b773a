/*
 * Runs a room puzzle scene. Start caches scene objects by name, and named handlers then move the
 * camera between viewpoints, shake or collect a coin, turn eight dials, pull a handle and break
 * the door. Inventory slots are integers where 0 means not held, 1 held and 2 selected; the
 * ItemSelect methods and Sentakukaijyo keep at most one slot at 2. Dials need slot 3 selected, and
 * their folded angles set sig01, which the handle checks before asking the camera to slide the
 * door. Timed follow-up steps run through Invoke by method name, so renaming any target silently
 * breaks the chain.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Stage17:MonoBehaviour{

    /// <summary>
    /// Every sound in this class is played by sending this object a message named after the clip,
    /// such as SE_001.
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
	/// Slot states are 0 not held, 1 held and 2 selected; slots 1, 2 and 5 start held, 3 and 4
	/// start at 0, and slot 3 becomes held in toub04.
	/// </summary>
	int Item01=1;
	int Item02=1;
	int Item03;
	int Item04;
	int Item05=1;
	/// <summary>
	/// clearflug is set 0.2 s after the door breaks and gates cleargra; doorslideflug latches so
	/// the door slide is requested only once.
	/// </summary>
	bool clearflug=false;
	bool doorslideflug=false;
    GameObject dal01, dal02, dal03, dal04, dal05, dal06, dal07, dal08;
    /// <summary>
    /// Raw dial angles in degrees, stepping down by 45 from 180 and reset to 180 on reaching -180,
    /// so each cycles through eight positions.
    /// </summary>
    int gk1=180;
    int gk2=180;
    int gk3=180;
    int gk4=180;
    int gk5=180;
    int gk6=180;
    int gk7=180;
    int gk8=180;
    /// <summary>
    /// Angles folded into 45..180 so a dial and its half-turn opposite count as the same position,
    /// e.g. -45 folds to 135 and 0 folds to 180; guruchi01 compares only these.
    /// </summary>
    int gk1a = 180;
    int gk2a = 180;
    int gk3a = 180;
    int gk4a = 180;
    int gk5a = 180;
    int gk6a = 180;
    int gk7a = 180;
    int gk8a = 180;
    /// <summary>
    /// One lock shared by all eight dials: set when a turn starts and cleared by guruchi01, so a
    /// second dial tap during the 0.13 s turn is ignored.
    /// </summary>
    bool gurupush01=false;
    GameObject Coins;
    bool CoinsFlug=false;
    /// <summary>
    /// True only while every folded dial angle matches the combination; TotteChi1 reads it.
    /// </summary>
    bool sig01=false;
    bool totte_active = false;
    GameObject Totte01;
    GameObject Signalchange;

	void Start(){
        // BackYajirishi is found before being deactivated because GameObject.Find does not return
        // inactive objects; later handlers use these fields without null checks, so each named
        // object must exist at start.
        BackYajirishi=GameObject.Find("BackYajirishi");
		BackYajirishi.gameObject.SetActive(false);
		SoundManegers=GameObject.Find("SoundManegers");
		MainCamera=GameObject.Find("MainCamera");
		dooors=GameObject.Find("doorss");
		Canvas=GameObject.Find("Canvas");
		itemwaku01=GameObject.Find("itemwaku01");
		itemwaku02=GameObject.Find("itemwaku02");
		itemwaku03=GameObject.Find("itemwaku03");
		itemwaku04=GameObject.Find("itemwaku04");
		itemwaku05=GameObject.Find("itemwaku05");
		itemwakuChoice=GameObject.Find("itemwakusen");
        Coins=GameObject.Find("coin01");
        dal01=GameObject.Find("dial01");
        dal02=GameObject.Find("dial02");
        dal03=GameObject.Find("dial03");
        dal04=GameObject.Find("dial04");
        dal05=GameObject.Find("dial05");
        dal06=GameObject.Find("dial06");
        dal07=GameObject.Find("dial07");
        dal08=GameObject.Find("dial08");
        Totte01=GameObject.Find("totte01");
        Signalchange=GameObject.Find("signal01");
	}

    void Update(){
    }

    /// <summary>
    /// With slot 4 selected, plays SE_020, replaces the door with an instance of the waredoor
    /// resource at a fixed position and sets clearflug 0.2 s later; otherwise plays SE_006 only.
    /// </summary>
    void Doortap(){
        if(Item04==2){
            SoundManegers.SendMessage("SE_020");
            Destroy(GameObject.Find("doorss"));
            GameObject resources=(GameObject)Resources.Load("waredoor");
            Instantiate(resources,new Vector3(0,2.5f,-1.8f), Quaternion.identity);
            Invoke("clearfluger",0.2f);
        }else{
            SoundManegers.SendMessage("SE_006");
        }
    }

    void toub04(){
        // With slot 5 selected the coin is collected: slot 3 becomes held, its frame shows the new
        // sprite at full opacity, and the coin, toub02 and toub04 objects are destroyed; slot 5
        // stays selected.
        if(Item05==2){
            SoundManegers.SendMessage("SE_007");
            Item03=1;
            itemwaku03.SendMessage("ChangeSp01");
            itemwaku03.GetComponent<Image>().color=new Color(1f,1f,1f,1f);
            Destroy(GameObject.Find("coin01"));
            Destroy(GameObject.Find("toub02"));
            Destroy(GameObject.Find("toub04"));
        }else
            if(!CoinsFlug){
            CoinsFlug=true;
            SoundManegers.SendMessage("SE_004");
            Coins.transform.DOLocalMove(new Vector3(0,0.241f,-17.05f),0.1f);
            Invoke("toub04Chi",0.2f);
        }
    }

    void toub04Chi(){
        Coins.transform.DOLocalMove(new Vector3(0,0.231f,-17.05f),0.1f);
        Invoke("toub04Chi2",0.11f);
    }

    void toub04Chi2(){
        CoinsFlug=false;
    }

    /// <summary>
    /// Turning needs slot 3 selected and no turn pending, and does not deselect it. Trace from 180:
    /// 135, 90, 45, 0 (folded 180), -45 (folded 135), -90, -135, then -180 is reset to 180. The
    /// seven handlers below differ only in their angle pair and dial object.
    /// </summary>
    void dial01(){
        if(Item03==2 && !gurupush01){
            gurupush01=true;
            gk1=gk1-45;
            if(gk1==-180)gk1=180;
            gk1a = gk1;
            if(gk1a<=0)gk1a=gk1+180;
            SoundManegers.SendMessage("SE_019");
            dal01.transform.DORotate(new Vector3(0,0,gk1),0.12f,RotateMode.Fast);
            Invoke("guruchi01",0.13f);
        }
    }

    void dial02(){
        if(Item03==2 && !gurupush01){
            gurupush01=true;
            gk2=gk2-45;
            if(gk2==-180)gk2=180;
            gk2a = gk2;
            if(gk2a<=0)gk2a=gk2+180;
            SoundManegers.SendMessage("SE_019");
            dal02.transform.DORotate(new Vector3(0,0,gk2),0.12f,RotateMode.Fast);
            Invoke("guruchi01",0.13f);
        }
    }

    void dial03(){
        if(Item03==2 && !gurupush01){
            gurupush01=true;
            gk3=gk3-45;
            if(gk3==-180)gk3=180;
            gk3a = gk3;
            if(gk3a<=0)gk3a=gk3+180;
            SoundManegers.SendMessage("SE_019");
            dal03.transform.DORotate(new Vector3(0,0,gk3),0.12f,RotateMode.Fast);
            Invoke("guruchi01",0.13f);
       }
    }

    void dial04(){
        if(Item03==2 && !gurupush01){
            gurupush01=true;
            gk4=gk4-45;
            if(gk4==-180)gk4=180;
            gk4a = gk4;
            if(gk4a<=0)gk4a=gk4+180;

            SoundManegers.SendMessage("SE_019");
            dal04.transform.DORotate(new Vector3(0,0,gk4),0.12f,RotateMode.Fast);
            Invoke("guruchi01",0.13f);
       }
    }

    void dial05(){
        if(Item03==2 && !gurupush01){
            gurupush01=true;
            gk5=gk5-45;
            if(gk5==-180)gk5=180;
            gk5a = gk5;
            if(gk5a<=0)gk5a=gk5+180;
      
            SoundManegers.SendMessage("SE_019");
            dal05.transform.DORotate(new Vector3(0,0,gk5),0.12f,RotateMode.Fast);
            Invoke("guruchi01",0.13f);
        }
    }

    void dial06(){
        if(Item03==2 && !gurupush01){
            gurupush01=true;
            gk6=gk6-45;
            if(gk6==-180)gk6=180;
            gk6a = gk6;
            if(gk6a<=0)gk6a=gk6+180;
    
            SoundManegers.SendMessage("SE_019");
            dal06.transform.DORotate(new Vector3(0,0,gk6),0.12f,RotateMode.Fast);
            Invoke("guruchi01",0.13f);
        }
    }

    void dial07(){
        if(Item03==2 && !gurupush01){
            gurupush01=true;
            gk7=gk7-45;
            if(gk7==-180)gk7=180;
            gk7a = gk7;
            if(gk7a<=0)gk7a=gk7+180;
    
            SoundManegers.SendMessage("SE_019");
            dal07.transform.DORotate(new Vector3(0,0,gk7),0.12f,RotateMode.Fast);
            Invoke("guruchi01",0.13f);
        }
    }

    void dial08(){
        if(Item03==2 && !gurupush01){
            gurupush01=true;
            gk8=gk8-45;
            if(gk8==-180)gk8=180;
            gk8a = gk8;
            if(gk8a<=0)gk8a=gk8+180;
    
            SoundManegers.SendMessage("SE_019");
            dal08.transform.DORotate(new Vector3(0,0,gk8),0.12f,RotateMode.Fast);
            Invoke("guruchi01",0.13f);
        }
    }

    /// <summary>
    /// Runs 0.13 s after a turn, just after the 0.12 s tween ends. A match on all eight folded
    /// angles turns signal01 green, plays SE_011 and sets sig01; any mismatch turns it red and
    /// clears sig01, so moving a dial off the combination undoes it. The dial lock is released
    /// last.
    /// </summary>
    void guruchi01(){
        if(gk1a==135 && gk2a==135 && gk3a==180 && gk4a==135 && gk5a==45 && gk6a==90 && gk7a==90 && gk8a==45){
            sig01=true;
            Signalchange.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f,1f);
            SoundManegers.SendMessage("SE_011");
        }else{
            sig01=false;
            Signalchange.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0f, 0f,1f);
        }
        gurupush01=false;
    }

    /// <summary>
    /// Pulls the handle down to local y 3 over 0.15 s; TotteChi1 returns it to 3.8 after 0.5 s, and
    /// totte_active ignores pulls until 0.2 s after that.
    /// </summary>
    void totte01(){
        if(!totte_active){
            totte_active=true;
            SoundManegers.SendMessage("SE_004");
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x,3f,Totte01.transform.localPosition.z),0.15f);
            Invoke("TotteChi1",0.5f);
        }
    }

    void TotteChi1(){
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x,3.8f,Totte01.transform.localPosition.z),0.15f);
        // Only the first pull made while sig01 is true acts: toub01 is destroyed, all dial
        // colliders are disabled so the combination can no longer change, and the camera is told
        // to slide the door.
        if(!doorslideflug&&sig01){
            doorslideflug=true;
            Destroy(GameObject.Find("toub01"));
            GameObject.Find("dial01").GetComponent<BoxCollider>().enabled=false;
            GameObject.Find("dial02").GetComponent<BoxCollider>().enabled=false;
            GameObject.Find("dial03").GetComponent<BoxCollider>().enabled=false;
            GameObject.Find("dial04").GetComponent<BoxCollider>().enabled=false;
            GameObject.Find("dial05").GetComponent<BoxCollider>().enabled=false;
            GameObject.Find("dial06").GetComponent<BoxCollider>().enabled=false;
            GameObject.Find("dial07").GetComponent<BoxCollider>().enabled=false;
            GameObject.Find("dial08").GetComponent<BoxCollider>().enabled=false;
            MainCamera.SendMessage("doorslider");
        }
        Invoke("TotteChi2",0.2f);
    }

    void TotteChi2(){
        totte_active=false;
    }

    /// <summary>
    /// toub01 to toub03 each tween the camera to a fixed close-up pose over 0.5 s and show the back
    /// arrow after 0.3 s.
    /// </summary>
    void toub01(){
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0,1.5f,-14.5f),0.5f);
        MainCamera.transform.DORotate(new Vector3(0,0,0),0.5f,RotateMode.Fast);
        Invoke("YajiActive",0.3f);

    }

	void toub02(){
		SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0,2.8f,-20.74f),0.5f);
        MainCamera.transform.DORotate(new Vector3(40,0,0),0.5f,RotateMode.Fast);
        Invoke("YajiActive",0.3f);

	}

    void toub03(){
		SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(-1.92f,1.5f,-19.89f),0.5f);
        MainCamera.transform.DORotate(new Vector3(0,30,0),0.5f,RotateMode.Fast);
        Invoke("YajiActive",0.3f);
	}

    void YajiActive(){
        BackYajirishi.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns the camera to the overview pose at (0, 2, -27) tilted 3 degrees and hides the back
    /// arrow at once.
    /// </summary>
    public void CameraBackes(){
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0,2,-27),0.5f);
        MainCamera.transform.DORotate(new Vector3(3,0,0),0.5f,RotateMode.Fast);
        BackYajirishi.gameObject.SetActive(false);
    }

	/// <summary>
	/// Requests stage clear from the camera only once clearfluger has run after the door broke.
	/// </summary>
	void cleargra(){
        if(clearflug==true){
            MainCamera.SendMessage("stageclear");
        }
    }

    void clearfluger(){
        clearflug=true;
    }

	/// <summary>
	/// A held slot clears any other selection, becomes 2 and gets the frame at its x position;
	/// slots sit 210 apart from -420 to 420. Tapping the selected slot deselects it, and an empty
	/// slot (0) is ignored. The four methods below follow the same pattern.
	/// </summary>
	public void ItemSelect01m(){
        if(Item01==1){
            Sentakukaijyo();
            Item01=2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420,-33,0);

        }else if(Item01==2){
            Sentakukaijyo();
        }
    }

    public void ItemSelect02m(){
        if(Item02==1){
            Sentakukaijyo();
            Item02=2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210,-33,0);

        }else if(Item02==2){
            Sentakukaijyo();
        }
    }

    public void ItemSelect03m(){
        if(Item03==1){
            Sentakukaijyo();
            Item03=2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,-33,0);

        }else if(Item03==2){
            Sentakukaijyo();
        }
    }

    public void ItemSelect04m(){
        if(Item04==1){
            Sentakukaijyo();
            Item04=2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210,-33,0);

        }else if(Item04==2){
            Sentakukaijyo();
        }
    }

    public void ItemSelect05m(){
        if(Item05==1){
            Sentakukaijyo();
            Item05=2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420,-33,0);

        }else if(Item05==2){
            Sentakukaijyo();
        }
    }

        /// <summary>
        /// Moves the selection frame off screen to y -1000 and demotes any selected slot to held;
        /// empty slots stay 0. Since each selection passes through here first, at most one slot is
        /// 2.
        /// </summary>
        void Sentakukaijyo(){
        SoundManegers.SendMessage("SE_001");
        
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,-1000,0);

            if(Item01==2){
                Item01=1;
            }
            if(Item02==2){
                Item02=1;
            }
            if(Item03==2){
                Item03=1;
            }
            if(Item04==2){
                Item04=1;
            }
            if(Item05==2){
                Item05=1;
            }
    }
}
