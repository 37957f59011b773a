/*
 * Runs a stage with a five-handle pull puzzle and an item bar where one held item at a time can be
 * selected. Each handle press dips the handle, plays a sound and moves a shared step counter,
 * tottehen, forward only when handles are pulled in the order 2, 5, 4, 1, 3. Completing that order
 * starts a timed chain: the water sinks, a stone is freed to fall, and a lever and the door become
 * clickable. Turning the lever asks the camera to slide the door. All timing runs through Invoke
 * with method names and DOTween tweens, so renaming any invoked method stops that step from
 * running.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Stage5 : MonoBehaviour
{
    private GameObject SoundManegers;
    private GameObject MainCamera;
    private GameObject dooors;
    /// <summary>
    /// Item state for each slot: 0 means the slot is empty and its select button does nothing, 1
    /// means held but not selected, and 2 means selected. Slots 1 and 2 start held, and slots 3 to
    /// 5 start at 0.
    /// </summary>
    private int Item01 = 1;

    private int Item02 = 1;

    private GameObject Canvas;

    private GameObject itemwaku01;
    private GameObject itemwaku02;
    private GameObject itemwaku03;
    private GameObject itemwaku04;
    private GameObject itemwaku05;

    private GameObject itemwakuChoice;
    private int Item03;
    private int Item04;
    private int Item05;
    private bool clearflug;
    private bool doorslideflug;

    private bool totte_active1;
    private bool totte_active2;
    private bool totte_active3;
    private bool totte_active4;
    private bool totte_active5;


    private GameObject Totte01;
    private GameObject Totte02;
    private GameObject Totte03;
    private GameObject Totte04;
    private GameObject Totte05;

    /// <summary>
    /// Tracks progress through the handle order 2, 5, 4, 1, 3. A correct press moves it up one
    /// step, a wrong press drops it to 0, and reaching 5 fires the mechanism.
    /// </summary>
    private int tottehen;
    /// <summary>
    /// Set when the sequence completes. After that every handle ignores presses, so the puzzle
    /// cannot be replayed.
    /// </summary>
    private bool tottehenAc;

    /// <summary>
    /// One-shot guard for handlec1. It is never cleared.
    /// </summary>
    private bool bar1;


    // Start is called before the first frame update
    void Start()
    {
        // References are cached by name once. GameObject.Find returns null for a missing or
        // inactive object, and the later calls on that reference would then fail.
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
        Totte02 = GameObject.Find("totte02");
        Totte03 = GameObject.Find("totte03");
        Totte04 = GameObject.Find("totte04");
        Totte05 = GameObject.Find("totte05");
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Every handle works the same way. Its active flag blocks repeat presses until TotteChiN and
    /// then TotteChiNac clear it about 1.1 s later (0.9 + 0.2). The handle dips to local y 2.6 and
    /// SE_004 plays. Handle 1 is the fourth step and only moves the counter from 3 to 4.
    /// </summary>
    void totte01()
    {
        if (totte_active1 == false && tottehenAc == false)
        {
            totte_active1 = true;
            SoundManegers.SendMessage("SE_004");
            Totte01.transform.DOLocalMove(
                new Vector3(Totte01.transform.localPosition.x, 2.6f, Totte01.transform.localPosition.z),
                0.15f
            );

            if (tottehen == 3)
            {
                tottehen += 1;
            }
            else
            {
                tottehen = 0;
            }

            // Invoke finds the method by its name. If TotteChi1 were renamed, the handle would
            // stay down and stay blocked.
            Invoke("TotteChi1", 0.9f);
        }
    }

    void totte02()
    {
        if (totte_active2 == false && tottehenAc == false)
        {
            totte_active2 = true;
            SoundManegers.SendMessage("SE_004");
            Totte02.transform.DOLocalMove(
                new Vector3(Totte02.transform.localPosition.x, 2.6f, Totte02.transform.localPosition.z),
                0.15f
            );
            // Handle 2 starts the sequence. From 0 or 1 it sets the counter to 1, so pressing it
            // again keeps step one. Pressed at any later step it sets 0 instead, and another press
            // is needed to start over.
            if (tottehen == 0 || tottehen == 1)
            {
                tottehen = 1;
            }
            else
            {
                tottehen = 0;
            }

            Invoke("TotteChi2", 0.9f);
        }
    }

    void totte03()
    {
        if (totte_active3 == false && tottehenAc == false)
        {
            totte_active3 = true;
            SoundManegers.SendMessage("SE_004");
            Totte03.transform.DOLocalMove(
                new Vector3(Totte03.transform.localPosition.x, 2.6f, Totte03.transform.localPosition.z),
                0.15f
            );
            // This is the final step. From 4 the counter becomes 5, and tottehenAc locks all
            // handles before Sadou01 runs 0.2 s later. Example: the presses 2, 5, 4, 1, 3 take the
            // counter through 1, 2, 3, 4, 5.
            if (tottehen == 4)
            {
                tottehen += 1;
                tottehenAc = true;
                Invoke("Sadou01", 0.2f);
            }
            else
            {
                tottehen = 0;
            }

            Invoke("TotteChi3", 0.9f);
        }
    }

    void totte04()
    {
        if (totte_active4 == false && tottehenAc == false)
        {
            totte_active4 = true;
            SoundManegers.SendMessage("SE_004");
            Totte04.transform.DOLocalMove(
                new Vector3(Totte04.transform.localPosition.x, 2.6f, Totte04.transform.localPosition.z),
                0.15f
            );
            // Handle 4 is the third step and moves the counter from 2 to 3.
            if (tottehen == 2)
            {
                tottehen += 1;
            }
            else
            {
                tottehen = 0;
            }

            Invoke("TotteChi4", 0.9f);
        }
    }

    void totte05()
    {
        if (totte_active5 == false && tottehenAc == false)
        {
            totte_active5 = true;
            SoundManegers.SendMessage("SE_004");
            Totte05.transform.DOLocalMove(
                new Vector3(Totte05.transform.localPosition.x, 2.6f, Totte05.transform.localPosition.z),
                0.15f
            );
            // Handle 5 is the second step and moves the counter from 1 to 2.
            if (tottehen == 1)
            {
                tottehen += 1;
            }
            else
            {
                tottehen = 0;
            }

            Invoke("TotteChi5", 0.9f);
        }
    }

    /// <summary>
    /// Puts the handle back at its rest height of 3.8. It becomes pressable again 0.2 s later, just
    /// after the 0.15 s tween ends.
    /// </summary>
    private void TotteChi1()
    {
        Totte01.transform.DOLocalMove(
            new Vector3(Totte01.transform.localPosition.x, 3.8f, Totte01.transform.localPosition.z),
            0.15f
        );
        Invoke("TotteChi1ac", 0.2f);
    }

    private void TotteChi2()
    {
        Totte02.transform.DOLocalMove(
            new Vector3(Totte02.transform.localPosition.x, 3.8f, Totte02.transform.localPosition.z),
            0.15f
        );
        Invoke("TotteChi2ac", 0.2f);
    }

    private void TotteChi3()
    {
        Totte03.transform.DOLocalMove(
            new Vector3(Totte03.transform.localPosition.x, 3.8f, Totte03.transform.localPosition.z),
            0.15f
        );
        Invoke("TotteChi3ac", 0.2f);
    }

    private void TotteChi4()
    {
        Totte04.transform.DOLocalMove(
            new Vector3(Totte04.transform.localPosition.x, 3.8f, Totte04.transform.localPosition.z),
            0.15f
        );
        Invoke("TotteChi4ac", 0.2f);
    }

    private void TotteChi5()
    {
        Totte05.transform.DOLocalMove(
            new Vector3(Totte05.transform.localPosition.x, 3.8f, Totte05.transform.localPosition.z),
            0.15f
        );
        Invoke("TotteChi5ac", 0.2f);
    }

    private void TotteChi1ac()
    {
        totte_active1 = false;
    }

    private void TotteChi2ac()
    {
        totte_active2 = false;
    }

    private void TotteChi3ac()
    {
        totte_active3 = false;
    }

    private void TotteChi4ac()
    {
        totte_active4 = false;
    }

    private void TotteChi5ac()
    {
        totte_active5 = false;
    }

    /// <summary>
    /// Reward chain: SE_011 plays and the water object sinks 3 units over 8 s. SE_015 plays at 0.2
    /// s, and the scene unlocks at 2.2 s while the water is still moving.
    /// </summary>
    void Sadou01()
    {
        SoundManegers.SendMessage("SE_011");
        GameObject watersu = GameObject.Find("WaterProDaytime");
        watersu.transform.DOLocalMove(
            new Vector3(watersu.transform.localPosition.x, watersu.transform.localPosition.y - 3, watersu.transform.localPosition.z),
            8
        );
        Invoke("Sadou01Chi1", 0.2f);
        Invoke("Sadou01Chi2", 2.2f);
    }

    private void Sadou01Chi1()
    {
        SoundManegers.SendMessage("SE_015");
    }
    void Sadou01Chi2()
    {
        // The stone has all Rigidbody constraints released and its mesh collider enabled, so
        // physics takes over and it falls.
        GameObject iwajama = GameObject.Find("jyamastone");
        iwajama.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        iwajama.GetComponent<MeshCollider>().enabled = true;

        // The lever's sphere collider and the door's ClickHandler are enabled here, so both become
        // clickable only after the puzzle is solved.
        GameObject bar = GameObject.Find("handlec1");
        bar.GetComponent<SphereCollider>().enabled = true;
        GameObject door = GameObject.Find("door");
        door.GetComponent<ClickHandler>().enabled = true;


    }
    /// <summary>
    /// The lever turns to -35 degrees on z over 0.4 s, and only once, because bar1 stays set. The
    /// door slide is requested 0.5 s later, after the turn has finished.
    /// </summary>
    void handlec1()
    {
        if (bar1 == false)
        {
            bar1 = true;
            GameObject bar = GameObject.Find("handlec1");
            bar.transform.DOLocalRotate(
                new Vector3(0, 0, -35),
                0.4f
            );
            SoundManegers.SendMessage("SE_011");
            Invoke("handlec1chi", 0.5f);
        }
    }

    private void handlec1chi()
    {
        MainCamera.SendMessage("doorslider");
    }


    /// <summary>
    /// Sends stageclear to the camera only if clearfluger has already set the flag. Called before
    /// that, it does nothing.
    /// </summary>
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

    /// <summary>
    /// Toggles the selection of slot 1. If the slot is held (1), it clears any other selection,
    /// marks this slot 2 and moves the frame to x -420. If the slot is selected (2), it just
    /// deselects. If the slot is 0, nothing happens. Sentakukaijyo must run before the assignment,
    /// because it turns every 2 back to 1.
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
    /// Slots 3 to 5 follow the same logic at x 0, 210 and 420, with slots 210 apart. Their state
    /// starts at 0, so these buttons do nothing until something sets the state to 1.
    /// </summary>
    public void ItemSelect03m()
    {
        if (Item03 == 1)
        {
            Sentakukaijyo();
            Item03 = 2;
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, -33f, 0);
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210f, -33f, 0);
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
            itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420f, -33f, 0);
        }
        else if (Item05 == 2)
        {
            Sentakukaijyo();
        }
    }

    /// <summary>
    /// Clears the selection. It plays SE_001, parks the frame off-screen at y -1000, and turns
    /// every selected slot (2) back to held (1). Empty slots (0) stay as they are.
    /// </summary>
    private void Sentakukaijyo()
    {
        SoundManegers.SendMessage("SE_001");
        itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000f, 0);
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
