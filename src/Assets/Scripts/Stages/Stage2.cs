/*
 * Runs a stage where the player picks up a hammer, selects it to break a glass case, and takes the
 * gem inside. Taking the gem raises a platform, turns three signals green, and lets the door
 * handle open the door. The item slots use the states 0 (not held), 1 (held) and 2 (selected);
 * Sentakukaijyo keeps at most one item selected and places a shared frame over it. A help image
 * fades in when the hammer is picked up and fades out the first time the hammer is selected. A
 * separate close-up view moves the camera and shows a back arrow, and CameraBackes restores the
 * camera.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class Stage2 : MonoBehaviour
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

    /// <summary>
    /// Every item starts at 0, not held, so each ItemSelect method ignores taps until a pickup sets
    /// its item to 1.
    /// </summary>
    int Item01 = 0;
    int Item02 = 0;
    int Item03 = 0;
    int Item04 = 0;
    int Item05 = 0;

    bool clearflug = false;
    bool doorslideflug = false;

    /// <summary>
    /// Set when the help image is first faded out, so the fade-out runs only once.
    /// </summary>
    bool setumei = false;


    // Start is called before the first frame update
    void Start()
    {
        BackYajirishi = GameObject.Find("BackYajirishi");
        // GameObject.Find only returns active objects, so the arrow is found and cached before it
        // is hidden. YajiActive and CameraBackes rely on this cached reference.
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

        Totte01 = GameObject.Find("totte01");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void hanma()
    {
        SoundManegers.SendMessage("SE_007");
        Item01 = 1;
        itemwaku01.SendMessage("ChangeSp01");
        Destroy(GameObject.Find("hanma"));

        Image img = GameObject.Find("setsumei").GetComponent<Image>();
        // Fades the help image's alpha to 1 over one second.
        DOTween.ToAlpha(() => img.color, color => img.color = color, 1f, 1f);
    }

    void gallss()
    {
        // The glass breaks only while the hammer is selected. Holding it without selecting plays
        // only the failure sound.
        if (Item01 == 2)
        {
            SoundManegers.SendMessage("SE_022");
            Destroy(GameObject.Find("gallss"));
            GameObject effe = (GameObject)Resources.Load("ExplosionMobilegalss");
            // Spawns the explosion prefab loaded from Resources at a fixed world position.
            Instantiate(effe, new Vector3(2.4f, 2.1f, -11f), Quaternion.identity);
            // The gem's collider is enabled only now, so the gem cannot be taken before the glass
            // is broken.
            GameObject.Find("houseki01").GetComponent<SphereCollider>().enabled = true;
        }
        else
        {
            SoundManegers.SendMessage("SE_021");
        }
    }

    void houseki01()
    {
        SoundManegers.SendMessage("SE_007");
        Item02 = 1;
        itemwaku02.SendMessage("ChangeSp01");
        Destroy(GameObject.Find("houseki01"));

        // The platform and signal changes begin 0.1 s after the pickup sound.
        Invoke("Chi2", 0.1f);
    }

    void Chi2()
    {
        SoundManegers.SendMessage("SE_011");

        GameObject dainose = GameObject.Find("dainose02");
        // Raises dainose02 by 0.1 from where it is now, over 0.4 s.
        dainose.transform.DOLocalMove(new Vector3(dainose.transform.localPosition.x, dainose.transform.localPosition.y + 0.1f, dainose.transform.localPosition.z), 0.4f);

        GameObject signal01 = GameObject.Find("signal01");
        // All three signals are set to the same green, with RGB 0.1, 0.9, 0.
        signal01.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);

        GameObject signal02 = GameObject.Find("signal02");
        GameObject signal03 = GameObject.Find("signal03");
        signal02.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);
        signal03.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);
    }



    bool totte_active = false;
    GameObject Totte01;
    void totte01()
    {
        if (!totte_active)
        {
            totte_active = true;
            SoundManegers.SendMessage("SE_004");
            // Moves the handle down 0.9 from its current spot. TotteChi1 moves it back up 0.9
            // after 0.5 s, and the 0.15 s tween has ended by then, so the handle comes back to
            // where it started.
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y - 0.9f, Totte01.transform.localPosition.z), 0.15f);
            Invoke("TotteChi1", 0.5f);
        }

    }

    void TotteChi1()
    {
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, Totte01.transform.localPosition.y + 0.9f, Totte01.transform.localPosition.z), 0.15f);
        // The door opens once the gem has been taken, whether the gem is held (1) or selected (2).
        // It opens only once.
        if (doorslideflug == false && Item02 != 0)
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




    void toub01()
    {
        SoundManegers.SendMessage("SE_001");
        // Zooms the camera to a fixed close-up pose. The back arrow appears 0.3 s later, while the
        // 0.5 s move is still running.
        MainCamera.transform.DOLocalMove(new Vector3(0.72f, 4.3f, -15.6f), 0.50f);
        MainCamera.transform.DORotate(new Vector3(32, 20, 0), 0.5f);

        Invoke("YajiActive",0.3f);
    }

    void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }

    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        // Returns the camera to the stage's main pose at (0, 2, −27) with rotation (3, 0, 0).
        MainCamera.transform.DOLocalMove(new Vector3(0f, 2f, -27f), 0.50f);
        MainCamera.transform.DORotate(new Vector3(3, 0, 0), 0.5f);
        BackYajirishi.gameObject.SetActive(false);
    }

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


    public void ItemSelect01m()
    {
        if (Item01 == 1)
        {
            // The first selection of the hammer fades out the help image shown at pickup.
            if (setumei== false)
            {
                setumei = true;
                Image img = GameObject.Find("setsumei").GetComponent<Image>();
                DOTween.ToAlpha(() => img.color, color => img.color = color, 0f, 1f);
            }

            Sentakukaijyo();
            Item01 = 2;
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

    void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");
        // Moves the frame to y −1000 to hide it, then turns any selected item back to held.
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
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
