/*
 * Runs one puzzle stage: a four-digit dial lock, a handle that opens the door once the dials
 * match, camera moves between views, a lid that comes off with the fourth item, five remote
 * buttons that flash, and a five-slot item bar. Each handler sets a busy flag, starts DOTween
 * animations, and uses Invoke to run a follow-up method that clears the flag. Most handlers have
 * no caller in this class, so they are reached by their string names, and renaming one breaks that
 * link without a compile error. The dials feed Checker01, which sets sigglyg; the handle's
 * follow-up reads sigglyg before sending "doorslider".
 */
using UnityEngine;
using DG.Tweening;

public class Stage43 : MonoBehaviour
{
    //オブジェクト
    GameObject SoundManegers;
    //ローカルオブジェクト
    GameObject MainCamera;
    GameObject dooors;
    GameObject Canvas;
    GameObject itemwaku01;
    GameObject itemwaku02;
    GameObject itemwaku03;
    GameObject itemwaku04;
    GameObject itemwaku05;
    /// <summary>
    /// Selection frame in the item bar; it is moved under the chosen slot, or parked at y -1000
    /// when nothing is chosen.
    /// </summary>
    GameObject itemwakuChoice;
    //カウンター
    int Item01 = 1;
    int Item02 = 1;
    int Item03 = 1;
    int Item04 = 1;
    int Item05 = 1;
    /// <summary>
    /// Set only by clearfluger and read only by cleargra.
    /// </summary>
    bool clearflug = false;

    /// <summary>
    /// Becomes true once the door message is sent; after that the dial buttons ignore presses and
    /// the message is not sent again.
    /// </summary>
    bool doorslideflug = false;
    GameObject Rimokon;    GameObject rb1;
    GameObject rb2;
    GameObject rb3;
    GameObject rb4;
    GameObject rb5;
    /// <summary>
    /// Per-button busy flags that keep a remote button from flashing again before its 0.25 s reset.
    /// </summary>
    bool rbfg1 = false;
    bool rbfg2 = false;
    bool rbfg3 = false;
    bool rbfg4 = false;
    bool rbfg5 = false;

    /// <summary>
    /// Dial digits 0–9, one per dial, each starting at 1.
    /// </summary>
    int numb1 = 1;
    int numb2 = 1;
    int numb3 = 1;
    int numb4 = 1;
    /// <summary>
    /// Press-in-progress flags for the dial buttons; btnpushfchi clears all four together.
    /// </summary>
    bool btn01fl = false;
    bool btn02fl = false;
     bool btn03fl = false;
     bool btn04fl = false;
 GameObject btnb01n;
 GameObject btnb02n;
 GameObject btnb03n;
 GameObject btnb04n;
 GameObject numgra01;
 GameObject numgra02;
 GameObject numgra03;
 GameObject numgra04;
 /// <summary>
 /// Scratch reference set to the dial's sprite object just before the digit switch uses it.
 /// </summary>
 GameObject objname;
 GameObject signl;
 /// <summary>
 /// True only while the last Checker01 call saw the matching combination; the handle reads it
 /// before opening the door.
 /// </summary>
 bool sigglyg = false;


 /// <summary>
 /// Blocks a new handle pull until TotteChi2 runs, about 0.7 s after the pull starts.
 /// </summary>
 bool totte_active = false;
    GameObject Totte01;
    GameObject BackYajirishi;

