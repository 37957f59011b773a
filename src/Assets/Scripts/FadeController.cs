/*
 * Fades a CanvasGroup with DOTween. On start it fades out and then disables the Canvas. The
 * Commonloading messages re-enable it, fade in, then chain to a fade-out and disable.
 */
using UnityEngine;
using DG.Tweening;

public class FadeController : MonoBehaviour {

    public CanvasGroup canvasGroup;

    void Start () {
        canvasGroup.DOFade(0, 0.5f);
        Invoke("CanvasAlpha01", 0.5f);
    }

    void CanvasAlpha01(){
        GetComponent<Canvas>().enabled = false;
    }

    void Commonloading(){
        GetComponent<Canvas>().enabled = true;
        canvasGroup.DOFade(1, 0.7f);
        Invoke("CanvasAlpha02", 0.9f);
    }

    void Commonloading2(){
        GetComponent<Canvas>().enabled = true;
        canvasGroup.DOFade(1, 1.7f);
        // The 1.9 s wait outlasts the 1.7 s fade-in, so the fade-out starts only after full
        // opacity.
        Invoke("CanvasAlpha02", 1.9f);
    }

    void CanvasAlpha02(){
        canvasGroup.DOFade(0, 0.5f);
        Invoke("CanvasAlpha03", 0.5f);
    }

    void CanvasAlpha03(){
        GetComponent<Canvas>().enabled = false;
    }
}
