/*
 * Forwards collisions with the objects named Triger001 and Triger002 to the main camera as
 * Hitkabe01 and Hitkabe02. Any other collision is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Stage3Triger : MonoBehaviour
{


    GameObject MainCamera;

    void Start()
    {
        MainCamera = GameObject.Find("MainCamera");
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "Triger001")
        {
            MainCamera.SendMessage("Hitkabe01");
        }
        else if (other.gameObject.name == "Triger002")
        {
            MainCamera.SendMessage("Hitkabe02");
        }
    }




}