 /// <summary>
 /// Set once the lid is removed; after that the toub04 object is destroyed and its collider is no
 /// longer touched.
 /// </summary>
 bool ftaake = false;
    // Use this for initialization
    void Start () {
   //オブジェクト
        SoundManegers = GameObject.Find("SoundManegers");
        //ローカルオブジェクト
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
                BackYajirishi = GameObject.Find("BackYajirishi");
                // GameObject.Find cannot locate inactive objects, so the arrow is found first and
                // then hidden; later code shows it again through this stored reference.
                BackYajirishi.gameObject.SetActive(false);
                btnb01n = GameObject.Find("btnb01n");
                btnb02n = GameObject.Find("btnb02n");
                btnb03n = GameObject.Find("btnb03n");
                btnb04n = GameObject.Find("btnb04n");
                numgra01 = GameObject.Find("num001");
                numgra02 = GameObject.Find("num002");
                numgra03= GameObject.Find("num003");
                numgra04 = GameObject.Find("num004");
                signl = GameObject.Find("signal01");
                Totte01 = GameObject.Find("totte01");
    }
    // Update is called once per frame
    void Update () {

    }
           /// <summary>
           /// Advances the first dial: pushes the button down in 0.08 s, bumps the digit, shows its
           /// sprite, rechecks the combination, and schedules the release. Ignored while a press is
           /// in progress or after the door has opened.
           /// </summary>
           void btnb01 () {

   if (!btn01fl && !doorslideflug) {
                btn01fl = true;
                btnb01n.transform.DOLocalMove (new Vector3 (0F, -0.28F, 0F), 0.08f);
		numb1++;
                // Wraps 9 to 0, so repeated presses give 1, 2, … 9, 0, 1.
                if (numb1 == 10) { 
                numb1 = 0;
                   }
                    objname = numgra01; //1の位
// Digit 0 maps to "ChangeSp10"; the default branch is never reached because the wrap keeps the
// digit in 0–9.
switch(numb1){
case 1:
objname.SendMessage("ChangeSp01");
break;
case 2:
objname.SendMessage("ChangeSp02");
break;
case 3:
objname.SendMessage("ChangeSp03");
break;
case 4:
objname.SendMessage("ChangeSp04");
break;
case 5:
objname.SendMessage("ChangeSp05");
break;
case 6:
objname.SendMessage("ChangeSp06");
break;
case 7:
objname.SendMessage("ChangeSp07");
break;
case 8:
objname.SendMessage("ChangeSp08");
break;
case 9:
objname.SendMessage("ChangeSp09");
break;
case 0:
objname.SendMessage("ChangeSp10");
break;
default:
break;
        }
        // Runs after every press, so the sound and the signal color update on each press whether
        // or not the code matches.
        Checker01 ();
                // The release starts at 0.12 s, after the 0.08 s press tween has finished.
                Invoke("btnb01chi", 0.12f);
                }
            } 
           /// <summary>
           /// Same steps as btnb01, for numb2 and its sprite.
           /// </summary>
           void btnb02 () {

   if (!btn02fl && !doorslideflug) {
                btn02fl = true;
                btnb02n.transform.DOLocalMove (new Vector3 (0F, -0.28F, 0F), 0.08f);
		        numb2++;
                    if (numb2 == 10) {
                        numb2 = 0; }
                    objname = numgra02; //10の位
switch(numb2){
case 1:
objname.SendMessage("ChangeSp01");
break;
case 2:
objname.SendMessage("ChangeSp02");
break;
case 3:
objname.SendMessage("ChangeSp03");
break;
case 4:
objname.SendMessage("ChangeSp04");
break;
case 5:
objname.SendMessage("ChangeSp05");
break;
case 6:
objname.SendMessage("ChangeSp06");
break;
case 7:
objname.SendMessage("ChangeSp07");
break;
case 8:
objname.SendMessage("ChangeSp08");
break;
case 9:
objname.SendMessage("ChangeSp09");
break;
case 0:
objname.SendMessage("ChangeSp10");
break;
default:
break;
        }
                    Checker01 ();
                    Invoke("btnb02chi", 0.12f);
                }
            }   
           /// <summary>
           /// Same steps as btnb01, for numb3 and its sprite.
           /// </summary>
           void btnb03 () {

   if (!btn03fl && !doorslideflug) {
                btn03fl = true;
                btnb03n.transform.DOLocalMove (new Vector3 (0F, -0.28F, 0F), 0.08f);
		numb3++;
                    if (numb3 == 10) {
                        numb3 = 0; }
                    objname = numgra03; //100の位
switch(numb3){
case 1:
objname.SendMessage("ChangeSp01");
break;
case 2:
objname.SendMessage("ChangeSp02");
break;
case 3:
objname.SendMessage("ChangeSp03");
break;
case 4:
objname.SendMessage("ChangeSp04");
break;
case 5:
objname.SendMessage("ChangeSp05");
break;
case 6:
objname.SendMessage("ChangeSp06");
break;
case 7:
objname.SendMessage("ChangeSp07");
break;
case 8:
objname.SendMessage("ChangeSp08");
break;
case 9:
objname.SendMessage("ChangeSp09");
break;
case 0:
objname.SendMessage("ChangeSp10");
break;
default:
break;
        }
                    Checker01 ();
                    Invoke("btnb03chi", 0.12f);
                }
            }  
           /// <summary>
           /// Same steps as btnb01, for numb4 and its sprite.
           /// </summary>
           void btnb04 () {

   if (!btn04fl && !doorslideflug) {
                btn04fl = true;
                btnb04n.transform.DOLocalMove (new Vector3 (0F, -0.28F, 0F), 0.08f);
		numb4++;
                    if (numb4 == 10) {
                        numb4 = 0; }
                    objname = numgra04; //1000の位
switch(numb4){
case 1:
objname.SendMessage("ChangeSp01");
break;
case 2:
objname.SendMessage("ChangeSp02");
break;
case 3:
objname.SendMessage("ChangeSp03");
break;
case 4:
objname.SendMessage("ChangeSp04");
break;
case 5:
objname.SendMessage("ChangeSp05");
break;
case 6:
objname.SendMessage("ChangeSp06");
break;
case 7:
objname.SendMessage("ChangeSp07");
break;
case 8:
objname.SendMessage("ChangeSp08");
break;
case 9:
objname.SendMessage("ChangeSp09");
break;
case 0:
objname.SendMessage("ChangeSp10");
break;
default:
break;
        }
                    Checker01 ();
                    Invoke("btnb04chi", 0.12f);
	}
   }
              /// <summary>
              /// Moves the button back to its rest position and then clears all four busy flags,
              /// not only this button's.
              /// </summary>
              void btnb01chi () {
                  btnb01n.transform.DOLocalMove(new Vector3(0F, 0F, 0F), 0.08f);
                  btnpushfchi();
              }
              void btnb02chi() {
                  btnb02n.transform.DOLocalMove(new Vector3(0F, 0F, 0F), 0.08f);
                  btnpushfchi();
              }
              void btnb03chi() {
                  btnb03n.transform.DOLocalMove(new Vector3(0F, 0F, 0F), 0.08f);
                  btnpushfchi();
              }
              void btnb04chi() {
                  btnb04n.transform.DOLocalMove(new Vector3(0F, 0F, 0F), 0.08f);
                  btnpushfchi();
              }
               /// <summary>
               /// Clears every dial busy flag at once, so any dial button can be pressed again
               /// after the first release.
               /// </summary>
               void btnpushfchi () {
                            btn01fl = false;
                     btn02fl = false;
                     btn03fl = false;
                     btn04fl = false;
               }
               /// <summary>
               /// The combination matches when numb1=9, numb2=8, numb3=6 and numb4=5. From the
               /// start values of 1, that takes 8, 7, 5 and 4 presses of buttons 1 to 4. On a match
               /// it plays SE_011 and turns the signal green; any other state plays SE_001 and
               /// turns it dark red.
               /// </summary>
               void Checker01 () {
                   if (numb1 == 9 &&
                   numb2 == 8 &&
                   numb3 == 6 &&
                   numb4 == 5) {
                       sigglyg = true;
                       SoundManegers.SendMessage("SE_011");
                       signl.GetComponent<SpriteRenderer>().color =
                           new Color(0.1f, 0.9f, 0f, 1.0f);
                   }
                   else   {
                       sigglyg = false;
                       SoundManegers.SendMessage("SE_001");
                       signl.GetComponent<SpriteRenderer>().color =
                           new Color(0.6235f, 0f, 0f, 1.0f);
                               } 
               }
               /// <summary>
               /// Plays a sound and tweens the handle to local y 3 over 0.15 s, then schedules
               /// TotteChi1 after 0.5 s.
               /// </summary>
               void totte01 () {
                   if (!totte_active)  {
                               totte_active = true;
                        SoundManegers.SendMessage("SE_004");
                           Totte01.transform.DOLocalMove(
                                     new Vector3(Totte01.transform.localPosition.x,
                                                        3f, Totte01.transform.localPosition.z), 0.15f);
                                                    Invoke("TotteChi1",0.5f);
                }
              }
                /// <summary>
                /// Returns the handle to y 3.8. If the signal is on and the door has not moved yet,
                /// it sends "doorslider" once.
                /// </summary>
                void TotteChi1 () {
                    Totte01.transform.DOLocalMove(
                                     new Vector3(Totte01.transform.localPosition.x,
                                                        3.8f, Totte01.transform.localPosition.z), 0.15f);
                   if (!doorslideflug && sigglyg) {
                        doorslideflug = true;
                                         MainCamera.SendMessage("doorslider");
               }
                // The busy flag clears 0.2 s later, so a full pull takes about 0.7 s.
                Invoke("TotteChi2",0.2f);
           }
           void TotteChi2 () {
               totte_active = false;
           }
               /// <summary>
               /// Acts only while the fourth item is selected. It turns Futakaiten to 170° on X
               /// with an InQuart ease over 0.3 s and then releases the lid.
               /// </summary>
               void toub04 () { //音
                   if (Item04 == 2) {
                       SoundManegers.SendMessage("SE_008");
                       GameObject.Find("Futakaiten").transform.DOLocalRotate(new Vector3(170, 0f, 0),
                           0.3f).SetEase(Ease.InQuart);
                       // Once toub04 is destroyed, Find("toub04") returns null, which is why
                       // toub03 and CameraBackes touch its collider only while ftaake is false.
                       Destroy(GameObject.Find("toub04"));
                       ftaake = true;
                                // The 0.3 s delay matches the rotation time, so the lid is
                                // released only after the hinge finishes turning.
                                Invoke("futa03chi", 0.3f);
                }
            }

