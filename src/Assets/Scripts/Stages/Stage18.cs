/*
 * Runs a tilt-and-lever puzzle scene. Each frame the device accelerometer tilts the physics
 * gravity and, past thresholds, slides two panels open or shut. Two handles toggle on tap with a
 * delayed signal colour change, and pulling the door handle asks the camera to slide the door only
 * once both handles are on. Inventory slots use 0 for not held, 1 held and 2 selected, with
 * Sentakukaijyo keeping at most one selection; timed steps run through Invoke by method name.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Stage18:MonoBehaviour{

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
	/// Slots 1, 2, 3 and 5 start held; slot 4 starts at 0 and no method here sets it to 1.
	/// </summary>
	int Item01=1;
	int Item02=1;
	int Item03=1;
	int Item04;
	int Item05=1;
	bool clearflug=false;
	bool doorslideflug=false;

	/// <summary>
	/// bar1 and bar2 hold each handle's on or off state; bar1a and bar2a block taps while a toggle
	/// is in progress.
	/// </summary>
	bool bar1=false;
	bool bar2=false;
	bool bar1a=false;
	bool bar2a=false;

	float acx;
	float acy;

	GameObject Sl01, Sl02;
	/// <summary>
	/// Track whether each slider is currently moved out, so each threshold crossing triggers one
	/// move and one sound.
	/// </summary>
	bool slflug01=false;
	bool slflug02=false;
    bool totte_active=false;
    GameObject Totte01;

	void Start(){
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
		Sl01=GameObject.Find("slider01");
		Sl02=GameObject.Find("slider02");
        Totte01=GameObject.Find("totte01");
	}

    void Update(){
        // Gravity keeps its -9.81 downward pull while tilt adds sideways force: x tilt scaled by 3
        // on x and y tilt by 1 on z, e.g. acx of -0.5 gives a gravity x of -1.5.
        acx=Input.acceleration.x;
        acy=Input.acceleration.y;

        Physics.gravity = new Vector3(acx*3f,-9.81f,acy*1f);

        // Slider 1 moves out to x -5.57 below -0.82 and back to -3.34 only above -0.2; the gap
        // between the two thresholds stops it toggling every frame near a single value.
        if(acx<-0.82f && !slflug01){
            slflug01=true;
            Sl01.transform.DOLocalMove(new Vector3(-5.57f,3.61f,-1.9f),0.5f);
            SoundManegers.SendMessage("SE_005");
        }else if(acx>-0.2f && slflug01){
            slflug01=false;
            Sl01.transform.DOLocalMove(new Vector3(-3.34f,3.61f,-1.9f),0.5f);
            SoundManegers.SendMessage("SE_005");
        }

        // Slider 2 rises to y 6.42 above 0.82 and returns to 3.61 only below 0.2, with the same
        // gap for the same reason.
        if(acy>0.82f && !slflug02){
            slflug02=true;
            Sl02.transform.DOLocalMove(new Vector3(3.34f,6.42f,-1.9f),0.5f);
            SoundManegers.SendMessage("SE_005");
        }else if(acy<0.2f && slflug02){
            slflug02=false;
            Sl02.transform.DOLocalMove(new Vector3(3.34f,3.61f,-1.9f),0.5f);
            SoundManegers.SendMessage("SE_005");
        }
    }

    void Tamatama(){
        SoundManegers.SendMessage("SE_013");
    }

	/// <summary>
	/// Toggles bar1 and swings the handle to the fixed angle +35 or -35 over 0.4 s with a sound;
	/// signal01 turns green or red at 0.2 s, and bar1a blocks taps until about 0.42 s.
	/// </summary>
	void handlec1(){
		if(!bar1a){
            bar1a=true;
            if(!bar1){
                bar1=true;
                GameObject.Find("handlec1").transform.DOLocalRotate(new Vector3(0,0,35),0.4f,RotateMode.Fast);
                SoundManegers.SendMessage("SE_011");
                Invoke("handlec1chi",0.2f);
            }else{
                bar1=false;
                GameObject.Find("handlec1").transform.DOLocalRotate(new Vector3(0,0,-35),0.4f,RotateMode.Fast);
                SoundManegers.SendMessage("SE_004");
                Invoke("handlec1chi2",0.2f);
            }
        }
    }

    void handlec1chi(){
        GameObject sign01=GameObject.Find("signal01");
        sign01.GetComponent<SpriteRenderer> ().color = new Color (0.1f, 0.9f, 0f,1f);
        Invoke("handlec1chi3",0.22f);
	}

    void handlec1chi2(){
        GameObject sign01=GameObject.Find("signal01");
        sign01.GetComponent<SpriteRenderer> ().color = new Color (0.6235f, 0f, 0f,1f);
        Invoke("handlec1chi3",0.22f);
	}

	void handlec1chi3(){
		bar1a=false;
	}

	/// <summary>
	/// Same as handlec1 for the second handle, bar2 and signal02.
	/// </summary>
	void handlec2(){
		if(!bar2a){
            bar2a=true;
            if(!bar2){
                bar2=true;
                GameObject.Find("handlec2").transform.DOLocalRotate(new Vector3(0,0,35),0.4f,RotateMode.Fast);
                SoundManegers.SendMessage("SE_011");
                Invoke("handlec2chi",0.2f);
            }else{
                bar2=false;
                GameObject.Find("handlec2").transform.DOLocalRotate(new Vector3(0,0,-35),0.4f,RotateMode.Fast);
                SoundManegers.SendMessage("SE_004");
                Invoke("handlec2chi2",0.2f);
            }
        }
    }

    void handlec2chi(){
        GameObject sign02=GameObject.Find("signal02");
        sign02.GetComponent<SpriteRenderer> ().color = new Color (0.1f, 0.9f, 0f,1f);
        Invoke("handlec2chi3",0.22f);
	}

    void handlec2chi2(){
        GameObject sign02=GameObject.Find("signal02");
        sign02.GetComponent<SpriteRenderer> ().color = new Color (0.6235f, 0f, 0f,1f);
        Invoke("handlec2chi3",0.22f);
	}

	void handlec2chi3(){
		bar2a=false;
	}

    /// <summary>
    /// Tapping a slider only plays SE_006; its movement comes from tilt in Update.
    /// </summary>
    void slider01(){
        SoundManegers.SendMessage("SE_006");
	}

    void slider02(){
        SoundManegers.SendMessage("SE_006");
	}
    /// <summary>
    /// Pulls the handle down to local y 3; TotteChi1 returns it to 3.8 after 0.5 s, and
    /// totte_active blocks pulls until 0.2 s after that.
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
        // Only the first pull with both handles on acts: handle colliders are disabled so neither
        // state can change, and the camera is told to slide the door.
        if(!doorslideflug && bar1 && bar2){
            doorslideflug=true;
            GameObject.Find("handlec1").GetComponent<BoxCollider>().enabled=false;
            GameObject.Find("handlec2").GetComponent<BoxCollider>().enabled=false;
            MainCamera.SendMessage("doorslider");
        }
        Invoke("TotteChi2",0.2f);
    }

    void TotteChi2(){
        totte_active=false;
    }

	/// <summary>
	/// Requests stage clear from the camera only after clearfluger has set the flag.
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
	/// tapping it again deselects, and an empty slot is ignored. The four methods below repeat
	/// this.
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
        /// Hides the selection frame at y -1000 and demotes any selected slot to held, so at most
        /// one slot is selected.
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
