/*
 * Runs one puzzle stage. Start caches scene objects by name, and the handler methods then move the
 * camera, use up inventory items and animate stage pieces with DOTween. Each ItemNN field holds a
 * state: 1 means held, 2 means selected with the shared frame over its slot, and 3 means used. The
 * select handlers ignore 0 and 3, and a placement handler acts only when its item is at 2. Placing
 * items opens two pairs of rock walls in turn, and each step enables the next targets' colliders
 * after a delay. Twelve toggle buttons feed Checker01, and pulling the handle while the signal is
 * lit sends "doorslider" to the camera.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Stage48 : MonoBehaviour
{

    /// <summary>
    /// Receives sound requests by method name through SendMessage. Each effect is a string such as
    /// "SE_001".
    /// </summary>
    private GameObject SoundManegers;
    private GameObject MainCamera;
    private GameObject dooors;
    private GameObject Canvas;
    private GameObject itemwaku01;
    private GameObject itemwaku02;
    private GameObject itemwaku03;
    private GameObject itemwaku04;
    private GameObject itemwaku05;
    /// <summary>
    /// The single selection frame shared by all five slots. It is parked at (0, -1000) when nothing
    /// is selected and moved over a slot when one is.
    /// </summary>
    private GameObject itemwakuChoice;
    /// <summary>
    /// Items 1, 2 and 5 start held (1). Items 3 and 4 start at 0, so their select handlers do
    /// nothing until the state changes. Item04 becomes 1 only in toub03.
    /// </summary>
    private int Item01 = 1;
    private int Item02 = 1;
    private int Item03;
    private int Item04;
    private int Item05 = 1;

    /// <summary>
    /// Set only by clearfluger and read only by cleargra, so the stage-clear message needs
    /// clearfluger to have run first.
    /// </summary>
    private bool clearflug;
    /// <summary>
    /// Set once by TotteChi1 when the door is triggered and never reset here. From then on every
    /// btnNN handler ignores presses, freezing the pattern.
    /// </summary>
    private bool doorslideflug;

    private GameObject BackYajirishi;

    /// <summary>
    /// Busy guard for the handle. It is true from a press until TotteChi2 runs about 0.7 s later,
    /// and presses in that window are dropped.
    /// </summary>
    private bool totte_active;
    private GameObject Totte01;
    private GameObject dai1;
    private GameObject dai2;

    //もし、１番目の土台が
    //配置された場合
    private int daibasho;

    /// <summary>
    /// Busy guards for the two platforms. Each is set at the start of toub07 or toub08 and cleared
    /// by daichi1a or daichi2a after the platform tween ends, so repeated clicks during an
    /// animation are ignored.
    /// </summary>
    private bool housekisetter1;
    private bool housekisetter2;
    private GameObject sl1;
    private GameObject sl2;

    private GameObject bbtn01;
    private GameObject bbtn02;
    private GameObject bbtn03;
    private GameObject bbtn04;
    private GameObject bbtn05;
    private GameObject bbtn06;
    private GameObject bbtn07;
    private GameObject bbtn08;
    private GameObject bbtn09;
    private GameObject bbtn10;
    private GameObject bbtn11;
    private GameObject bbtn12;

    /// <summary>
    /// Lit state of each of the twelve buttons, toggled by its btnNN handler and compared against a
    /// fixed pattern in Checker01.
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
    private bool btnflg10;
    private bool btnflg11;
    private bool btnflg12;

    private GameObject signl;
    /// <summary>
    /// True while the buttons match the pattern in Checker01. It is rechecked on every toggle, so
    /// changing any button afterwards can turn it false again.
    /// </summary>
    private bool sigglyg;

    /// <summary>
    /// Caches every object by name once. GameObject.Find only returns active objects, so each of
    /// these must be active when the scene starts.
    /// </summary>
    void Start()
    {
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

        BackYajirishi = GameObject.Find("BackYajirishi");
        // The back arrow is found while still active and only then hidden. Reversing these steps
        // would make Find return null, and YajiActive could not show it later.
        BackYajirishi.gameObject.SetActive(false);

        Totte01 = GameObject.Find("totte01");
        dai1 = GameObject.Find("dainose01");
        dai2 = GameObject.Find("dainose02");

        sl1 = GameObject.Find("slider01");
        sl2 = GameObject.Find("slider02");

        bbtn01 = GameObject.Find("btn01");
        bbtn02 = GameObject.Find("btn02");
        bbtn03 = GameObject.Find("btn03");
        bbtn04 = GameObject.Find("btn04");
        bbtn05 = GameObject.Find("btn05");
        bbtn06 = GameObject.Find("btn06");
        bbtn07 = GameObject.Find("btn07");
        bbtn08 = GameObject.Find("btn08");
        bbtn09 = GameObject.Find("btn09");
        bbtn10 = GameObject.Find("btn10");
        bbtn11 = GameObject.Find("btn11");
        bbtn12 = GameObject.Find("btn12");

        signl = GameObject.Find("signal01");
    }

    void Update()
    {

    }

    /// <summary>
    /// Both sliders only play a sound here; their positions are driven by the platform methods.
    /// </summary>
    private void slider01()
    {
        SoundManegers.SendMessage("SE_006");
    }

    private void slider02()
    {
        SoundManegers.SendMessage("SE_006");
    }

    /// <summary>
    /// Toggles button 1 between lit (orange) and dark grey, then rechecks the whole pattern. Every
    /// toggle plays SE_001, and Checker01 then plays a second sound. Once doorslideflug is set, the
    /// press does nothing.
    /// </summary>
    private void btn01()
    {
        if (!doorslideflug)
        {
            if (!btnflg01)
            {
                btnflg01 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn01.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg01 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn01.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    /// <summary>
    /// Same toggle as btn01, applied to button 2 and btnflg02. btn03 to btn12 repeat it for their
    /// own button and flag.
    /// </summary>
    private void btn02()
    {
        if (!doorslideflug)
        {
            if (!btnflg02)
            {
                btnflg02 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn02.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg02 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn02.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    private void btn03()
    {
        if (!doorslideflug)
        {
            if (!btnflg03)
            {
                btnflg03 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn03.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg03 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn03.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    private void btn04()
    {
        if (!doorslideflug)
        {
            if (!btnflg04)
            {
                btnflg04 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn04.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg04 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn04.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    private void btn05()
    {
        if (!doorslideflug)
        {
            if (!btnflg05)
            {
                btnflg05 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn05.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg05 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn05.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    private void btn06()
    {
        if (!doorslideflug)
        {
            if (!btnflg06)
            {
                btnflg06 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn06.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg06 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn06.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    private void btn07()
    {
        if (!doorslideflug)
        {
            if (!btnflg07)
            {
                btnflg07 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn07.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg07 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn07.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    private void btn08()
    {
        if (!doorslideflug)
        {
            if (!btnflg08)
            {
                btnflg08 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn08.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg08 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn08.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    private void btn09()
    {
        if (!doorslideflug)
        {
            if (!btnflg09)
            {
                btnflg09 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn09.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg09 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn09.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    private void btn10()
    {
        if (!doorslideflug)
        {
            if (!btnflg10)
            {
                btnflg10 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn10.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg10 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn10.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    private void btn11()
    {
        if (!doorslideflug)
        {
            if (!btnflg11)
            {
                btnflg11 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn11.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg11 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn11.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    /// <summary>
    /// Last of the twelve identical toggles. Every one calls Checker01 afterwards, so the signal
    /// always reflects the latest state of all buttons.
    /// </summary>
    private void btn12()
    {
        if (!doorslideflug)
        {
            if (!btnflg12)
            {
                btnflg12 = true;
                SoundManegers.SendMessage("SE_001");
                bbtn12.GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0.0f, 1.0f);
            }
            else
            {
                btnflg12 = false;
                SoundManegers.SendMessage("SE_001");
                bbtn12.GetComponent<SpriteRenderer>().color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
            }
            Checker01();
        }
    }

    /// <summary>
    /// Lights the signal green and sets sigglyg only for the exact pattern: 1, 2, 3, 6, 8, 10, 11
    /// and 12 on, and 4, 5, 7 and 9 off. For example, pressing buttons 1, 2, 3, 6, 8, 10, 11 and 12
    /// once each from the all-off start matches. Any other combination resets the flag and shows
    /// dark red.
    /// </summary>
    private void Checker01()
    {
        if(
            btnflg01 &&
            btnflg02 &&
            btnflg03 &&
            btnflg04 == false && 
            btnflg05 == false && 
            btnflg06 &&
            btnflg07 == false &&
            btnflg08 &&
            btnflg09 == false &&
            btnflg10 &&
            btnflg11 &&
            btnflg12
            )
        {
            sigglyg = true;
            SoundManegers.SendMessage("SE_011");
            signl.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0.0f, 1.0f);
        }
        else
        {
            sigglyg = false;
            SoundManegers.SendMessage("SE_001");
            signl.GetComponent<SpriteRenderer>().color = new Color(0.6235f, 0.0f, 0.0f, 1.0f);
        }
    }

    /// <summary>
    /// Platform 1 has three outcomes. If item 4 is selected, the piece is placed here, the platform
    /// drops, the slider rises and daibasho becomes 1. If the piece is already here, it is taken
    /// back and Item04 returns to 1. Otherwise the platform only bounces. If the piece sits on
    /// platform 2, Item04 is 3 but daibasho is 2, so this platform just bounces.
    /// </summary>
    private void toub07()
    {
        if (!housekisetter1)
        {
            housekisetter1 = true;
            if (Item04 == 2)
            {
                SoundManegers.SendMessage("SE_004");
                // The piece on platform 1 is a scene object moved into view here and pushed down
                // to y = -10 when it is taken back.
                GameObject.Find("rock_1").transform.localPosition = new Vector3(0.0f, 1.728f, 0.0f);

                Item04 = 3;
                // A used item's slot is faded to 20% opacity, and the frame is parked off its
                // slot.
                itemwaku04.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0);
                dai1.transform.DOLocalMove(new Vector3(0.0f, 0.0f, 0.0f), 0.2f);
                sl1.transform.DOLocalMove(new Vector3(-3.34f, 6.27f, -1.92f), 0.2f);

                daibasho = 1;                

                // The platform stays lowered and only the busy flag is cleared, slightly after the
                // 0.2 s tween.
                Invoke("daichi1a", 0.22f);
            }
            else if (Item04 == 3 && daibasho == 1)
            {
                SoundManegers.SendMessage("SE_007");
                Item04 = 1;
                itemwaku04.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

                GameObject.Find("rock_1").transform.localPosition = new Vector3(0.0f, -10f, 0.0f);

                // daichi1 raises the platform and lowers the slider, then clears the busy flag
                // itself.
                daichi1();
            }
            else
            {
              
                SoundManegers.SendMessage("SE_004");
                dai1.transform.DOLocalMove(new Vector3(0.0f, 0.0f, 0.0f), 0.2f);
                // Bounce: the platform dips to y 0, and daichi1 raises it again once the 0.2 s dip
                // is done.
                Invoke("daichi1", 0.22f);
            }
        }
    }

    /// <summary>
    /// Mirror of toub07 for platform 2, using rock_2, dai2, sl2, daibasho 2 and housekisetter2. The
    /// slider moves on the opposite x side (+3.34).
    /// </summary>
    private void toub08()
    {
        if (!housekisetter2)
        {
            housekisetter2 = true;
            if (Item04 == 2)
            {
                SoundManegers.SendMessage("SE_004");
                GameObject.Find("rock_2").transform.localPosition = new Vector3(0.0f, 1.728f, 0.0f);

                Item04 = 3;
                itemwaku04.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0);
                dai2.transform.DOLocalMove(new Vector3(0.0f, 0.0f, 0.0f), 0.2f);
                sl2.transform.DOLocalMove(new Vector3(3.34f, 6.27f, -1.92f), 0.2f);

                daibasho = 2;

                Invoke("daichi2a", 0.22f);
            }
            else if (Item04 == 3 && daibasho == 2)
            {
                SoundManegers.SendMessage("SE_007");
                Item04 = 1;
                itemwaku04.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

                GameObject.Find("rock_2").transform.localPosition = new Vector3(0.0f, -10f, 0.0f);

                daichi2();
            }
            else
            {
                
                SoundManegers.SendMessage("SE_004");
                dai2.transform.DOLocalMove(new Vector3(0.0f, 0.0f, 0.0f), 0.2f);
                Invoke("daichi2", 0.22f);
            }
        }
    }
    #region 台を操作する部分
    /// <summary>
    /// Returns platform 1 to its resting height (y 0.1) and slider 1 to its low position (y 3.62)
    /// over 0.2 s. It frees the platform for input 0.21 s later, after the tween completes.
    /// </summary>
    private void daichi1()
    {
        dai1.transform.DOLocalMove(new Vector3(0.0f, 0.1f, 0.0f), 0.2f);
        sl1.transform.DOLocalMove(new Vector3(-3.34f, 3.62f, -1.92f), 0.2f);

        Invoke("daichi1a", 0.21f);
    }
    private void daichi1a()
    {
        housekisetter1 = false;
    }
    /// <summary>
    /// Same reset as daichi1 for platform 2 and its slider.
    /// </summary>
    private void daichi2()
    {
        dai2.transform.DOLocalMove(new Vector3(0.0f, 0.1f, 0.0f), 0.2f);
        sl2.transform.DOLocalMove(new Vector3(3.34f, 3.62f, -1.92f), 0.2f);

        Invoke("daichi2a", 0.21f);
    }
    private void daichi2a()
    {
        housekisetter2 = false;
    }
    #endregion



    //スイッチ
    private void suppon2()
    {
        // The handle moves down 0.8 over 0.15 s. TotteChi1 runs 0.5 s later, after that tween has
        // finished.
        if (!totte_active)
        {
            totte_active = true;
            SoundManegers.SendMessage("SE_004");
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y - 0.8f, Totte01.transform.localPosition.z), 0.15f);

            Invoke("TotteChi1", 0.5f);
        }  
    }
    //スイッチ
    private void TotteChi1()
    {
        // Reads the position after the downward tween ended, so adding 0.8 returns the handle to
        // where it started.
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y + 0.8f, Totte01.transform.localPosition.z), 0.15f);

        // Triggers the door only once, and only if the button pattern is matching at this moment.
        // Setting doorslideflug first also locks all twelve buttons.
        if (!doorslideflug && sigglyg)
        {
            doorslideflug = true;
            MainCamera.SendMessage("doorslider");
        }

        // Clears the guard 0.2 s later, roughly when the 0.15 s return tween is over, so a new
        // press cannot start mid-animation.
        Invoke("TotteChi2", 0.2f);
    }
    //スイッチ
    private void TotteChi2()
    {
        totte_active = false;
    }



    //大岩１を持っている場合
    private void toub01()
    {
        // Acts only while item 2 is selected. It sets the item to used, removes this target and
        // sets taimatsuset to y 2.7415. It then opens the first rock wall pair after 0.7 s.
        if(Item02 == 2)
        {
            Item02 = 3;
            SoundManegers.SendMessage("SE_011");
            itemwaku02.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0);
            Destroy(GameObject.Find("toub01"));
            GameObject Tais = GameObject.Find("taimatsuset");
            Tais.transform.localPosition = new Vector3(Tais.transform.localPosition.x, 2.7415f, Tais.transform.localPosition.z);
            Invoke("toub01chi", 0.7f);
        }
    }
    

    //大岩１
    private void toub01chi()
    {
        // Slides the first rock wall pair sideways over 2 s. After 0.6 s, before the slide
        // finishes, it enables the toub02 collider.
        SoundManegers.SendMessage("SE_005");
        GameObject OOJya01 = GameObject.Find("iwakabes01");
        GameObject OOJya02 = GameObject.Find("iwakabes02");
        OOJya01.transform.DOLocalMove(new Vector3(OOJya01.transform.localPosition.x - 4.0f, OOJya01.transform.localPosition.y, OOJya01.transform.localPosition.z), 2.0f);
        OOJya02.transform.DOLocalMove(new Vector3(OOJya01.transform.localPosition.x + 4.0f, OOJya02.transform.localPosition.y, OOJya02.transform.localPosition.z), 2.0f);
        Invoke("toub01chi2", 0.6f);
    }
    //大岩２ＢｏｘＣｏｌ
    private void toub01chi2()
    {
        // Enabling this collider is what makes toub02 clickable.
        GameObject.Find("toub02").GetComponent<BoxCollider>().enabled = true;
    }



    //機織り機の台座
    private void toub03()
    {

        // Runs without any item check. It makes item 4 held (1) with full opacity and asks the
        // slot to swap its sprite. It then destroys both the pickup and this target, so it can
        // fire only once.
        SoundManegers.SendMessage("SE_007");
        Item04 = 1;
        itemwaku04.SendMessage("ChangeSp01");
        itemwaku04.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        GameObject.Destroy(GameObject.Find("getrock"));
        GameObject.Destroy(GameObject.Find("toub03"));
    }
    //台座の破損
    private void toub04()
    {
        // Acts only while item 5 is selected. It places RB_Gladiusset at y 1.8 and tweens it down
        // to 0.914. The tween reads x 0 and z -18, which were just assigned. After 0.7 s it opens
        // the second rock wall pair.
        if (Item05 == 2)
        {
            Item05 = 3;
            SoundManegers.SendMessage("SE_011");
            itemwaku05.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0);
            Destroy(GameObject.Find("toub04"));
            GameObject rbgla = GameObject.Find("RB_Gladiusset");
            rbgla.transform.localPosition = new Vector3(0.0f,1.8f, -18.0f);
            rbgla.transform.DOLocalMove(new Vector3(rbgla.transform.localPosition.x, 0.914f, rbgla.transform.localPosition.z), 0.3f);
            Invoke("toub02chi", 0.7f);
        }
    }

    //大岩２
    private void toub02chi()
    {
        // Same wall slide as toub01chi for the second pair. After 0.6 s it enables the colliders
        // of the five targets behind it.
        SoundManegers.SendMessage("SE_005");
        GameObject OOJya01 = GameObject.Find("iwakabes03");
        GameObject OOJya02 = GameObject.Find("iwakabes04");
        OOJya01.transform.DOLocalMove(new Vector3(OOJya01.transform.localPosition.x - 4.0f, OOJya01.transform.localPosition.y, OOJya01.transform.localPosition.z), 2.0f);
        OOJya02.transform.DOLocalMove(new Vector3(OOJya01.transform.localPosition.x + 4.0f, OOJya02.transform.localPosition.y, OOJya02.transform.localPosition.z), 2.0f);
        Invoke("toub02chi2", 0.6f);
    }
    //大岩２ＢｏｘＣｏｌ
    private void toub02chi2()
    {
        // Enables toub05 to toub09 together. This is what makes both camera side views, both
        // platforms and the item-1 socket reachable.
        GameObject.Find("toub05").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("toub06").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("toub07").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("toub08").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("toub09").GetComponent<BoxCollider>().enabled = true;

    }

    //風車？の台座
    private void toub09()
    {
        // Acts only while item 1 is selected. It uses the item, removes this target and moves the
        // suppon2 object to its local origin.
        if(Item01 == 2)
        {
            Item01 = 3;
            SoundManegers.SendMessage("SE_004");
            itemwaku01.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.2f);
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -1000f, 0);
            Destroy(GameObject.Find("toub09"));
            GameObject supporn = GameObject.Find("suppon2");
            supporn.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        }
    }

    /// <summary>
    /// Moves the camera to the stage's wide view: position (0, 2, -27), tilted 3° down, over 0.5 s.
    /// It uses the same pose as CameraBackes.
    /// </summary>
    private void toub02()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0.0f, 2.0f, -27.0f), 0.5f);
        MainCamera.transform.DORotate(new Vector3(3.0f, 0.0f, 0.0f), 0.5f);
    }

    private void toub05()
    {
        SoundManegers.SendMessage("SE_001");
        // Zooms toward the left side, yawed -20°. The back arrow appears at 0.3 s, while the 0.5 s
        // camera move is still running.
        MainCamera.transform.DOLocalMove(new Vector3(-1.13f, 3.0f, -7.8f), 0.5f);
        MainCamera.transform.DORotate(new Vector3(0.0f, -20.0f, 0.0f), 0.5f);
        Invoke("YajiActive", 0.3f);
    }

    private void toub06()
    {
        SoundManegers.SendMessage("SE_001");
        // Mirror of toub05 for the right side, with x +1.13 and a yaw of +20°.
        MainCamera.transform.DOLocalMove(new Vector3(1.13f, 3.0f, -7.8f), 0.5f);
        MainCamera.transform.DORotate(new Vector3(0.0f, 20.0f, 0.0f), 0.5f);
        Invoke("YajiActive", 0.3f);
    }

    private void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns from either side view to the wide view and hides the back arrow again.
    /// </summary>
    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        MainCamera.transform.DOLocalMove(new Vector3(0.0f, 2.0f, -27.0f), 0.5f);
        MainCamera.transform.DORotate(new Vector3(3.0f, 0.0f, 0.0f), 0.5f);
        BackYajirishi.gameObject.SetActive(false);

    }

    /// <summary>
    /// Sends "stageclear" to the camera only after clearfluger has set the flag. Otherwise it does
    /// nothing.
    /// </summary>
    private void cleargra()
    {
        if (clearflug)
        {
            MainCamera.SendMessage("stageclear");
        }
    }

    private void clearfluger()
    {
        clearflug = true;
    }


    /// <summary>
    /// When the item is held (1), any other selection is cleared first, then this item becomes 2
    /// and the frame moves over its slot. When it is already selected (2), it is deselected. Used
    /// (3) or not-yet-obtained (0) items are ignored. For example, with item 2 selected, tapping
    /// slot 1 resets Item02 to 1, sets Item01 to 2 and moves the frame to x -420.
    /// </summary>
    public void ItemSelect01m()
    {

        if (Item01 == 1)
        {
            Sentakukaijyo();
            Item01 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420f, -33f, 0);
        }
        else if (Item01 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Same as ItemSelect01m for slot 2. The slots sit 210 apart at x -420, -210, 0, 210 and 420,
    /// all at y -33.
    /// </summary>
    public void ItemSelect02m()
    {

        if (Item02 == 1)
        {
            Sentakukaijyo();
            Item02 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210f, -33f, 0);
        }
        else if (Item02 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Item03 starts at 0 and is never set to 1 in this class, so this handler has no effect as the
    /// fields stand.
    /// </summary>
    public void ItemSelect03m()
    {

        if (Item03 == 1)
        {
            Sentakukaijyo();
            Item03 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -33f, 0);
        }
        else if (Item03 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Same as ItemSelect01m for slot 4. Item04 must first reach 1 through toub03, or return to 1
    /// after a platform gives the piece back.
    /// </summary>
    public void ItemSelect04m()
    {

        if (Item04 == 1)
        {
            Sentakukaijyo();
            Item04 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210f, -33f, 0);
        }
        else if (Item04 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Same selection logic for slot 5, with the frame at x 420.
    /// </summary>
    public void ItemSelect05m()
    {

        if (Item05 == 1)
        {
            Sentakukaijyo();
            Item05 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420f, -33f, 0);
        }
        else if (Item05 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Parks the frame and returns any selected item (2) to held (1), leaving used and unobtained
    /// items alone. Because every select path calls this first, at most one item is ever at state
    /// 2.
    /// </summary>
    private void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f,-1000f,0);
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
