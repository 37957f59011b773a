/*
 * Runs an ending scene. On start the camera glides to a wide shot while the grade01alp sprite
 * fades out over five seconds and SE_027 plays. toub01 is a tap handler that plays a short action
 * on Dralezo, which holds the object named Ralvevik, and then snaps it back to a fixed pose;
 * oyajihit blocks new taps until that reset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;



public class Ending : MonoBehaviour
{
		GameObject SoundManegers;
		GameObject Dralezo;
		GameObject MainCamera;
		bool oyajihit;
		bool oyajifirsthit;

	// Use this for initialization
	void Start ()
	{
		SoundManegers    = GameObject.Find("SoundManegers");
		Dralezo   = GameObject.Find("Ralvevik");
    MainCamera    = GameObject.Find("MainCamera");
  MainCamera.transform.DOLocalMove(new Vector3(0,2.5f,-27), 5.0f);
		MainCamera.transform.DORotate(new Vector3(7,0,0), 5f, RotateMode.Fast);

		var spRenderer2 = GameObject.Find("grade01alp").GetComponent<SpriteRenderer> ();
				DOTween.ToAlpha (
						() => spRenderer2.color,
						color => spRenderer2.color = color,
						0f,
						5
				);
				SoundManegers.SendMessage("SE_027");
  }

	// Update is called once per frame
	void Update ()
  {

	}


	void toub01()
	{
		// The lock is cleared 0.4 s later in oyajitapper, after the animation flag has been
		// switched off at 0.2 s.
		if(!oyajihit){
			// Only the first tap fades sentakumaru04 in; later taps skip this.
			if(!oyajifirsthit){
				oyajifirsthit = true;

				var spRenderer = GameObject.Find("sentakumaru04").GetComponent<SpriteRenderer> ();
						DOTween.ToAlpha (
								() => spRenderer.color,
								color => spRenderer.color = color,
								1f,
								0.2f
						);

			}
 		 oyajihit = true;
 		 SoundManegers.SendMessage("SE_009");
				Dralezo.GetComponent<Animator>().SetBool("action",true);
				Invoke("DralezomoveChi" , 0.2f);
				Invoke("oyajitapper" , 0.4f);
		}
	}
	void DralezomoveChi()
	{
		Dralezo.GetComponent<Animator>().SetBool("action",false);
	}

	void oyajitapper()
	{
		 Dralezo.transform.localPosition = new Vector3(-2.013805f,-1.817f,-13.21738f);
		 Dralezo.transform.localRotation  = Quaternion.Euler(0, 48.191f, 0);
		 oyajihit = false;
	}

}
