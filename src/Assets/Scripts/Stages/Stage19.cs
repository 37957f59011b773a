/*
 * Runs a puzzle stage with two stones and a door handle. While the first inventory item is
 * selected, each press on a stone sinks it one step and lowers its counter. Pulling the handle
 * opens the door only when the two counters hold one exact pair. Short Invoke chains play each
 * animation and then clear a busy flag, so presses on a stone or on the handle cannot overlap. The
 * five item slots share one selection frame, which is moved to the chosen slot or hidden.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class Stage19 : MonoBehaviour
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

    /// <summary>
    /// Item states: 0 means the item is not held and its ItemSelect method ignores taps, 1 means
    /// held, 2 means held and selected. Here items 1, 2, 3 and 5 start out held.
    /// </summary>
    int Item01 = 1;
    int Item02 = 1;
    int Item03 = 1;
    int Item04 = 0;
    int Item05 = 1;

    /// <summary>
    /// Presses left on each stone, counting down from 6. A press only lowers it while Item01 is
    /// selected.
    /// </summary>
    int ishi01hen = 6;
    int ishi02hen = 6;

    bool clearflug = false;
    bool doorslideflug = false;

    /// <summary>
    /// Busy flag shared by both stones. A new press is only accepted after Ishikaijyo, or
    /// Ishikaijyo3 after a reset, clears it.
    /// </summary>
    bool ishiactive = false;
    GameObject Ishi01;
    GameObject Ishi02;

    // Start is called before the first frame update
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
        Ishi01 = GameObject.Find("seicyu01");
        Ishi02 = GameObject.Find("seicyu02");

        Totte01 = GameObject.Find("totte01");
    }

    // Update is called once per frame
    void Update()
    {

    }

    bool totte_active = false;
    GameObject Totte01;
    void totte01()
    {
        if (!totte_active)
        {
            totte_active = true;
            SoundManegers.SendMessage("SE_004");
            // Pulls the handle down to local y 3. TotteChi1 raises it back to 3.8 after 0.5 s, and
            // TotteChi2 takes the busy flag off 0.2 s later.
            Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3f, Totte01.transform.localPosition.z), 0.15f);
            Invoke("TotteChi1", 0.5f);
        }

    }

    void TotteChi1()
    {
        Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z), 0.15f);
        // The door needs exactly 3 presses on the first stone (6→3) and 5 on the second (6→1),
        // made before the pull. It slides once, because doorslideflug stays set.
        if (doorslideflug == false && ishi01hen == 3 && ishi02hen == 1)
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



    void seicyu01()
    {
        // Stones stop taking presses once the door has opened. A counter at 0 also blocks presses
        // until the reset in Ishikaijyo2.
        if (ishiactive == false && ishi01hen != 0 && doorslideflug == false)
        {
            ishiactive = true;

            if (Item01 == 2)
            {
                ishi01hen--;

                SoundManegers.SendMessage("SE_014");
                // The sink target is taken from the current localPosition. The busy flag keeps a
                // second press from starting mid-tween, so each press sinks the stone exactly
                // 0.261.
                Ishi01.transform.DOLocalMove(new Vector3(Ishi01.transform.localPosition.x, Ishi01.transform.localPosition.y -0.261f, -17.5f), 0.1f);
            }
            else
            {
                SoundManegers.SendMessage("SE_004");
                // Without the selected item, the stone only makes a small jump and returns. The
                // counter is left as it is.
                Ishi01.transform.DOLocalJump(new Vector3(Ishi01.transform.localPosition.x, Ishi01.transform.localPosition.y,  -17.5f), -0.05f, 1, 0.1f);
            }

            // 0.11 s is just past the 0.1 s tween, so the stone has settled before the next press.
            Invoke("Ishikaijyo", 0.11f);
        }

    }

    void seicyu02()
    {
        if (ishiactive == false && ishi02hen != 0 && doorslideflug == false)
        {
            ishiactive = true;

            if (Item01 == 2)
            {
                ishi02hen--;

                SoundManegers.SendMessage("SE_014");
                Ishi02.transform.DOLocalMove(new Vector3(Ishi02.transform.localPosition.x, Ishi02.transform.localPosition.y - 0.261f, -17.5f), 0.1f);
            }
            else
            {
                SoundManegers.SendMessage("SE_004");
                Ishi02.transform.DOLocalJump(new Vector3(Ishi02.transform.localPosition.x, Ishi02.transform.localPosition.y, -17.5f), -0.05f, 1, 0.1f);
            }
            Invoke("Ishikaijyo", 0.11f);
        }

    }


    void Ishikaijyo()
    {
        // Only when both counters reach 0 do the stones reset. In that case ishiactive stays true
        // through the reset animation.
        if (ishi01hen == 0 && ishi02hen == 0)
        {

            Invoke("Ishikaijyo2", 0.15f);
        }
        else
        {
            ishiactive = false;
        }

    }

    void Ishikaijyo2()
    {
        SoundManegers.SendMessage("SE_005");
        // Both stones go back to the fixed height -2.84 and both counters go back to 6. The player
        // has to start the count over.
        Ishi01.transform.DOLocalMove(new Vector3(Ishi01.transform.localPosition.x, -2.84f,-17.5f), 0.2f);
        Ishi02.transform.DOLocalMove(new Vector3(Ishi02.transform.localPosition.x, -2.84f, -17.5f), 0.2f);
        ishi01hen = 6;
        ishi02hen = 6;
        Invoke("Ishikaijyo3", 0.21f);
    }

    void Ishikaijyo3()
    {
        ishiactive = false;
    }







    void cleargra()
    {
        // Sends stageclear only if clearfluger has already run. Calls made before it do nothing.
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
        // A held item becomes selected: Sentakukaijyo first clears any other selection, then the
        // frame moves to this slot. The slots sit at x −420, −210, 0, 210 and 420.
        if (Item01 == 1)
        {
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

    /// <summary>
    /// Plays the click sound, hides the frame by moving it to y −1000, and turns every selected
    /// item (2) back to held (1). Items at 0 stay at 0.
    /// </summary>
    void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");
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
