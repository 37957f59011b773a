/*
 * Puzzle logic for one stage. Each ItemNN slot holds 0 when empty, 1 when held and 2 when selected
 * in the item bar. Picking up RB_Gladius fills slot 5, and tapping toub02 while slot 5 is selected
 * cuts the ropes, moves the panel and, 1.7 s later, enables five buttons. Pressing the buttons in
 * the order 04, 01, 05, 02, 03 advances btnct from 0 to 4 and then asks the camera object to open
 * the door; any wrong press resets btnct to 0. btnpushf makes each press finish its animation
 * before the next is accepted.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class Stage9 : MonoBehaviour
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
	/// Items 1 to 3 start as held; items 4 and 5 start empty at 0.
	/// </summary>
	int Item01 = 1;
	int Item02 = 1;
	int Item03 = 1;
	int Item04;
	int Item05;

	GameObject btnb01n;
	GameObject btnb02n;
	GameObject btnb03n;
	GameObject btnb04n;
	GameObject btnb05n;

	bool clearflug;
	bool doorslideflug;
	bool btnpushf;
	int btnct;


	// Use this for initialization
	void Start ()
	{
		BackYajirishi = GameObject.Find("BackYajirishi");
		BackYajirishi.gameObject.SetActive(false);

		SoundManegers    = GameObject.Find("SoundManegers");
		MainCamera    = GameObject.Find("MainCamera");
		dooors   = GameObject.Find("doorss");
		Canvas   = GameObject.Find("Canvas");


		itemwaku01  = GameObject.Find("itemwaku01");
		itemwaku02  = GameObject.Find("itemwaku02");
		itemwaku03  = GameObject.Find("itemwaku03");
		itemwaku04  = GameObject.Find("itemwaku04");
		itemwaku05  = GameObject.Find("itemwaku05");
		itemwakuChoice  = GameObject.Find("itemwakusen");
		
		btnb01n = GameObject.Find("btnb01n");
		btnb02n = GameObject.Find("btnb02n");
		btnb03n = GameObject.Find("btnb03n");
		btnb04n = GameObject.Find("btnb04n");
		btnb05n = GameObject.Find("btnb05n");

	}

	
	// Update is called once per frame
	void Update ()
	{

	}

	


	void RB_Gladius()
	{
		SoundManegers.SendMessage("SE_007");
		Item05  = 1;
		itemwaku05.SendMessage("ChangeSp01");
		Destroy(GameObject.Find("RB_Gladius"));
		Destroy(GameObject.Find("toub01"));

	}
	

	void toub02()
	{
		// Acts only while slot 5 is selected (2); held but unselected (1) does nothing.
		if(Item05 == 2){ 
			SoundManegers.SendMessage("SE_017");
			GameObject setudan = (GameObject)Resources.Load("setudan");
			// Spawns the setudan prefab from a Resources folder at a fixed world position.
			Instantiate(setudan , new Vector3(2.18f,1.95f,-14.0f), Quaternion.identity);
			GameObject rope01  = GameObject.Find("rope01");
			GameObject rope02  = GameObject.Find("rope02");
			rope01.transform.DOLocalMove(new Vector3(rope01.transform.localPosition.x,4, rope01.transform.localPosition.z), 0.2f);
			rope02.transform.DOLocalMove(new Vector3(rope02.transform.localPosition.x,0, rope02.transform.localPosition.z), 0.2f);
			// Removing the toub02 object stops this sequence from running a second time.
			Destroy(GameObject.Find("toub02"));
			Invoke("toub02chi" , 0.5f);
		}
	}
	
	void toub02chi()
    {
			SoundManegers.SendMessage("SE_018");
			GameObject koukazu  = GameObject.Find("koukazu");
			GameObject dodaikaiten  = GameObject.Find("dodaikaiten");
			 koukazu.transform.DOLocalMove(new Vector3(0,0, 0), 1.8f).SetEase(Ease.OutQuart);
			dodaikaiten.transform.DOLocalRotate(new Vector3(-30,0, 0), 1.8f, RotateMode.Fast);
			// Fires 1.2 s into the 1.8 s tween, so the buttons become tappable before the panel
			// settles.
			Invoke("toub02chi2" , 1.2f);
	}

	void toub02chi2()
    {
		GameObject btnb01  = GameObject.Find("btnb01");
		GameObject btnb02  = GameObject.Find("btnb02");
		GameObject btnb03  = GameObject.Find("btnb03");
		GameObject btnb04  = GameObject.Find("btnb04");
		GameObject btnb05  = GameObject.Find("btnb05");
			// Enabling the colliders is what makes the five buttons respond to taps from here on.
			btnb01.GetComponent<SphereCollider>().enabled = true;
			btnb02.GetComponent<SphereCollider>().enabled = true;
			btnb03.GetComponent<SphereCollider>().enabled = true;
			btnb04.GetComponent<SphereCollider>().enabled = true;
			btnb05.GetComponent<SphereCollider>().enabled = true;
	}


	//ボタン

	void btnb01()
	{
		// Ignores the press while another press is still animating; btnpushfchi clears the lock.
		if(!btnpushf){
		btnpushf = true;
		SoundManegers.SendMessage("SE_001");
		// Sinks the plunger 0.2 units; btnb01chi raises it back 0.25 s later and then checks the
		// sequence.
		btnb01n.transform.DOLocalMove(new Vector3(0,-0.2f,0), 0.12f);
		Invoke("btnb01chi" , 0.25f);
		}
	}
	void btnb02()
	{
		if(!btnpushf){
		btnpushf = true;
		SoundManegers.SendMessage("SE_001");
		btnb02n.transform.DOLocalMove(new Vector3(0,-0.2f,0), 0.12f);
		Invoke("btnb02chi" , 0.25f);
		}
	}
	void btnb03()
	{
		if(!btnpushf){
		btnpushf = true;
		SoundManegers.SendMessage("SE_001");
		btnb03n.transform.DOLocalMove(new Vector3(0,-0.2f,0), 0.12f);
		Invoke("btnb03chi" , 0.25f);
		}
	}

	void btnb04()
	{
		if(!btnpushf){
		btnpushf = true;
		SoundManegers.SendMessage("SE_001");
		btnb04n.transform.DOLocalMove(new Vector3(0,-0.2f,0), 0.12f);
		Invoke("btnb04chi" , 0.25f);
		}
	}

	void btnb05()
	{
		if(!btnpushf){
		btnpushf = true;
		SoundManegers.SendMessage("SE_001");
		btnb05n.transform.DOLocalMove(new Vector3(0,-0.2f,0), 0.12f);
		Invoke("btnb05chi" , 0.25f);
		}
	}	

	void btnb01chi()
	{
		btnb01n.transform.DOLocalMove(new Vector3(0,0,0), 0.12f);
		// Second step: correct only right after btnb04 has set btnct to 1.
		if(btnct == 1){
			btnct += 1;
		}else{
			btnct = 0;
		}
		Invoke("btnpushfchi" , 0.13f);

	}
		void btnb02chi()
	{
		btnb02n.transform.DOLocalMove(new Vector3(0,0,0), 0.12f);
		// Fourth step: correct only at btnct 3.
		if(btnct == 3){
			btnct += 1;
		}else{
			btnct = 0;
		}
		Invoke("btnpushfchi" , 0.13f);

	}
		void btnb03chi()
	{
		btnb03n.transform.DOLocalMove(new Vector3(0,0,0), 0.12f);
		// Final step: with btnct 4 the door opens; btnpushf is not cleared on this path, so the
		// buttons stay locked afterwards.
		if(btnct == 4){
			SoundManegers.SendMessage("SE_011");
			Invoke("doorsliderChi" , 0.25f);
		}else{
			btnct = 0;
			Invoke("btnpushfchi" , 0.13f);
		}

	}
		void btnb04chi()
	{
		btnb04n.transform.DOLocalMove(new Vector3(0,0,0), 0.12f);
		// First step; pressing 04 again at step 1 keeps btnct at 1 instead of resetting, so 04,
		// 04, 01 still counts as two correct steps.
		if(btnct == 0 || btnct == 1){
			btnct = 1;
		}else{
			btnct = 0;
		}
		Invoke("btnpushfchi" , 0.13f);

	}
		void btnb05chi()
	{
		btnb05n.transform.DOLocalMove(new Vector3(0,0,0), 0.12f);
		// Third step: correct only at btnct 2.
		if(btnct == 2){
			btnct += 1;
		}else{
			btnct = 0;
		}
		Invoke("btnpushfchi" , 0.13f);

	}

	void btnpushfchi()
	{
		btnpushf = false;
	}

	void doorsliderChi()
	{
		// Reaches any component on the camera object with a doorslider method, such as
		// StageCommon's, which later sends clearfluger back.
		MainCamera.SendMessage("doorslider");
	}

	void toub01()
	{
		SoundManegers.SendMessage("SE_001");
		 MainCamera.transform.DOLocalMove(new Vector3(0,3.5f,-8.5f), 0.5f);
		MainCamera.transform.DORotate(new Vector3(34,-29,0), 0.5f, RotateMode.Fast);
		// The back arrow appears 0.3 s into the 0.5 s camera move.
		Invoke("YajiActive" , 0.3f);
	}

	void YajiActive()
	{
		BackYajirishi.gameObject.SetActive(true);
	}

	public void CameraBackes()
	{
		SoundManegers.SendMessage("SE_001");
		MainCamera.transform.DOLocalMove(new Vector3(0,2,-27), 0.5f);
		MainCamera.transform.DORotate(new Vector3(3,0,0), 0.5f, RotateMode.Fast);
		BackYajirishi.gameObject.SetActive(false);
	}
	void cleargra()
	{
		// Does nothing until clearfluger has run.
		if(clearflug){
			MainCamera.SendMessage("stageclear");
		}
	}

	void clearfluger()
	{
		clearflug = true;
	}
	
	public void ItemSelect01m()
	{
		// Tapping a held item selects it after clearing any other selection; tapping the selected
		// item just deselects it. Empty slots (0) ignore the tap.
		if(Item01 == 1)
		{
			Sentakukaijyo();
			Item01 = 2;
			// Marker x positions step by 210, from -420 for slot 1 to 420 for slot 5.
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-420, -33, 0);
		}else if(Item01 == 2)
		{
			Sentakukaijyo();
		}
	}
	public void ItemSelect02m()
	{
		if(Item02 == 1)
		{
			Sentakukaijyo();
			Item02 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-210, -33, 0);
		}else if(Item02 == 2)
		{
			Sentakukaijyo();
		}
	}
	public void ItemSelect03m()
	{
		if(Item03 == 1)
		{
			Sentakukaijyo();
			Item03 = 2;
			itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -33,0 );
		}else if(Item03 == 2)
		{
			Sentakukaijyo();
		}
	}
	public void ItemSelect04m()
	{
		if(Item04 == 1)
		{
			Sentakukaijyo();
			Item04 = 2;
			 itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(210, -33,0 );
		}else if(Item04 == 2)
		{
			Sentakukaijyo();
		}
	}
	public void ItemSelect05m()
	{
		if(Item05 == 1)
		{
			Sentakukaijyo();
			Item05 = 2;
			 itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(420, -33,0 );
		}else if(Item05 == 2)
		{
			Sentakukaijyo();
		}
	}



	void Sentakukaijyo()
	{
		SoundManegers.SendMessage("SE_001");
		// Parks the marker far below the screen and demotes every selected item back to held, so
		// at most one slot is 2 at a time.
		itemwakuChoice.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -1000, 0);
		if(Item01 == 2){Item01 = 1;}
		if(Item02 == 2){Item02 = 1;}
		if(Item03 == 2){Item03 = 1;}
		if(Item04 == 2){Item04 = 1;}
		if(Item05 == 2){Item05 = 1;}
	}

}
