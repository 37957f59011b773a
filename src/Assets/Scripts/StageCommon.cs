/*
 * Shared stage script. On start it records the current stage number as cleared progress, and it
 * drives the door-opening sequence and the jump to the next stage through SendMessage calls. The
 * door sequence runs doorslider, then doorsliderChi2 after 0.1 s, then doorsliderChi after a
 * further 0.8 s, which tells the camera object the stage is clear. The ItemSelect methods forward
 * UI presses to the camera object's ItemSelect..m handlers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

using DG.Tweening;
public class StageCommon : MonoBehaviour
{
    GameObject SoundManegers;
    GameObject MainCamera;
    GameObject dooors;
    GameObject Canvas;
    // Use this for initialization
    void Start()
    {
        SoundManegers    = GameObject.Find("SoundManegers");
        MainCamera    = GameObject.Find("MainCamera");
        dooors   = GameObject.Find("doorss");
        Canvas   = GameObject.Find("Canvas");

    Physics.gravity = new Vector3(0, -9.81f, 0);//重量設定
 string activesceneName = SceneManager.GetActiveScene().name;//現在のシーン名取得
    // Takes everything after the first five characters, so a scene named Stage9 gives 9; int.Parse
    // throws if the rest is not a number.
    string rept = activesceneName.Substring(5);//取り出し
    int stagecount = int.Parse(rept);//intに変換

    int StageCL = PlayerPrefs.GetInt("Clear");
        // Clear only grows: replaying an earlier stage never lowers the stored value.
        if(StageCL < stagecount){
         PlayerPrefs.SetInt("Clear", stagecount);
         }
    }
    // Update is called once per frame
    void Update()
    {

    }
    void door()
    {
    SoundManegers.SendMessage("SE_006");
    }

    void doorslider()//ドアオープンするよ
	{
        Invoke("doorsliderChi2" , 0.1f);
	}

     void doorsliderChi2()
    {
     SoundManegers.SendMessage("SE_005");
    // Raises the door 4.7 units from its current height over 1.2 s.
    dooors.transform.DOLocalMove(new Vector3(dooors.transform.localPosition.x,dooors.transform.localPosition.y + 4.7f,dooors.transform.localPosition.z), 1.2f);
        Invoke("doorsliderChi" , 0.8f);
	}

    void doorsliderChi()
	{
        MainCamera.SendMessage("clearfluger");
	}

    void stageclear()//クリア指定するよ
    {
        SoundManegers.SendMessage("SE_002");
        string activesceneName = SceneManager.GetActiveScene().name;//現在のシーン名取得
        string rept = activesceneName.Substring(5);//取り出し
        int stagecount = int.Parse(rept);//intに変換
        // Stage9 becomes Stage10, which Canvas's BtnClick then treats as a scene name to load.
        stagecount++;//アップ
        string st_s = stagecount.ToString();//文字列化
        GameObject.Find("Canvas").SendMessage("BtnClick" , "Stage" + st_s );
    }

	public void ItemSelect01()
	{
        MainCamera.SendMessage("ItemSelect01m");
    }
	public void ItemSelect02()
	{
        MainCamera.SendMessage("ItemSelect02m");
    }
	public void ItemSelect03()
	{
        MainCamera.SendMessage("ItemSelect03m");
    }
	public void ItemSelect04()
	{
        MainCamera.SendMessage("ItemSelect04m");
    }
	public void ItemSelect05()
	{
        MainCamera.SendMessage("ItemSelect05m");
    }

}
