/*
 * Runs one puzzle stage made of several parts: a nine-tile board, a handle that checks the board,
 * an item bar with a selection frame, a pull handle, a remote whose buttons flash, and a looping
 * pipe animation. Clicking one tile and then a neighbouring one swaps their screen positions and
 * their basyo slot numbers, through btnNN, koukan and kt1. handletoub compares the slots to a
 * fixed target and, on a match, opens the lid and enables toub02. toub02 then uses up item 4 while
 * it is selected, stops the loop animation through blflug and later sets clearflug, which cleargra
 * reads. Sounds go out by name to SoundManegers, and camera effects go to MainCamera, through
 * SendMessage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Stage46 : MonoBehaviour
{

       
     

       
    /// <summary>
    /// Receives sound cue names through SendMessage; every sound this stage plays is routed through
    /// it.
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
    /// Item slot states: 1 idle, 2 selected with the frame on it, 3 used. Only Item04 reaches 3, in
    /// toub02, and after that neither ItemSelect04m nor Sentakukaijyo changes it.
    /// </summary>
    int Item01 = 1;
    int Item02 = 1;
    int Item03 = 1;
    int Item04 = 1;
    int Item05 = 1;

       
    /// <summary>
    /// Slot number each tile currently sits in. Tile N starts in slot N, and each swap exchanges
    /// two values, so the nine fields always hold 1 to 9 once each. handletoub compares them with
    /// its target pattern.
    /// </summary>
    int basyo01 = 1;
    int basyo02 = 2;
    int basyo03 = 3;
    int basyo04 = 4;
    int basyo05 = 5;
    int basyo06 = 6;
    int basyo07 = 7;
    int basyo08 = 8;
    int basyo09 = 9;

    /// <summary>
    /// Set only by toub02chi; cleargra sends stageclear only once this is true.
    /// </summary>
    bool clearflug;
    bool doorslideflug;
    GameObject Rimokon;

    GameObject rb1;
    GameObject rb2;
    GameObject rb3;
    GameObject rb4;
    GameObject rb5;
    /// <summary>
    /// True while a remote button shows its pressed colour, which blocks repeat presses for the
    /// 0.25 s until its rimobtnchi method clears it.
    /// </summary>
    bool rbfg1;
    bool rbfg2;
    bool rbfg3;
    bool rbfg4;
    bool rbfg5;

    GameObject BackYajirishi;

    GameObject mb1;
    GameObject mb2;
    GameObject mb3;

    /// <summary>
    /// Set when toub02 succeeds. While it is true, onTimer skips the pipe animation and toub01
    /// stops playing SE_026.
    /// </summary>
    bool blflug;

    GameObject totte;
    GameObject hashiraage;

    GameObject btn001;
    GameObject btn002;
    GameObject btn003;
    GameObject btn004;
    GameObject btn005;
    GameObject btn006;
    GameObject btn007;
    GameObject btn008;
    GameObject btn009;
    /// <summary>
    /// True between the first and second tile click; it decides whether the next btnNN call selects
    /// a tile or tries a swap.
    /// </summary>
    bool btnfl;
    /// <summary>
    /// Number of the first-clicked tile, 1 to 9; kt1 reads it to know which tile object to move.
    /// </summary>
    int sentakbtn;
    /// <summary>
    /// Slot of the first-clicked tile; bs2 holds the slot of the second.
    /// </summary>
    int bs1;
    int bs2;
    /// <summary>
    /// Result of koukan: true when bs1 and bs2 are neighbouring slots.
    /// </summary>
    bool koukanka;
    /// <summary>
    /// During a swap z02 holds the second tile's position, and kt1 stores the first tile's old
    /// position in z01 before moving it, so the second tile can move into it.
    /// </summary>
    Vector3 z01;
    Vector3 z02;

    /// <summary>
    /// Set when the lid opens after a correct board; toub01 checks it together with blflug to
    /// decide on SE_026.
    /// </summary>
    bool futaopflg;

    void Start()
    {
        // The arrow is found before it is deactivated, because GameObject.Find does not return
        // inactive objects.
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
        mb1 = GameObject.Find("pipe001");
        mb2 = GameObject.Find("pipe002");
        mb3 = GameObject.Find("girochn");
        totte = GameObject.Find("totte01");
        hashiraage = GameObject.Find("hashira");

        btn001 = GameObject.Find("btn01");
        btn002 = GameObject.Find("btn02");
        btn003 = GameObject.Find("btn03");
        btn004 = GameObject.Find("btn04");
        btn005 = GameObject.Find("btn05");
        btn006 = GameObject.Find("btn06");
        btn007 = GameObject.Find("btn07");
        btn008 = GameObject.Find("btn08");
        btn009 = GameObject.Find("btn09");
        // Starts the endless two-second cycle that drives the pipe animation for the life of this
        // component.
        StartCoroutine(loop());
    }

    // Update is called once per frame
    void Update()
    {
         

    }

    /// <summary>
    /// The first click selects this tile: it stores 1 in sentakbtn, stores the tile's slot in bs1
    /// and tints it orange. A later click on another tile tests adjacency. Example: btn02 (slot 2)
    /// then btn03 (slot 3) gives koukan(2,3) true, so basyo03 becomes 2. z02 takes btn003's
    /// position, kt1 moves btn002 there and sets basyo02 = 3, and btn003 moves to btn002's old spot
    /// z01.
    /// </summary>
    void btn01()
    {
        if (btnfl == false)
        {
            SoundManegers.SendMessage("SE_001");
            btnfl = true;
            sentakbtn = 1;
            bs1 = basyo01;
            
            btn001.GetComponent<SpriteRenderer>().color = new Color(1f,0.75f,0f,1f);
        }
        else if (btnfl == true)
        {
            bs2 = basyo01;
            koukan();
            // If the slots are not neighbours nothing changes and btnfl stays true, so the first
            // tile stays selected. Clicking the selected tile again compares a slot with itself,
            // which koukan always rejects.
            if (koukanka == true)
            {
                basyo01 = bs1;
                // z02 must be read before kt1 moves the first tile onto this position.
                z02 = btn001.transform.localPosition;
                kt1();
                // z01 only holds the first tile's old position after kt1 has run, so this move
                // must come after it.
                btn001.transform.localPosition = z01;
            }
        }
    }
    /// <summary>
    /// Same select-then-swap steps as btn01, for tile 2 and basyo02.
    /// </summary>
    void btn02()
    {
        if (btnfl == false)
        {
            SoundManegers.SendMessage("SE_001");
            btnfl = true;
            sentakbtn = 2;
            bs1 = basyo02;

            btn002.GetComponent<SpriteRenderer>().color = new Color(1f, 0.75f, 0f, 1f);
        }
        else if (btnfl == true)
        {
            bs2 = basyo02;
            koukan();
            if (koukanka == true)
            {
                basyo02 = bs1;
                z02 = btn002.transform.localPosition;
                kt1();
                btn002.transform.localPosition = z01;
            }
        }
    }
    /// <summary>
    /// Same steps as btn01 for tile 3; its starting slot 3 is the only one with four neighbours.
    /// </summary>
    void btn03()
    {
        if (btnfl == false)
        {
            SoundManegers.SendMessage("SE_001");
            btnfl = true;
            sentakbtn = 3;
            bs1 = basyo03;

            btn003.GetComponent<SpriteRenderer>().color = new Color(1f, 0.75f, 0f, 1f);
        }
        else if (btnfl == true)
        {
            bs2 = basyo03;
            koukan();
            if (koukanka == true)
            {
                basyo03 = bs1;
                z02 = btn003.transform.localPosition;
                kt1();
                btn003.transform.localPosition = z01;
            }
        }
    }
    /// <summary>
    /// Same steps as btn01, for tile 4 and basyo04.
    /// </summary>
    void btn04()
    {
        if (btnfl == false)
        {
            SoundManegers.SendMessage("SE_001");
            btnfl = true;
            sentakbtn = 4;
            bs1 = basyo04;

            btn004.GetComponent<SpriteRenderer>().color = new Color(1f, 0.75f, 0f, 1f);
        }
        else if (btnfl == true)
        {
            bs2 = basyo04;
            koukan();
            if (koukanka == true)
            {
                basyo04 = bs1;
                z02 = btn004.transform.localPosition;
                kt1();
                btn004.transform.localPosition = z01;
            }
        }
    }
    /// <summary>
    /// Same steps as btn01, for tile 5 and basyo05.
    /// </summary>
    void btn05()
    {
        if (btnfl == false)
        {
            SoundManegers.SendMessage("SE_001");
            btnfl = true;
            sentakbtn = 5;
            bs1 = basyo05;

            btn005.GetComponent<SpriteRenderer>().color = new Color(1f, 0.75f, 0f, 1f);
        }
        else if (btnfl == true)
        {
            bs2 = basyo05;
            koukan();
            if (koukanka == true)
            {
                basyo05 = bs1;
                z02 = btn005.transform.localPosition;
                kt1();
                btn005.transform.localPosition = z01;
            }
        }
    }
    /// <summary>
    /// Same steps as btn01, for tile 6 and basyo06.
    /// </summary>
    void btn06()
    {
        if (btnfl == false)
        {
            SoundManegers.SendMessage("SE_001");
            btnfl = true;
            sentakbtn = 6;
            bs1 = basyo06;

            btn006.GetComponent<SpriteRenderer>().color = new Color(1f, 0.75f, 0f, 1f);
        }
        else if (btnfl == true)
        {
            bs2 = basyo06;
            koukan();
            if (koukanka == true)
            {
                basyo06 = bs1;
                z02 = btn006.transform.localPosition;
                kt1();
                btn006.transform.localPosition = z01;
            }
        }
    }
    /// <summary>
    /// Same steps as btn01, for tile 7 and basyo07.
    /// </summary>
    void btn07()
    {
        if (btnfl == false)
        {
            SoundManegers.SendMessage("SE_001");
            btnfl = true;
            sentakbtn = 7;
            bs1 = basyo07;

            btn007.GetComponent<SpriteRenderer>().color = new Color(1f, 0.75f, 0f, 1f);
        }
        else if (btnfl == true)
        {
            bs2 = basyo07;
            koukan();
            if (koukanka == true)
            {
                basyo07 = bs1;
                z02 = btn007.transform.localPosition;
                kt1();
                btn007.transform.localPosition = z01;
            }
        }
    }
    /// <summary>
    /// Same steps as btn01, for tile 8 and basyo08.
    /// </summary>
    void btn08()
    {
        if (btnfl == false)
        {
            SoundManegers.SendMessage("SE_001");
            btnfl = true;
            sentakbtn = 8;
            bs1 = basyo08;

            btn008.GetComponent<SpriteRenderer>().color = new Color(1f, 0.75f, 0f, 1f);
        }
        else if (btnfl == true)
        {
            bs2 = basyo08;
            koukan();
            if (koukanka == true)
            {
                basyo08 = bs1;
                z02 = btn008.transform.localPosition;
                kt1();
                btn008.transform.localPosition = z01;
            }
        }
    }
    /// <summary>
    /// Same steps as btn01, for tile 9 and basyo09.
    /// </summary>
    void btn09()
    {
        if (btnfl == false)
        {
            SoundManegers.SendMessage("SE_001");
            btnfl = true;
            sentakbtn = 9;
            bs1 = basyo09;

            btn009.GetComponent<SpriteRenderer>().color = new Color(1f, 0.75f, 0f, 1f);
        }
        else if (btnfl == true)
        {
            bs2 = basyo09;
            koukan();
            if (koukanka == true)
            {
                basyo09 = bs1;
                z02 = btn009.transform.localPosition;
                kt1();
                btn009.transform.localPosition = z01;
            }
        }
    }

    /// <summary>
    /// Completes a swap on the first-selected tile. It clears btnfl so the next click selects
    /// again, saves the tile's position in z01, moves the tile to z02 and gives it slot bs2.
    /// </summary>
    void kt1() {
        btnfl = false;
        SoundManegers.SendMessage("SE_001");

        if (sentakbtn == 1) {
               
            z01 = btn001.transform.localPosition;
            btn001.transform.localPosition = z02;
            basyo01 = bs2;
        }
        else if (sentakbtn == 2) {
               
            z01 = btn002.transform.localPosition;
            btn002.transform.localPosition = z02;
            basyo02 = bs2;
        }
        else if (sentakbtn == 3) {
               
            z01 = btn003.transform.localPosition;
            btn003.transform.localPosition = z02;
            basyo03 = bs2;
        }
        else if (sentakbtn == 4) {
               
            z01 = btn004.transform.localPosition;
            btn004.transform.localPosition = z02;
            basyo04 = bs2;
        }
        else if (sentakbtn == 5) {
               
            z01 = btn005.transform.localPosition;
            btn005.transform.localPosition = z02;
            basyo05 = bs2;
        }
        else if (sentakbtn == 6) {
               
            z01 = btn006.transform.localPosition;
            btn006.transform.localPosition = z02;
            basyo06 = bs2;
        }
        else if (sentakbtn == 7) {
               
            z01 = btn007.transform.localPosition;
            btn007.transform.localPosition = z02;
            basyo07 = bs2;
        }
        else if (sentakbtn == 8) {
               
            z01 = btn008.transform.localPosition;
            btn008.transform.localPosition = z02;
            basyo08 = bs2;
        }
        else if (sentakbtn == 9) {
               
            z01 = btn009.transform.localPosition;
            btn009.transform.localPosition = z02;
            basyo09 = bs2;
        }
        // Resets every tile to white, which removes the orange selection tint whichever tile
        // carried it.
        btn001.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        btn002.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        btn003.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        btn004.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        btn005.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        btn006.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        btn007.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        btn008.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        btn009.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// Sets koukanka to whether slots bs1 and bs2 are neighbours on a fixed graph: 1-2, 2-3, 3-4,
    /// 4-5, 3-7, 3-8, 6-7 and 8-9. Slot 3 joins four arms, and slots 1, 5, 6 and 9 are ends. Each
    /// pair is listed from both sides, so the order of the two clicks does not matter. A bs1
    /// outside 1 to 9 leaves koukanka unchanged.
    /// </summary>
    void koukan() {
        if (bs1 == 1)
        {
            if (bs2 == 2)
            {
                koukanka = true;
            }
            else 
            {
                koukanka = false;
            }
        }
        else if (bs1 == 2)
        {
            if (bs2 == 1 || bs2 == 3) {
                koukanka = true;
            }
            else 
            {
                koukanka = false;
            }
        }
        else if (bs1 == 3)
        {
            if (bs2 == 2 || bs2 == 4 || bs2 == 7 || bs2 == 8)
            {
                koukanka = true;
            }
            else 
            {
                koukanka = false;
            }
        }
        else if (bs1 == 4)
        {
            if (bs2 == 3 || bs2 == 5)
            {
                koukanka = true;
            }
            else 
            {
                koukanka = false;
            }
        }
        else if (bs1 == 5)
        {
            if (bs2 == 4)
            {
                koukanka = true;
            }
            else 
            {
                koukanka = false;
            }
        }
        else if (bs1 == 6)
        {
            if (bs2 == 7)
            {
                koukanka = true;
            }
            else 
            {
                koukanka = false;
            }
        }
        else if (bs1 == 7)
        {
            if (bs2 == 3 || bs2 == 6)
            {
                koukanka = true;
            }
            else 
            {
                koukanka = false;
            }
        }
        else if (bs1 == 8)
        {
            if (bs2 == 3 || bs2 == 9)
            {
                koukanka = true;
            }
            else 
            {
                koukanka = false;
            }
        }
        else if (bs1 == 9)
        {
            if (bs2 == 8)
            {
                koukanka = true;
            }
            else 
            {
                koukanka = false;
            }
        }
    }
       
 

       
    /// <summary>
    /// Acts only while item 4 is selected. It marks the item used (3), dims its slot, moves the
    /// frame off-screen, removes the toub02 object and raises crowbarget to y 3.146.
    /// </summary>
    void toub02()
    {
        if (Item04 == 2)
        {
            Item04 = 3;
            SoundManegers.SendMessage("SE_008");
            itemwaku04.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.2f);
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f,-1000f,0f);
            Destroy(GameObject.Find("toub02"));
            GameObject crowbar = GameObject.Find("crowbarget");
            crowbar.transform.localPosition = new Vector3(crowbar.transform.localPosition.x, 3.146f, crowbar.transform.localPosition.z);

            // Sends Stopper to both haguruma objects.
            GameObject.Find("haguruma01").SendMessage("Stopper");
            GameObject.Find("haguruma02").SendMessage("Stopper");
 

            // Stops onTimer from starting new pipe cycles. Each earlier cycle's okure1 tweens end
            // within 1.95 s of their onTimer call, so none of them are still moving mb3 when
            // toub02chi runs 2.1 s later.
            blflug = true;
            Invoke("toub02chi", 2.1f);
        }
    }
    /// <summary>
    /// Lifts mb3 to y 4.5 in 0.5 s and sets clearflug, which cleargra needs.
    /// </summary>
    void toub02chi() {
        



        mb3.transform.DOLocalMove(new Vector3(mb3.transform.localPosition.x, 4.5f, mb3.transform.localPosition.z), 0.5f, false);
        clearflug = true;
    }

    void handletoub() {

        // Target arrangement: tile 1 in slot 5, tile 2 in 4, 3 in 3, 4 in 7, 5 in 6, 6 in 9, 7 in
        // 8, 8 in 2 and 9 in 1.
        if (basyo01 == 5 && basyo02 == 4 && basyo03 == 3 && basyo04 == 7 && basyo05 == 6 && basyo06 == 9 && basyo07 == 8 && basyo08 == 2 && basyo09 == 1)
        {
            

            // Disabling every tile collider, and the handle's collider, locks the board so the
            // slots cannot change after it has been accepted.
            btn001.GetComponent<BoxCollider>().enabled = false;
            btn002.GetComponent<BoxCollider>().enabled = false;
            btn003.GetComponent<BoxCollider>().enabled = false;
            btn004.GetComponent<BoxCollider>().enabled = false;
            btn005.GetComponent<BoxCollider>().enabled = false;
            btn006.GetComponent<BoxCollider>().enabled = false;
            btn007.GetComponent<BoxCollider>().enabled = false;
            btn008.GetComponent<BoxCollider>().enabled = false;
            btn009.GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("handletoub").GetComponent<BoxCollider>().enabled = false;
            SoundManegers.SendMessage("SE_011");
            GameObject futa = GameObject.Find("futa");
            futa.transform.DOLocalRotate(new Vector3(-100f, 0f, 0f), 0.5f, RotateMode.Fast).SetEase(Ease.InQuart);
            futaopflg = true;
            // The 0.45 s delay is just under the 0.5 s lid rotation, so toub02 becomes clickable
            // as the lid finishes opening.
            Invoke("handletoubchi", 0.45f);
        
        }
        else
        {
            // On a wrong board the lid tilts to -1 degree in 0.05 s, and handletoubchi2 turns it
            // back to 0. This gives a short shake and leaves the board unlocked.
            SoundManegers.SendMessage("SE_004");
            GameObject futa = GameObject.Find("futa");
            futa.transform.DOLocalRotate(new Vector3(-1f, 0f, 0f), 0.05f, RotateMode.Fast).SetEase(Ease.InQuart);
            Invoke("handletoubchi2", 0.05f);
        }


    }
    /// <summary>
    /// Plays two cues and enables the toub02 collider, which is the only way toub02 can be clicked
    /// in this stage.
    /// </summary>
    void handletoubchi() {
        SoundManegers.SendMessage("SE_008");
        SoundManegers.SendMessage("SE_026");
        GameObject.Find("toub02").GetComponent<BoxCollider>().enabled = true;
        
    }
    /// <summary>
    /// Returns the lid to 0 degrees after the failure shake started in handletoub.
    /// </summary>
    void handletoubchi2()
    {
        GameObject futa = GameObject.Find("futa");
        futa.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.05f, RotateMode.Fast).SetEase(Ease.InQuart);

    }

    /// <summary>
    /// Judges a released drag by totte's height: y 1.2 or lower counts as pulled. At 1.0, totte
    /// rises to 4.5 while hashira drops to -4.02 over 1.2 s, and the collider is disabled so it
    /// cannot be pulled again. At 2.0, it springs back to 4.5 in 0.15 s and can be tried again.
    /// </summary>
    void Drugend() {

        

        if (totte.transform.localPosition.y <= 1.2f)
        {
            SoundManegers.SendMessage("SE_011");
            totte.GetComponent<BoxCollider>().enabled = false;
            totte.transform.DOLocalMove(new Vector3(totte.transform.localPosition.x, 4.5f, totte.transform.localPosition.z), 1.2f, false);
            hashiraage.transform.DOLocalMove(new Vector3(hashiraage.transform.localPosition.x, -4.02f, hashiraage.transform.localPosition.z), 1.2f, false);

            // The camera is told to run doorslider 0.3 s into the 1.2 s move.
            Invoke("Drugendchi", 0.3f);

        }
        else
        {
            totte.transform.DOLocalMove(new Vector3(totte.transform.localPosition.x, 4.5f, totte.transform.localPosition.z), 0.15f, false);
        }

    }

    void Drugendchi() {
            
        MainCamera.SendMessage("doorslider");


    }

    /// <summary>
    /// Waits before each call, so the first pipe movement comes 2 s after Start. The loop keeps
    /// running after blflug is set; only onTimer stops acting.
    /// </summary>
    IEnumerator loop()
    {
        while (true)
        {
            yield return new WaitForSeconds(2f);
            onTimer();
        }
    }
    /// <summary>
    /// First half of a pipe cycle. mb1 and mb2 move in 0.9 s, and mb3 drops to -0.17 in 0.3 s.
    /// okure1 reverses the movement 1 s later, inside the 2 s period.
    /// </summary>
    void onTimer() {

        if (blflug == false)
        {
            mb1.transform.DOLocalMove(new Vector3(mb1.transform.localPosition.x, 4.287f, mb1.transform.localPosition.z), 0.9f, false);
            mb2.transform.DOLocalMove(new Vector3(mb2.transform.localPosition.x, 3.837f, mb2.transform.localPosition.z), 0.9f, false);
            mb3.transform.DOLocalMove(new Vector3(mb3.transform.localPosition.x, -0.17f, mb3.transform.localPosition.z), 0.3f, false);
            SoundManegers.SendMessage("SE_004");
            Invoke("okure1", 1f);
        }

    }
    /// <summary>
    /// Second half of the cycle: mb1 and mb2 return in 0.9 s and mb3 rises back to 4.5 in 0.95 s,
    /// so everything settles before the next onTimer.
    /// </summary>
    void okure1() {
        mb1.transform.DOLocalMove(new Vector3(mb1.transform.localPosition.x, 3.569f, mb1.transform.localPosition.z), 0.9f, false);
        mb2.transform.DOLocalMove(new Vector3(mb2.transform.localPosition.x, 4.376f, mb2.transform.localPosition.z), 0.9f, false);
        mb3.transform.DOLocalMove(new Vector3(mb3.transform.localPosition.x, 4.5f, mb3.transform.localPosition.z), 0.95f, false);
    }
       

    /// <summary>
    /// Moves the camera to a close view facing straight ahead. SE_026 plays only while the lid is
    /// open and toub02 has not yet been used.
    /// </summary>
    void toub01() {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(3.34f,2.8f,-8.5f), 0.5f, false);
        MainCamera.transform.DORotate(new Vector3(0f, 0f, 0f), 0.5f, RotateMode.Fast);
        if (blflug == false && futaopflg == true) {
            SoundManegers.SendMessage("SE_026");
        }
        // Shows the back arrow 0.3 s into the 0.5 s camera move.
        Invoke("YajiActive",0.3f);
    }
    void YajiActive() {
        BackYajirishi.gameObject.SetActive(true);
    }
    /// <summary>
    /// Returns the camera to the stage's wide view at (0, 2, -27) tilted 3 degrees, and hides the
    /// back arrow again.
    /// </summary>
    public void CameraBackes()
    {

        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0f, 2f, -27f), 0.5f, false);
        MainCamera.transform.DORotate(new Vector3(3f, 0f, 0f), 0.5f, RotateMode.Fast);
        BackYajirishi.gameObject.SetActive(false);
    }
    /// <summary>
    /// Flashes remote button 1 orange for 0.25 s. rbfg1 ignores further presses until rimobtnchi1
    /// restores the grey colour. Buttons 2 to 5 follow the same pattern.
    /// </summary>
    void rimobtn1()
    {
        if (rbfg1 == false)
        {
            rbfg1 = true;
            SoundManegers.SendMessage("SE_001");
            rb1.GetComponent<SpriteRenderer>().color = new Color(1f,0.7f,0f,1f);
           Invoke("rimobtnchi1",0.25f);
        }
    }
    void rimobtn2()
    {
        if (rbfg2 == false)
        {
            rbfg2 = true;
            SoundManegers.SendMessage("SE_001");
            rb2.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi2", 0.25f);
        }
    }
    void rimobtn3()
    {
        if (rbfg3 == false)
        {
            rbfg3 = true;
            SoundManegers.SendMessage("SE_001");
            rb3.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi3", 0.25f);
        }
    }
    void rimobtn4()
    {
        if (rbfg4 == false)
        {
            rbfg4 = true;
            SoundManegers.SendMessage("SE_001");
            rb4.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi4", 0.25f);
        }
    }
    void rimobtn5()
    {
        if (rbfg5 == false)
        {
            rbfg5 = true;
            SoundManegers.SendMessage("SE_001");
            rb5.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1f);
            Invoke("rimobtnchi5", 0.25f);
        }
    }

    /// <summary>
    /// Restores the idle grey colour and re-enables presses of button 1.
    /// </summary>
    void rimobtnchi1() {
        rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f,0.4f,0.4f,1f);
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
    /// /////////////////////////////アイテムコントロール
    /// </summary>

     

    void cleargra() {
        // Does nothing until toub02chi has set clearflug.
        if (clearflug == true) {
            
            
            MainCamera.SendMessage("stageclear"); //カメラのスクリプトでクリアシーンへ

        }
    }
    void clearfluger() {
        
    }

    /// <summary>
    /// Toggles item 1. Sentakukaijyo runs first, so any other selected item is released before this
    /// one becomes 2. Example: with item 2 selected, clicking item 1 returns Item02 to 1, sets
    /// Item01 to 2 and moves the frame to x -420. The five slots sit 210 apart, from -420 to 420.
    /// </summary>
    public void ItemSelect01m()
    {
        if (Item01 == 1)
        {
            Sentakukaijyo();
            Item01 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420f, -33f, 0f);
        }
        else if (Item01 == 2)
        {
            // A second click on the selected item deselects it.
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -33f, 0f);
            // Item 3 also raises the remote into view; Sentakukaijyo lowers it to y -3 on any
            // deselection.
            Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f, Rimokon.transform.localPosition.z), 0.35f, false);

        }
        else if (Item03 == 2)
        {
            Sentakukaijyo();
        }
    }
    /// <summary>
    /// Once Item04 is 3, neither branch runs, so a used item cannot be selected again.
    /// </summary>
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


    /// <summary>
    /// Clears the item selection. The frame moves to y -1000, off the bar, and the remote is
    /// lowered. Only states of 2 go back to 1; a used item stays at 3.
    /// </summary>
    void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0f);
        Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3f, Rimokon.transform.localPosition.z), 0.35f, false);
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
