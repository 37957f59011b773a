/*
 * Routes UI buttons: BtnClick takes a name and either loads the scene of that name after a fade,
 * opens an external page, or does nothing. Scene loads go through DelayMethod, a coroutine that
 * waits so the CanvasFade animation can play before SceneManager.LoadScene replaces the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIEvent : MonoBehaviour {
  GameObject SoundManegers;

  // Use this for initialization
  void Start ()
  {
    SoundManegers    = GameObject.Find("SoundManegers");
  }

	private IEnumerator DelayMethod(float delay, string scene)//ロード確認用
	{
		yield return new WaitForSeconds(delay);
		SceneManager.LoadScene(scene);
	}

    public void BtnClick(string name)
    {
        switch (name) { 
            // Menu button names double as scene names: each plays the click sound, starts the
            // Commonloading fade and loads the scene 0.7 s later.
            case "TitleScene":
            SoundManegers.SendMessage("SE_001");
            GameObject.Find("CanvasFade").SendMessage("Commonloading"); 
            StartCoroutine(DelayMethod(0.7f, name));//名前
                break;
            case "Information":
            SoundManegers.SendMessage("SE_001");
            GameObject.Find("CanvasFade").SendMessage("Commonloading");       
            StartCoroutine(DelayMethod(0.7f, name));//名前
                break;
            case "StageSelect":
            SoundManegers.SendMessage("SE_001");
            GameObject.Find("CanvasFade").SendMessage("Commonloading");       
            StartCoroutine(DelayMethod(0.7f, name));//名前
                break;
            case "Twitter":
             // Link buttons only play the click sound and open a page in the external browser; the
             // scene does not change.
             SoundManegers.SendMessage("SE_001");
             Application.OpenURL("https://twitter.com/vallavik");
              break;
            case "Privacylink":
             SoundManegers.SendMessage("SE_001");
             Application.OpenURL("https://evvilia.jp/privacy.html");
              break;

                case "Review":
             SoundManegers.SendMessage("SE_001");
             Application.OpenURL("https://play.google.com/store/apps/details?id=com.nvallavik.lostdooors");
              break;

            // Stage names load without the click sound, using the Commonloading2 fade and a 1.7 s
            // delay. Names outside these cases, such as Stage50, fall through to default and do
            // nothing.
            case "Stage1":
            case "Stage2":
            case "Stage3":
            case "Stage4":
            case "Stage5":
            case "Stage6":
            case "Stage7":
            case "Stage8":
            case "Stage9":
            case "Stage10":
            case "Stage12":
            case "Stage13":
            case "Stage14":
            case "Stage15":
            case "Stage16":
            case "Stage17":
            case "Stage18":
            case "Stage19":
            case "Stage20":
            case "Stage22":
            case "Stage23":
            case "Stage24":
            case "Stage25":
            case "Stage26":
            case "Stage27":
            case "Stage28":
            case "Stage29":
            case "Stage30":
            case "Stage32":
            case "Stage33":
            case "Stage34":
            case "Stage35":
            case "Stage36":
            case "Stage37":
            case "Stage38":
            case "Stage39":
            case "Stage40":
            case "Stage42":
            case "Stage43":
            case "Stage44":
            case "Stage45":
            case "Stage46":
            case "Stage47":
            case "Stage48":
            case "Stage49": 
            GameObject.Find("CanvasFade").SendMessage("Commonloading2"); 
            StartCoroutine(DelayMethod(1.7f, name));//名前
            break;
                    // Stages 11, 21, 31 and 41 also ask the Commons object, at 1.2 s, to show an
                    // interstitial ad, before the scene loads at 1.7 s.
                    case "Stage11":
            case "Stage21":
            case "Stage31":
            case "Stage41":
            GameObject.Find("CanvasFade").SendMessage("Commonloading2"); 
                   Invoke("intloadchi" , 1.2f);
            StartCoroutine(DelayMethod(1.7f, name));//名前
                break;




            default:
                break;
        }
    }

     void  intloadchi()
    {
     // IntShow on commons decides whether the ad is actually shown.
     GameObject.Find("Commons").SendMessage("IntShow");   
    }





}
