/*
 * Handles trigger contacts for a shizuku clone spawned by Stage23, choosing what to do by the
 * clone's name. A Player-tagged contact plays SE_023, spawns the matching Ripples prefab below the
 * clone's spawn column and destroys the clone. A Fire-tagged contact sends the matching shi01 to
 * shi04 to the object named MainCamera and destroys the clone.
 */
using UnityEngine;

public class Stage23Triger1 : MonoBehaviour
{
    GameObject SoundManegers;
    GameObject MainCamera;

    // Start is called before the first frame update
    void Start()
    {
        SoundManegers = GameObject.Find("SoundManegers");
        MainCamera = GameObject.Find("MainCamera");
    }

    private void OnTriggerEnter(Collider collision)
    {
        //Playerと当たったら
        if (collision.gameObject.tag == "Player")
        {
            // Plays before the name check, so it sounds even for an object matching none of the
            // four names.
            SoundManegers.SendMessage("SE_023");

            //自身のオブジェクト名を取得して、判定
            string myname = gameObject.name;
            // Instantiate appends (Clone), so only spawned copies match. Each ripple appears at
            // its clone's spawn x from Stage23 with y 0.11.
            if (myname == "shizuku01(Clone)")
            {
                GameObject Rip01 = (GameObject)Resources.Load("Ripples01");
                Instantiate(Rip01, new Vector3(-1.26f, 0.11f, -18f), Quaternion.identity);
                Destroy(this.gameObject, 0);
            }
            else if (myname == "shizuku02(Clone)")
            {
                GameObject Rip02 = (GameObject)Resources.Load("Ripples02");
                Instantiate(Rip02, new Vector3(-0.42f, 0.11f, -18f), Quaternion.identity);
                Destroy(this.gameObject, 0);
            }
            else if (myname == "shizuku03(Clone)")
            {
                GameObject Rip03 = (GameObject)Resources.Load("Ripples03");
                Instantiate(Rip03, new Vector3(0.42f, 0.11f, -18f), Quaternion.identity);
                Destroy(this.gameObject, 0);
            }
            else if (myname == "shizuku04(Clone)")
            {
                GameObject Rip04 = (GameObject)Resources.Load("Ripples04");
                Instantiate(Rip04, new Vector3(1.26f, 0.11f, -18f), Quaternion.identity);
                Destroy(this.gameObject, 0);
            }
        }
        else if (collision.gameObject.tag == "Fire")
        {
            //自身のオブジェクト名を取得して、判定
            string myname = gameObject.name;
            // The clone is destroyed once it has reported, so it can't advance counter again on a
            // later frame.
            if (myname == "shizuku01(Clone)")
            {
                MainCamera.SendMessage("shi01");
                Destroy(this.gameObject, 0);
            }
            else if (myname == "shizuku02(Clone)")
            {
                MainCamera.SendMessage("shi02");
                Destroy(this.gameObject, 0);
            }
            else if (myname == "shizuku03(Clone)")
            {
                MainCamera.SendMessage("shi03");
                Destroy(this.gameObject, 0);
            }
            else if (myname == "shizuku04(Clone)")
            {
                MainCamera.SendMessage("shi04");
                Destroy(this.gameObject, 0);
            }
        }
    }
}