                   /// <summary>
                   /// Frees all Rigidbody constraints on futa03, so physics can move it, then gives
                   /// it an impulse along +Z and a spin about Z.
                   /// </summary>
                   void futa03chi () {
                       GameObject futa03obj = GameObject.Find("futa03");
                futa03obj.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                       futa03obj.GetComponent<Rigidbody>().AddForce(new Vector3(0f, 0f, 1f),
                       ForceMode.Impulse);
                       futa03obj.GetComponent<Rigidbody>().AddTorque(0f, 0f, 1f,
                       ForceMode.VelocityChange);
               }

///////////////////////////////////////////////Cameramowing
            void toub01 () { //音
                SoundManegers.SendMessage("SE_001");
                               MainCamera.transform.DOLocalMove (new Vector3 (-2.62F,
                               4.2F, -9F), 0.5f);
                               MainCamera.transform.DORotate(new Vector3(0f, -10f, 0f), 0.5f);
                 Invoke("YajiActive", 0.3f);
               }
            void toub02 () { //音
                SoundManegers.SendMessage("SE_001");   
                               MainCamera.transform.DOLocalMove (new Vector3 (2.62F,
                               4.2F, -9F), 0.5f);
                               MainCamera.transform.DORotate(new Vector3(0f, 10f, 0f), 0.5f);
                 Invoke("YajiActive", 0.3f);
               }
           /// <summary>
           /// Tilts the camera down to 70° from z -20.1. toub04's collider is enabled only in this
           /// view and only while the lid is still in place.
           /// </summary>
           void toub03 () { //音
               SoundManegers.SendMessage("SE_001");
                               MainCamera.transform.DOLocalMove (new Vector3 (0F,
                               3.65F, -20.1F), 0.5f);
                               MainCamera.transform.DORotate(new Vector3(70f, 0f, 0f), 0.5f);
                               if (!ftaake) {
                                   GameObject.Find("toub04").GetComponent<BoxCollider>().enabled = true;
                               }
                               Invoke("YajiActive", 0.3f);
               }
               void YajiActive () {
                   BackYajirishi.gameObject.SetActive(true);
               }
               /// <summary>
               /// Returns the camera to the default view (0, 2, -27, tilted 3°), disables toub04's
               /// collider again if it still exists, and hides the back arrow.
               /// </summary>
               public void CameraBackes () { //音
                   SoundManegers.SendMessage("SE_001");
                   MainCamera.transform.DOLocalMove(new Vector3(0f, 2f, -27f), 0.5f);
                   MainCamera.transform.DORotate(new Vector3(3f, 0f, 0f), 0.5f);
                   if (!ftaake) {
                       GameObject.Find("toub04").GetComponent<BoxCollider>().enabled = false;
                   }
                   BackYajirishi.gameObject.SetActive(false);
               }

