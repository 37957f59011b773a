/*
 * Runs one puzzle stage. Start looks up every scene object by name, and the other handlers are
 * reached only by name, through Invoke here or through name-based calls from outside this class.
 * Nine toggle buttons feed btnhanbetsu, which sets sig01 when buttons 1–4 and 6–9 are on and 5 is
 * off. Pulling handle 5 while sig01 holds sets doorslideflug, which locks the buttons, unlocks
 * item 4, destroys handle 5 and starts the door rising. Three pulls of the string counted in
 * himohiki finish the rise and set clearflug, which cleargra needs before it reports the clear.
 * Camera, remote-button and item-selection handlers run alongside.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Stage32 : MonoBehaviour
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
    /// Item slot states: 0 means not usable yet (only Item04 starts here, until doorsliderhan sets
    /// it to 1), 1 means usable but not selected, and 2 means selected; Sentakukaijyo keeps at most
    /// one slot at 2.
    /// </summary>
    private int Item01 = 1;
    private int Item02 = 1;
    private int Item03 = 1;
    private int Item04 = 0;
    private int Item05 = 1;
    /// <summary>
    /// Set only by clearfluger, 0.5 s after the third string pull; cleargra does nothing until it
    /// is true.
    /// </summary>
    private bool clearflug = false;
    /// <summary>
    /// Once true it is never cleared: the nine buttons stop toggling, so sig01 stays fixed, and
    /// TotteChi5 switches to moving only the string.
    /// </summary>
    private bool doorslideflug = false;
    //岩登り
    private GameObject Rimokon;
    private GameObject rb1;
    private GameObject rb2;
    private GameObject rb3;
    private GameObject rb4;
    private GameObject rb5;
    /// <summary>
    /// Per-button busy flags for the remote; each is true for the 0.25 s its button stays lit.
    /// </summary>
    private bool rbfg1;
    private bool rbfg2;
    private bool rbfg3;
    private bool rbfg4;
    private bool rbfg5;
    private GameObject BackYajirishi;
    //突っ張り棒
    private bool totte_active1 = false;
    private bool totte_active2 = false;
    private bool totte_active3 = false;
    private bool totte_active4 = false;
    private bool totte_active5 = false;
    private GameObject Totte01;
    private GameObject Totte02;
    private GameObject Totte03;
    private GameObject Totte04;
    private GameObject Totte05;
    private GameObject Totte05himo;
    //落下ブロック
    private GameObject bbtn01;
    private GameObject bbtn02;
    private GameObject bbtn03;
    private GameObject bbtn04;
    private GameObject bbtn05;
    private GameObject bbtn06;
    private GameObject bbtn07;
    private GameObject bbtn08;
    private GameObject bbtn09;
    /// <summary>
    /// On/off state of the nine puzzle buttons, read together by btnhanbetsu.
    /// </summary>
    private bool btnflg01;
    private bool btnflg02;
    private bool btnflg03;
    private bool btnflg04;
    private bool btnflg05;
    private bool btnflg06;
    private bool btnflg07;
    private bool btnflg08;
    private bool btnflg09;
    /// <summary>
    /// Counts string pulls; doorsliderhan2 acts on counts 1 to 3 only, so later pulls play nothing
    /// and leave the door still.
    /// </summary>
    private int himohiki = 0;
    /// <summary>
    /// Result of the last btnhanbetsu check; totte05 reads it to decide whether the door opens.
    /// </summary>
    private bool sig01 = false;
    private GameObject Signalchange;



    // Start is called before the first frame update
    void Start()
    {
        //岩登り
        BackYajirishi = GameObject.Find("BackYajirishi");
        // GameObject.Find skips inactive objects, so the arrow must be found before it is hidden
        // here; from now on the stored reference is the only way to reach it.
        BackYajirishi.gameObject.SetActive(false);
        // A name not found leaves its field null, and the first later SendMessage, GetComponent or
        // transform call on it throws.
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
        Totte01 = GameObject.Find("totte01");
        Totte02 = GameObject.Find("totte02");
        Totte03 = GameObject.Find("totte03");
        Totte04 = GameObject.Find("totte04");
        Totte05 = GameObject.Find("totte05");
        Totte05himo = GameObject.Find("totte05himo");
        //落下ブロック
        bbtn01 = GameObject.Find("btn01");
        bbtn02 = GameObject.Find("btn02");
        bbtn03 = GameObject.Find("btn03");
        bbtn04 = GameObject.Find("btn04");
        bbtn05 = GameObject.Find("btn05");
        bbtn06 = GameObject.Find("btn06");
        bbtn07 = GameObject.Find("btn07");
        bbtn08 = GameObject.Find("btn08");
        bbtn09 = GameObject.Find("btn09");
        Signalchange = GameObject.Find("signal01");
    }

    // Update is called once per frame
    void Update()
    {

    }


        //落ブロックゲー
    void btn01()
    {
        // The same lock guards btn02 to btn09: after the door starts sliding, button presses
        // change nothing.
        if(!doorslideflug){
            if(!btnflg01){
                btnflg01 = true;
                SoundManegers.SendMessage ("SE_001");
                // On is drawn orange (1, 0.7, 0) and off grey (0.4, 0.4, 0.4); the sound plays in
                // both directions.
                bbtn01.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            }else{
                btnflg01 = false;
                SoundManegers.SendMessage ("SE_001");
                bbtn01.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);
            }
            // The pattern is checked again after every toggle, so sig01 always matches the current
            // buttons.
            btnhanbetsu();
        }
    }
    void btn02()
    {
        if(!doorslideflug){
            if(!btnflg02){
                btnflg02 = true;
                SoundManegers.SendMessage ("SE_001");
                bbtn02.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            }else{
                btnflg02 = false;
                SoundManegers.SendMessage ("SE_001");
                bbtn02.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);
            }
            btnhanbetsu();
        }
    }
    void btn03()
    {
        if(!doorslideflug){
            if(!btnflg03){
                btnflg03 = true;
                SoundManegers.SendMessage ("SE_001");
                bbtn03.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            }else{
                btnflg03 = false;
                SoundManegers.SendMessage ("SE_001");
                bbtn03.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);
            }
            btnhanbetsu();
        }
    }
    void btn04()
    {
        if(!doorslideflug){
            if(!btnflg04){
                btnflg04 = true;
                SoundManegers.SendMessage ("SE_001");
                bbtn04.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            }else{
                btnflg04 = false;
                SoundManegers.SendMessage ("SE_001");
                bbtn04.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);
            }
            btnhanbetsu();
        }
    }
    void btn05()
    {
        if(!doorslideflug){
            if(!btnflg05){
                btnflg05 = true;
                SoundManegers.SendMessage ("SE_001");
                bbtn05.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            }else{
                btnflg05 = false;
                SoundManegers.SendMessage ("SE_001");
                bbtn05.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);
            }
            btnhanbetsu();
        }
    }
    void btn06()
    {
        if(!doorslideflug){
            if(!btnflg06){
                btnflg06 = true;
                SoundManegers.SendMessage ("SE_001");
                bbtn06.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            }else{
                btnflg06 = false;
                SoundManegers.SendMessage ("SE_001");
                bbtn06.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);
            }
            btnhanbetsu();
        }
    }
    void btn07()
    {
        if(!doorslideflug){
            if(!btnflg07){
                btnflg07 = true;
                SoundManegers.SendMessage ("SE_001");
                bbtn07.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            }else{
                btnflg07 = false;
                SoundManegers.SendMessage ("SE_001");
                bbtn07.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);
            }
            btnhanbetsu();
        }
    }
    void btn08()
    {
        if(!doorslideflug){
            if(!btnflg08){
                btnflg08 = true;
                SoundManegers.SendMessage ("SE_001");
                bbtn08.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            }else{
                btnflg08 = false;
                SoundManegers.SendMessage ("SE_001");
                bbtn08.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);
            }
            btnhanbetsu();
        }
    }
    void btn09()
    {
        if(!doorslideflug){
            if(!btnflg09){
                btnflg09 = true;
                SoundManegers.SendMessage ("SE_001");
                bbtn09.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            }else{
                btnflg09 = false;
                SoundManegers.SendMessage ("SE_001");
                bbtn09.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);
            }
            btnhanbetsu();
        }
    }
    void btnhanbetsu(){
        // The only winning pattern is buttons 1–4 and 6–9 on with 5 off. For example, with all
        // nine on, the !btnflg05 term fails and the signal stays red.
        if(btnflg01 &&
            btnflg02 &&
            btnflg03 &&
            btnflg04 &&
            !btnflg05 &&
            btnflg06 &&
            btnflg07 &&
            btnflg08 &&
            btnflg09
        ){
            sig01 = true;
            Signalchange.GetComponent<SpriteRenderer>().color = new Color(0.1f,0.9f,0f,1f);
            // Any toggle from the winning pattern breaks it, so this sound plays only on the
            // toggle that completes the pattern.
            SoundManegers.SendMessage ("SE_011");

        }else{
            sig01 = false;
            // Runs on every non-matching toggle, including the one that leaves the pattern, so the
            // signal drops back to red.
            Signalchange.GetComponent<SpriteRenderer>().color = new Color(0.6235f,0f,0f,1f);
        }
    }

    //突っ張り棒
    void totte01(){
        // The guard also prevents drift: the moves are relative to the current position, so a
        // press during a tween would lower the handle from an in-between point.
        if(!totte_active1){
            totte_active1 = true;
            SoundManegers.SendMessage ("SE_004");
            // Lowers the handle 0.9 units in 0.15 s. Handles 4 and 5 drop 0.8, and their TotteChi
            // methods raise them by the same amount.
            Totte01.transform.DOLocalMove
            (new Vector3(Totte01.transform.localPosition.x,Totte01.transform.localPosition.y - 0.9f,Totte01.transform.localPosition.z),0.15f);
            // The return starts at 0.5 s, after the 0.15 s drop has ended, so raising from the
            // lowered spot puts the handle back where it started.
            Invoke ("TotteChi1",0.5f);
        }
    }
    void totte02(){
        if(!totte_active2){
            totte_active2 = true;
            SoundManegers.SendMessage ("SE_004");
            Totte02.transform.DOLocalMove
            (new Vector3(Totte02.transform.localPosition.x,Totte02.transform.localPosition.y - 0.9f,Totte02.transform.localPosition.z),0.15f);
            Invoke ("TotteChi2",0.5f);
        }
    }
    void totte03(){
        if(!totte_active3){
            totte_active3 = true;
            SoundManegers.SendMessage ("SE_004");
            Totte03.transform.DOLocalMove
            (new Vector3(Totte03.transform.localPosition.x,Totte03.transform.localPosition.y - 0.9f,Totte03.transform.localPosition.z),0.15f);
            Invoke ("TotteChi3",0.5f);
        }
    }
    void totte04(){
        if(!totte_active4){
            totte_active4 = true;
            SoundManegers.SendMessage ("SE_004");
            Totte04.transform.DOLocalMove
            (new Vector3(Totte04.transform.localPosition.x,Totte04.transform.localPosition.y - 0.8f,Totte04.transform.localPosition.z),0.15f);
            Invoke ("TotteChi4",0.5f);
        }
    }
    void totte05(){
        if(!totte_active5){
            totte_active5 = true;
            SoundManegers.SendMessage ("SE_004");
            Totte05.transform.DOLocalMove
            (new Vector3(Totte05.transform.localPosition.x,Totte05.transform.localPosition.y - 0.8f,Totte05.transform.localPosition.z),0.15f);
            // The string drops with handle 5 so the two stay aligned.
            Totte05himo.transform.DOLocalMove
            (new Vector3(Totte05himo.transform.localPosition.x,Totte05himo.transform.localPosition.y - 0.8f,Totte05himo.transform.localPosition.z),0.15f);
            // The door opens only if the pattern is already set. doorslideflug is set at once, not
            // in the delayed call, so repeated presses cannot queue a second doorsliderhan.
            if(!doorslideflug && sig01){
                doorslideflug = true;
                Invoke ("doorsliderhan",0.1f);
            }

            // At 0.5 s, doorsliderhan (at 0.1 s) has already destroyed handle 5 if the door
            // opened, so TotteChi5 sees doorslideflug and moves only the string.
            Invoke ("TotteChi5",0.5f);
        }
    }
    void totte05himo(){
        // Shares totte_active5 with totte05, so handle and string pulls cannot overlap.
        if(!totte_active5){
            totte_active5 = true;
            // The count rises before the delayed doorsliderhan2 reads it, so the first pull is
            // handled as count 1.
            himohiki ++;
            Invoke ("doorsliderhan2",0.1f);
            SoundManegers.SendMessage ("SE_004");
            Totte05himo.transform.DOLocalMove
            (new Vector3(Totte05himo.transform.localPosition.x,Totte05himo.transform.localPosition.y - 0.8f,Totte05himo.transform.localPosition.z),0.15f);
            
            Invoke ("TotteChi5",0.5f);
            
        }
    }
    /// <summary>
    /// Raises the handle 0.9 units back up. The busy flag is cleared 0.2 s later, just after this
    /// 0.15 s tween ends.
    /// </summary>
    void TotteChi1(){//戻す
        Totte01.transform.DOLocalMove
        (new Vector3(Totte01.transform.localPosition.x,Totte01.transform.localPosition.y + 0.9f,Totte01.transform.localPosition.z),0.15f);
        Invoke ("TotteChi1a",0.2f);
    }
    void TotteChi2(){//戻す
        Totte02.transform.DOLocalMove
        (new Vector3(Totte02.transform.localPosition.x,Totte02.transform.localPosition.y + 0.9f,Totte02.transform.localPosition.z),0.15f);
        Invoke ("TotteChi2a",0.2f);
    }
    void TotteChi3(){//戻す
        Totte03.transform.DOLocalMove
        (new Vector3(Totte03.transform.localPosition.x,Totte03.transform.localPosition.y + 0.9f,Totte03.transform.localPosition.z),0.15f);
        Invoke ("TotteChi3a",0.2f);
    }
    void TotteChi4(){//戻す
        Totte04.transform.DOLocalMove
        (new Vector3(Totte04.transform.localPosition.x,Totte04.transform.localPosition.y + 0.8f,Totte04.transform.localPosition.z),0.15f);
        Invoke ("TotteChi4a",0.2f);
    }
    void TotteChi5(){//戻す
        // After the door opens, Totte05 points at a destroyed object, so only the string is
        // raised.
        if(doorslideflug){
            Totte05himo.transform.DOLocalMove
            (new Vector3(Totte05himo.transform.localPosition.x,Totte05himo.transform.localPosition.y + 0.8f,Totte05himo.transform.localPosition.z),0.15f);
        }else{
            Totte05.transform.DOLocalMove
            (new Vector3(Totte05.transform.localPosition.x,Totte05.transform.localPosition.y + 0.8f,Totte05.transform.localPosition.z),0.15f);
            Totte05himo.transform.DOLocalMove
            (new Vector3(Totte05himo.transform.localPosition.x,Totte05himo.transform.localPosition.y + 0.8f,Totte05himo.transform.localPosition.z),0.15f);
        }
        Invoke ("TotteChi5a",0.2f);
    }
    /// <summary>
    /// Clearing the flag is the last step of the press cycle; only then does totte01 accept another
    /// press.
    /// </summary>
    void TotteChi1a(){//設置解除
            totte_active1 = false;
    }
    void TotteChi2a(){//設置解除
            totte_active2 = false;
    }
    void TotteChi3a(){//設置解除
            totte_active3 = false;
    }
    void TotteChi4a(){//設置解除
            totte_active4 = false;
    }
    void TotteChi5a(){//設置解除
            totte_active5 = false;
    }
    /// <summary>
    /// Runs once, 0.1 s after the winning pull of handle 5. It unlocks item slot 4, swaps the
    /// handle for the pull string, and raises the door its first 0.5 units.
    /// </summary>
    void doorsliderhan(){
        SoundManegers.SendMessage ("SE_007");
        // Moves slot 4 from 0 (locked) to 1, so ItemSelect04m starts to respond.
        Item04 = 1;
        itemwaku04.SendMessage ("ChangeSp01");
        itemwaku04.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
        // The handle is found again by name and destroyed; the Totte05 field is not cleared.
        Destroy(GameObject.Find("totte05"));
        // Turning on the string's collider is the step that lets it take clicks in place of the
        // destroyed handle.
        Totte05himo.GetComponent<BoxCollider>().enabled = true;
        SoundManegers.SendMessage ("SE_005");
        dooors.transform.DOLocalMove(new Vector3(dooors.transform.localPosition.x,dooors.transform.localPosition.y + 0.5f,dooors.transform.localPosition.z),0.2f);
    }
    void doorsliderhan2(){
        // Pulls 1 and 2 each raise the door 0.5 units in 0.2 s, and pull 3 raises it 3.2 units in
        // 0.8 s. Counting the 0.5 from doorsliderhan, the door ends 4.7 units higher.
        if(himohiki == 1){//扉ひも∧
            SoundManegers.SendMessage ("SE_005");
            dooors.transform.DOLocalMove(new Vector3(dooors.transform.localPosition.x,dooors.transform.localPosition.y + 0.5f,dooors.transform.localPosition.z),0.2f);
        }else if(himohiki == 2){//扉ひも<
            SoundManegers.SendMessage ("SE_005");
            dooors.transform.DOLocalMove(new Vector3(dooors.transform.localPosition.x,dooors.transform.localPosition.y + 0.5f,dooors.transform.localPosition.z),0.2f);
        }else if(himohiki == 3){//扉ひも＜
            SoundManegers.SendMessage ("SE_005");
            dooors.transform.DOLocalMove(new Vector3(dooors.transform.localPosition.x,dooors.transform.localPosition.y + 3.2f,dooors.transform.localPosition.z),0.8f);
            // The clear flag is set 0.5 s into the 0.8 s final rise.
            Invoke ("clearfluger",0.5f);
        }
    }



//カメラ
    void toub01(){
        // Each toub method moves the camera to a fixed local position and rotation over 0.5 s,
        // then shows the back arrow 0.3 s later.
        SoundManegers.SendMessage ("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0.4f,4f,-8.2f),0.5f);
        MainCamera.transform.DORotate(new Vector3(30f,30f,0f),0.5f);
        Invoke ("YajiActive",0.3f);
    }
    void toub02(){
        SoundManegers.SendMessage ("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(-3.34f,2.9f,-8.9f),0.5f);
        MainCamera.transform.DORotate(new Vector3(0f,0f,0f),0.5f);
        Invoke ("YajiActive",0.3f);
    }
    void toub03(){
        // Turning off only the collider keeps the object active, so CameraBackes can still find it
        // by name to turn it back on.
        GameObject.Find ("toub03").GetComponent<BoxCollider>().enabled = false ;
        SoundManegers.SendMessage ("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(1.94f,4f,-6.63f),0.5f);
        MainCamera.transform.DORotate(new Vector3(50f,40f,0f),0.5f);
        Invoke ("YajiActive",0.3f);
    }
    void YajiActive(){
        // This is delayed. If CameraBackes runs within 0.3 s of a toub call, this still shows the
        // arrow afterwards.
        BackYajirishi.gameObject.SetActive(true);
    }
    public void CameraBackes(){
        // Returns the camera to the default view at (0, 2, -27) with no rotation, and hides the
        // arrow at once rather than after a delay.
        GameObject.Find ("toub03").GetComponent<BoxCollider>().enabled = true ;
        SoundManegers.SendMessage ("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0f,2f,-27f),0.5f);
        MainCamera.transform.DORotate(new Vector3(0f,0f,0f),0.5f);
        BackYajirishi.gameObject.SetActive(false);
    }

//岩登り
    void rimobtn1(){
        // Lights the button for 0.25 s. The busy flag drops presses while it is lit, and in this
        // class these buttons change no puzzle state.
        if(!rbfg1){
            rbfg1 = true;
            SoundManegers.SendMessage ("SE_001");  
            rb1.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            Invoke ("rimobtnchi1",0.25f);
        }
    }
    void rimobtn2(){
        if(!rbfg2){
            rbfg2 = true;
            SoundManegers.SendMessage ("SE_001");  
            rb2.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            Invoke ("rimobtnchi2",0.25f);
        }
    }
    void rimobtn3(){
        if(!rbfg3){
            rbfg3 = true;
            SoundManegers.SendMessage ("SE_001");  
            rb3.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            Invoke ("rimobtnchi3",0.25f);
        }
    }
    void rimobtn4(){
        if(!rbfg4){
            rbfg4 = true;
            SoundManegers.SendMessage ("SE_001");  
            rb4.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            Invoke ("rimobtnchi4",0.25f);
        }
    }
    void rimobtn5(){
        if(!rbfg5){
            rbfg5 = true;
            SoundManegers.SendMessage ("SE_001");  
            rb5.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
            Invoke ("rimobtnchi5",0.25f);
        }
    }

    void rimobtnchi1(){
        // Ends the 0.25 s flash and clears the busy flag, so the button accepts a new press.
        rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);  
        rbfg1 = false;  
    }
    void rimobtnchi2(){
        rb2.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);  
        rbfg2 = false;  
    }
    void rimobtnchi3(){
        rb3.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);   
        rbfg3 = false; 
    }
    void rimobtnchi4(){
        rb4.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);  
        rbfg4 = false;  
    }
    void rimobtnchi5(){
        rb5.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);  
        rbfg5 = false;  
    }

//扉前などのイベント
    void cleargra(){
        // Calls made before clearflug is set do nothing and are not remembered.
        if(clearflug){
            MainCamera.SendMessage ("stageclear");
        }
    }
    void clearfluger(){
        clearflug = true;
    }





//制限系
    public void ItemSelect01m()
    {
        // Sentakukaijyo runs first and sets every selected slot back to 1, then this slot is set
        // to 2. Selecting the slot that is already selected only deselects it.
        if (Item01 == 1)
        {
            Sentakukaijyo();
            Item01 = 2;
            // The selection frame moves to this slot's position. The five slots sit 210 units
            // apart on x: -420, -210, 0, 210, 420.
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420f, -33f, 0f);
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
            // Only item 3 raises the remote, to y -0.58; Sentakukaijyo lowers it to -3 on any
            // deselect or change of selection.
            Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x,-0.58f,Rimokon.transform.localPosition.z),0.35f);
        }
        else if (Item03 == 2)
        {
            Sentakukaijyo();
        }
    }
    public void ItemSelect04m()
    {
        // Does nothing while Item04 is 0, which lasts until the door opens.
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

    void Sentakukaijyo(){
        SoundManegers.SendMessage ("SE_001");  
        // Moves the frame to y -1000 to hide it off screen, since no inactive state is used for
        // it.
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);
        Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x,-3f,Rimokon.transform.localPosition.z),0.35f);
            // Every slot at 2 returns to 1, and slots at 0 stay locked.
            if (Item01 == 2){
                Item01 = 1;
            }
            if (Item02 == 2){
                Item02 = 1;
            }
            if (Item03 == 2){
                Item03 = 1;
            }
            if (Item04 == 2){
                Item04 = 1;
            }
            if (Item05 == 2){
                Item05 = 1;
            }
    }
}
