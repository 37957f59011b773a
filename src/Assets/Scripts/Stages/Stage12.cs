/*
 * Drives one stage's puzzle: five inventory slots can be selected, toub02 places or takes back a
 * houseki on dai, handlec1 and toub03 are one-time actions and totte01 is repeatable. DOTween
 * animates the objects, and SoundManegers receives sound names through SendMessage. Slot state
 * lives in the Item0N integers, which the select methods, toub02 and cleargra all read. Bool flags
 * block repeat presses while Invoke-delayed follow-ups finish. The houseki on dai sets the sig2
 * and sig3 colors and the sakusaku height, and the Item03 one with bar1 set also rotates Redright2
 * and enables the toub01 and toub03 colliders.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class Stage12 : MonoBehaviour
{
    /// <summary>
    /// Scene objects looked up by name in Start, so Start must run before any other method here; a
    /// name with no active match leaves the field null and later calls on it throw.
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
    private GameObject itemwakuChoice;
    private GameObject BackYajirishi;

    /// <summary>
    /// houseki1, houseki2 and houseki3 belong to Item02, Item03 and Item04; toub02 shows one at
    /// local y 1.715 and hides it at y -10.
    /// </summary>
    private GameObject houseki1;
    private GameObject houseki2;
    private GameObject houseki3;
    /// <summary>
    /// Redright2 sits at local y 0.83 when the Item03 path runs and at y 0 otherwise; it is rotated
    /// to (68.1, 0, -10.6) when lit and back to (180, 0, 0).
    /// </summary>
    private GameObject Redright2;
    private GameObject sakusaku;
    private GameObject sig2;
    private GameObject sig3;

    private GameObject dai;
    /// <summary>
    /// Set only by clearfluger; cleargra also needs no houseki placed.
    /// </summary>
    private bool clearflug = false; //ステージクリア

    /// <summary>
    /// Latched the first time TotteChi1 runs after oshikabeflug, so doorslider is sent once; from
    /// then on sakuage and sakusage also play SE_005.
    /// </summary>
    private bool doorslideflug = false; //扉自動開閉
    /// <summary>
    /// Busy flag for dai: set at the start of toub02 and cleared by daichi2 after the tween, so
    /// presses in between are ignored.
    /// </summary>
    private bool housekisetter = false;
    /// <summary>
    /// Set once by toub03 and never cleared; it unlocks the doorslider message and makes toub02
    /// move sakusaku.
    /// </summary>
    private bool oshikabeflug = false;

    /// <summary>
    /// Latched by handlec1 and never reset.
    /// </summary>
    private bool bar1 = false;
    private bool totte_active = false;

    private GameObject Totte01;

    /// <summary>
    /// Slot states: 1 idle, 2 selected with itemwakuChoice on it, 3 placed on dai with the icon at
    /// alpha 0.2. Only Item02 to Item04 reach 3, through toub02; Item01 and Item05 only toggle
    /// between 1 and 2.
    /// </summary>
    private int Item01 = 1;
    private int Item02 = 1;
    private int Item03 = 1;
    private int Item04 = 1;
    private int Item05 = 1;

    // Start is called before the first frame update
    void Start()
    {
        // Found while still active, because GameObject.Find skips inactive objects; the kept
        // reference lets YajiActive show it again.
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

        dai = GameObject.Find("dainose02");
        houseki1 = GameObject.Find("houseki01");
        houseki2 = GameObject.Find("houseki02");
        houseki3 = GameObject.Find("houseki03");

        Redright2 = GameObject.Find("hansya");

        Totte01 = GameObject.Find("totte01");

        sakusaku = GameObject.Find("saku022");
        sig2 = GameObject.Find("signal02");
        sig3 = GameObject.Find("signal03");
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void handlec1()  //スイッチ固定
    {
        // One-shot, since bar1 stays true. The follow-up runs at 0.2s, halfway through the 0.4s
        // rotation.
        if (bar1 == false)
        {
            bar1 = true;
            GameObject handlec1 = GameObject.Find("handlec1");
            handlec1.transform.DOLocalRotate(new Vector3(0, 0, -35), 0.4f);
            SoundManegers.SendMessage("SE_011");
            Invoke("handlec1chi", 0.2f);
        }
    }

    private void handlec1chi()
    {
        GameObject right = GameObject.Find("redright");
        right.transform.localPosition = new Vector3(0.02f, 0.73f, -18.5f);

        // Only with houseki2 already placed does this aim Redright2 and enable the toub01 and
        // toub03 colliders; if it is placed later, toub02 does the same because bar1 is then true.
        if (Item03 == 3)
        {
            Redright2.transform.localPosition = new Vector3(0, 0.83f, -18.5f);
            Redright2.transform.DORotate(new Vector3(68.1f, 0, -10.6f), 0.3f);
            GameObject toub01 = GameObject.Find("toub01");

            toub01.GetComponent<BoxCollider>().enabled = true;
            GameObject toub03 = GameObject.Find("toub03");

            toub03.GetComponent<BoxCollider>().enabled = true;
        }
    }

    private void totte01()
    {
        // totte_active blocks presses for the whole cycle: 0.5s until TotteChi1 plus 0.2s until
        // TotteChi2, about 0.7s.
        if (totte_active == false)
        {
            totte_active = true;
            SoundManegers.SendMessage("SE_004");
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3f, Totte01.transform.localPosition.z),
                0.15f, false);
            Invoke("TotteChi1", 0.5f);
        }
    }

    private void TotteChi1()
    {
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z),
                0.15f, false);

        // Before toub03 has run, pulls only animate Totte01 down to y 3 and back to 3.8.
        if (doorslideflug == false && oshikabeflug == true)
        {
            doorslideflug = true;
            MainCamera.SendMessage("doorslider");
        }

        Invoke("TotteChi2", 0.2f);
    }

    private void TotteChi2()
    {
        totte_active = false;
    }

    private void toub02()  //スイッチ２
    {
        // Branch order means a press first takes back any placed houseki (state 3), then places a
        // selected one (state 2), else just dips dai. For example, with Item03 at 2 and nothing
        // placed, the Item03 == 2 branch sets it to 3; the next press hits Item03 == 3 and takes
        // it back.
        if (housekisetter == false)
        {
            housekisetter = true;

            // Taking back: the houseki hides at y -10, dai rises to 0.1, the slot returns to 1
            // with a full-alpha icon, and sig2 and sig3 turn dark gray.
            if (Item02 == 3)
            {
                Redright2.transform.localPosition = new Vector3(0, 0, -18.5f);
                SoundManegers.SendMessage("SE_007");
                houseki1.transform.localPosition = new Vector3(0, -10, 0);
                dai.transform.DOLocalMove(new Vector3(dai.transform.localPosition.x,
                    0.1f, dai.transform.localPosition.z), 0.2f, false);

                Item02 = 1;
                itemwaku02.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

                sig2.GetComponent<SpriteRenderer>().color = new Color(0.15f, 0.15f, 0.15f, 1f);
                sig3.GetComponent<SpriteRenderer>().color = new Color(0.15f, 0.15f, 0.15f, 1f);

                // With oshikabeflug set, taking a houseki back raises sakusaku to y 9.8.
                if (oshikabeflug == true)
                {
                    sakuage();
                }

                Invoke("daichi2", 0.22f);
            }
            else if (Item03 == 3)
            {
                Redright2.transform.localPosition = new Vector3(0, 0.83f, -18.5f);
                SoundManegers.SendMessage("SE_007");
                houseki2.transform.localPosition = new Vector3(0, -10, 0);

                dai.transform.DOLocalMove(new Vector3(dai.transform.localPosition.x,
                    0.1f, dai.transform.localPosition.z), 0.2f, false);

                Item03 = 1;
                itemwaku03.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

                sig2.GetComponent<SpriteRenderer>().color = new Color(0.15f, 0.15f, 0.15f, 1f);
                sig3.GetComponent<SpriteRenderer>().color = new Color(0.15f, 0.15f, 0.15f, 1f);

                // Taking houseki2 back while bar1 is set turns Redright2 to (180, 0, 0) and
                // disables the colliders that handlec1chi or placement enabled.
                if (bar1 == true)
                {
                    Redright2.transform.DORotate(new Vector3(180, 0, 0), 0.3f);
                    GameObject toub01 = GameObject.Find("toub01");

                    toub01.GetComponent<BoxCollider>().enabled = false;
                    GameObject toub03 = GameObject.Find("toub03");

                    toub03.GetComponent<BoxCollider>().enabled = false;
                }

                if (oshikabeflug == true)
                {
                    sakuage();
                }

                Invoke("daichi2", 0.22f);
            }
            else if (Item04 == 3)
            {
                Redright2.transform.localPosition = new Vector3(0, 0, -18.5f);
                SoundManegers.SendMessage("SE_007");
                houseki3.transform.localPosition = new Vector3(0, -10, 0);

                dai.transform.DOLocalMove(new Vector3(dai.transform.localPosition.x,
                    0.1f, dai.transform.localPosition.z), 0.2f, false);

                Item04 = 1;
                itemwaku04.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

                sig2.GetComponent<SpriteRenderer>().color = new Color(0.15f, 0.15f, 0.15f, 1f);
                sig3.GetComponent<SpriteRenderer>().color = new Color(0.15f, 0.15f, 0.15f, 1f);

                if (oshikabeflug == true)
                {
                    sakuage();
                }

                Invoke("daichi2", 0.22f);
            }
            else if (Item02 == 2)
            {
                Redright2.transform.localPosition = new Vector3(0, 0, -18.5f);
                SoundManegers.SendMessage("SE_004");
                houseki1.transform.localPosition = new Vector3(0, 1.715f, 0);

                dai.transform.DOLocalMove(new Vector3(dai.transform.localPosition.x,
                    0f, dai.transform.localPosition.z), 0.2f, false);

                Item02 = 3;
                itemwaku02.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.20f);
                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);

                sig2.GetComponent<SpriteRenderer>().color = new Color(0f, 0.35f, 1f, 1f);
                sig3.GetComponent<SpriteRenderer>().color = new Color(0f, 0.35f, 1f, 1f);

                // With oshikabeflug set, placing lowers sakusaku to y 4.95.
                if (oshikabeflug == true)
                {
                    sakusage();
                }

                Invoke("daichi2", 0.22f);
            }
            else if (Item03 == 2)
            {
                Redright2.transform.localPosition = new Vector3(0, 0.83f, -18.5f);
                SoundManegers.SendMessage("SE_004");
                houseki2.transform.localPosition = new Vector3(0, 1.715f, 0);

                dai.transform.DOLocalMove(new Vector3(dai.transform.localPosition.x,
                    0f, dai.transform.localPosition.z), 0.2f, false);

                Item03 = 3;
                itemwaku03.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.20f);
                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);

                sig2.GetComponent<SpriteRenderer>().color = new Color(0.9f, 0f, 0f, 1f);
                sig3.GetComponent<SpriteRenderer>().color = new Color(0.9f, 0f, 0f, 1f);

                if (bar1 == true)
                {
                    Redright2.transform.DORotate(new Vector3(68.1f, 0, -10.6f), 0.3f);
                    GameObject toub01 = GameObject.Find("toub01");
                    toub01.GetComponent<BoxCollider>().enabled = true;
                    GameObject toub03 = GameObject.Find("toub03");
                    toub03.GetComponent<BoxCollider>().enabled = true;
                }

                if (oshikabeflug == true)
                {
                    sakusage();
                }

                Invoke("daichi2", 0.2f);
            }
            else if (Item04 == 2)
            {
                Redright2.transform.localPosition = new Vector3(0, 0, -18.5f);
                SoundManegers.SendMessage("SE_004");
                houseki3.transform.localPosition = new Vector3(0, 1.715f, 0);

                dai.transform.DOLocalMove(new Vector3(dai.transform.localPosition.x,
                    0f, dai.transform.localPosition.z), 0.2f, false);

                Item04 = 3;
                itemwaku04.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.20f);
                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);

                sig2.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);
                sig3.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);

                if (oshikabeflug == true)
                {
                    sakusage();
                }

                Invoke("daichi2", 0.22f);
            }
            else
            {
                // Nothing placed or selected: dai dips to 0 and daichi lifts it back after 0.4s,
                // so housekisetter clears about 0.61s after the press.
                Redright2.transform.localPosition = new Vector3(0, 0, -18.5f);
                SoundManegers.SendMessage("SE_004");
                dai.transform.DOLocalMove(new Vector3(dai.transform.localPosition.x,
                    0f, dai.transform.localPosition.z), 0.2f, false);

                Invoke("daichi", 0.4f);
            }
        }
    }

    private void daichi()
    {
        dai.transform.DOLocalMove(new Vector3(dai.transform.localPosition.x,
                    0.1f, dai.transform.localPosition.z), 0.2f, false);
        Invoke("daichi2", 0.21f);
    }

    private void daichi2()
    {
                // Unlocks toub02; each dai path reaches here with a delay at least as long as its
                // 0.2s tween.
                housekisetter = false;
    }

    private void toub03()
    {
        // One-shot: oshikabe moves to (-10, 0, -1.5) and signal01 turns green only the first time.
        if (oshikabeflug == false)
        {
            oshikabeflug = true;
            SoundManegers.SendMessage("SE_008");
            GameObject oshikabe = GameObject.Find("oshikabe");
            oshikabe.transform.DOLocalMove(new Vector3(-10f, 0f, -1.5f),
                    0.2f, false);
            GameObject signal = GameObject.Find("signal01");
            signal.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.9f, 0f, 1f);
            Invoke("toub03chi", 0.2f);
        }
    }

    private void toub03chi()
    {
        SoundManegers.SendMessage("SE_011");
    }

    private void saku022()
    {
        SoundManegers.SendMessage("SE_013");
    }

    private void sakuage()
    {
        // SE_005 plays only after doorslider was sent; sakusaku moves over 0.6s either way.
        if (doorslideflug == true)
        {
            SoundManegers.SendMessage("SE_005");
        }
        sakusaku.transform.DOLocalMove(new Vector3(sakusaku.transform.localPosition.x,9.8f,sakusaku.transform.localPosition.z), 0.6f, false);
    }

    private void sakusage()
    {
        // Same as sakuage, except sakusaku goes to y 4.95 instead of 9.8.
        if (doorslideflug == true)
        {
            SoundManegers.SendMessage("SE_005");
        }
        sakusaku.transform.DOLocalMove(new Vector3(sakusaku.transform.localPosition.x, 4.95f, sakusaku.transform.localPosition.z), 0.6f, false);
    }

    private void toub01()
    {
        SoundManegers.SendMessage("SE_001");
        // Moves MainCamera to a close view; BackYajirishi appears 0.3s into the 0.5s move, and
        // CameraBackes undoes both.
        MainCamera.transform.DOLocalMove(new Vector3(1.2f, 1.8f, -8f),
            0.5f, false);

        MainCamera.transform.DORotate(new Vector3(-40, 20, 0), 0.5f);
        Invoke("YajiActive", 0.3f);
    }

    private void YajiActive()
    {
        BackYajirishi.gameObject.SetActive(true);
    }

    public void CameraBackes()
    {
        SoundManegers.SendMessage("SE_001");
        // Restores MainCamera to (0, 2, -27) facing (3, 0, 0) and hides BackYajirishi at once
        // rather than after the tween.
        MainCamera.transform.DOLocalMove(new Vector3(0,2f,-27),
            0.5f, false);

        MainCamera.transform.DORotate(new Vector3(3,0,0), 0.5f);
        BackYajirishi.gameObject.SetActive(false);
    }

    private void cleargra()
    {

        // With Item03 at 3, for example, nothing is sent even after clearfluger until toub02 takes
        // houseki2 back.
        if (clearflug == true && Item02 != 3 && Item03 != 3 && Item04 != 3)
        {
            MainCamera.SendMessage("stageclear");
        }
    }

    private void clearfluger()
    {
        clearflug = true;
    }

    public void ItemSelect01m()
    {
        // Clicking an idle slot clears other selections, selects this one and moves itemwakuChoice
        // to its x; clicking it again deselects; a placed slot at 3 ignores clicks. The five
        // methods differ only in slot and x, -420 to 420 in steps of 210.
        if (Item01 == 1)
        {
            Sentakukaijyo();
            Item01 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =
                new Vector3(-420, -33, 0);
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =
                new Vector3(-210, -33, 0);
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =
                new Vector3(0, -33, 0);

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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =
                new Vector3(210, -33, 0);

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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =
                new Vector3(420, -33, 0);

        }
        else if (Item05 == 2)
        {
            Sentakukaijyo();
        }
    }

    private void Sentakukaijyo()
    {
        // Parks itemwakuChoice at y -1000, off screen, and resets every selected slot to 1; slots
        // at 3 are left alone, so a new selection does not undo a placement.
        SoundManegers.SendMessage("SE_001");
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =
                new Vector3(0, -1000, 0);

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