                /// <summary>
                /// Flashes a remote button orange, plays a sound, and after 0.25 s rimobtnchi1
                /// turns it grey again; rimobtn2 to rimobtn5 do the same for their buttons.
                /// </summary>
                void rimobtn1() {
                               if (!rbfg1) {
                               rbfg1 = true;
                               SoundManegers.SendMessage("SE_001");
                               rb1.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1.0f);
                               Invoke("rimobtnchi1", 0.25f);
                       }
                   }
                   void rimobtn2() {
                               if (!rbfg2) {
                               rbfg2 = true;
                               SoundManegers.SendMessage("SE_001");
                               rb2.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1.0f);
                               Invoke("rimobtnchi2", 0.25f);
                       }
                   }
                   void rimobtn3() {
                               if (!rbfg3) {
                               rbfg3 = true;
                               SoundManegers.SendMessage("SE_001");
                               rb3.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1.0f);
                               Invoke("rimobtnchi3", 0.25f);
                       }
                   }
                   void rimobtn4() {
                               if (!rbfg4) {
                               rbfg4 = true;
                               SoundManegers.SendMessage("SE_001");
                               rb4.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1.0f);
                               Invoke("rimobtnchi4", 0.25f);
                       }
                   }
                   void rimobtn5() {
                               if (!rbfg5) {
                               rbfg5 = true;
                               SoundManegers.SendMessage("SE_001");
                               rb5.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f, 1.0f);
                               Invoke("rimobtnchi5", 0.25f);
                       }
                   }
            
                   /// <summary>
                   /// Sets the button to grey (0.4) and clears its busy flag so it can flash again.
                   /// </summary>
                   void rimobtnchi1() {
                   rb1.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
                   rbfg1 = false;
               }
                   void rimobtnchi2() {
                   rb2.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
                   rbfg2 = false;
               
                   }
                   void rimobtnchi3() {
                   rb3.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
                   rbfg3 = false;
              
                   }
                   void rimobtnchi4() {
                   rb4.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
                   rbfg4 = false;
              
                   }
                   void rimobtnchi5() {
                   rb5.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.4f, 0.4f, 1.0f);
                   rbfg5 = false;
              
                   }
               /// <summary>
               /// Sends "stageclear" only after clearfluger has set the flag; before that the call
               /// does nothing.
               /// </summary>
               void cleargra () {
if (clearflug) {
                MainCamera.SendMessage("stageclear");
                        }
                }
                void clearfluger () {
                    clearflug = true;
                }
  /// <summary>
  /// First tap selects slot 1 and moves the frame to x -420; a second tap only deselects. The slots
  /// sit 210 units apart: -420, -210, 0, 210, 420.
  /// </summary>
  public void ItemSelect01m() { //音
            if (Item01 == 1) {
                Sentakukaijyo();
                // Must follow Sentakukaijyo, because that call resets every slot, including this
                // one, to 1.
                Item01 = 2;
                 itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =new Vector3 (-420, -33, 0);
            }             
            else if (Item01 == 2)
            {
                //確定ボタン
                Sentakukaijyo();
            }
        }
         public void ItemSelect02m()   { //音
            if (Item02 == 1) {
                Sentakukaijyo();
                Item02 = 2;
                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =new Vector3 (-210, -33, 0);
            }           
           else if (Item02 == 2)  {
                //確定ボタン
                Sentakukaijyo();
            }  }
        public void ItemSelect03m()  { //音
            if (Item03 == 1) {
                Sentakukaijyo();
                Item03 = 2;
                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =new Vector3 (0, -33, 0);
                // Selecting item 3 also raises the remote panel to y -0.58; Sentakukaijyo lowers
                // it to -3.0.
                Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -0.58f,
                   Rimokon.transform.localPosition.z), 0.35f);
            }             
            else if (Item03 == 2){
                //確定ボタン
                Sentakukaijyo();
            }  }
        public void ItemSelect04m() {
                               //音
   if (Item04 == 1) {
                Sentakukaijyo();
                // While this is 2, clicking toub04 removes the lid.
                Item04 = 2;
                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =new Vector3 (210, -33, 0);
            }             
            else if (Item04 == 2) {
                //確定ボタン
                Sentakukaijyo();
            } 
        }
         public void ItemSelect05m() {
                               //音
   if (Item05 == 1) {
                Sentakukaijyo();
                Item05 = 2;
                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =new Vector3 (420, -33, 0);
            }             
            else if (Item05 == 2) {
                //確定ボタン
                Sentakukaijyo();
            } 
        }

        /// <summary>
        /// Clears the selection: plays a sound, parks the frame at y -1000, and tweens the remote
        /// down to -3.0 even if it is already there.
        /// </summary>
        void Sentakukaijyo () {
                        //音
           SoundManegers.SendMessage("SE_001");
                itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D =new Vector3 (0, -1000, 0); 
                Rimokon.transform.DOLocalMove(new Vector3(Rimokon.transform.localPosition.x, -3.0f,
                 Rimokon.transform.localPosition.z), 0.35f);
  // Resets any selected slot to 1; slots already at 1 stay at 1.
  if (Item01 == 2)  { Item01 = 1; }
 if (Item02 == 2)  { Item02 = 1; }
if (Item03 == 2)  { Item03 = 1; }
if (Item04 == 2)  { Item04 = 1; }
if (Item05 == 2)  { Item05 = 1; }
}
}
