/*
 * Title-screen animation: tapping the handle lifts it in two steps, then slides the door up 4.7
 * units and back down, with totte_active blocking repeat taps until the whole sequence ends.
 * Timeline: handle to y 3 at once, to y 3.8 at 0.5 s, door up at 0.7 s, door down at 2.2 s, unlock
 * at about 2.62 s.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Titleclicker : MonoBehaviour
{
  GameObject SoundManegers;
  GameObject dooors;
	bool totte_active;
	GameObject Totte01;

  // Use this for initialization
  void Start ()
  {
    dooors   = GameObject.Find("doorss");
    SoundManegers    = GameObject.Find("SoundManegers");
		Totte01 = GameObject.Find("totte01");
  }
  // Update is called once per frame
  void Update ()
  {

  }

  void totte01()
	{
	 	if (!totte_active){//アクティブ時
		 	totte_active = true;//作業中にする

			SoundManegers.SendMessage("SE_004");
			Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x,3,Totte01.transform.localPosition.z), 0.15f);
			Invoke("TotteChi1" , 0.5f);
		}
	}
	void TotteChi1()
	{
			Totte01.transform.DOLocalMove(new Vector3(Totte01.transform.localPosition.x,3.8f,Totte01.transform.localPosition.z), 0.15f);
			Invoke("doorsliderChi1" , 0.2f);

	}

	void TotteChi2()
	{
		 totte_active = false;//作業終了
	}

	void doorsliderChi1()
	{
    SoundManegers.SendMessage("SE_005");
    dooors.transform.DOLocalMove(new Vector3(dooors.transform.localPosition.x,dooors.transform.localPosition.y + 4.7f,dooors.transform.localPosition.z), 0.8f );//一回目
    Invoke("doorsliderChi2" , 1.5f);
	}

	void doorsliderChi2()
	{
		SoundManegers.SendMessage("SE_005");
		// Moves down by the same 4.7 the door rose, so repeated runs return it to its starting
		// height.
		dooors.transform.DOLocalMove(new Vector3(dooors.transform.localPosition.x,dooors.transform.localPosition.y - 4.7f,dooors.transform.localPosition.z), 0.4f );//戻し
    Invoke("TotteChi2" , 0.42f);
	}





  void door()
  {
  SoundManegers.SendMessage("SE_006");
  }



}
