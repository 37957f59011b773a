/*
 * Start-up setup that adjusts the screen resolution and frame rate and manages Google Mobile Ads:
 * a bottom banner and one interstitial. The interstitial is loaded in Awake and requested again
 * each time one is closed, so a fresh one is ready for the next IntShow. The DisableAds
 * preference, set by DisableAds, hides the banner and suppresses interstitials.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class commons : MonoBehaviour
{
  private BannerView bannerView;
  private InterstitialAd interstitial;

    void Awake ()
    {
        // 画面の高さを固定してアスペクト比は可変にする
        float currWidth  = 1334f;  // 1334x750 が基準解像度の
        float currHeight = Screen.height;
        // Scales both sides down so the height is at most 1334: a 2668-pixel-high screen gives
        // ratio 0.5 and halves both sides, while a 750-pixel one gives 1.78, clamped to 1, keeping
        // native size.
        float ratio = currWidth / currHeight;
        if (ratio > 1) {
            ratio = 1;
        }
        Screen.SetResolution((int)(Screen.width * ratio), (int)(Screen.height * ratio), true, 15);

        // 60fpsでの動作を指定
        Application.targetFrameRate = 60;

    // ReviewCT is reset to 0 on every launch.
    PlayerPrefs.SetInt("ReviewCT" , 0);

        RequestBannerDefo();
        int DUU = PlayerPrefs.GetInt("DisableAds");
        if(DUU == 1)
        {
          bannerView.Hide();
        }else
        {
          bannerView.Show();
        }
        RequestBannerINTLOAD();
    }




  private void RequestBannerINTLOAD()
  {
     string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
     // Initialize an InterstitialAd.
     interstitial = new InterstitialAd(adUnitId);
     // Create an empty ad request.
     AdRequest request = new AdRequest.Builder().Build();
     // Load the interstitial with the request.
     interstitial.LoadAd(request);

     // Each new InterstitialAd gets its own close handler, which destroys it and requests the next
     // one.
     interstitial.OnAdClosed += HandleAdClosed;
   }

   public void RequestBannerINTSHOW()//インター表示
   {
        // If no interstitial has finished loading, the show request is skipped.
        if (interstitial.IsLoaded()) {
            interstitial.Show();
            }
    }

    void HandleAdClosed(object sender, System.EventArgs e)
    {
        interstitial.Destroy();

        RequestBannerINTLOAD();
    }

    void  IntShow()//呼び出しようデス。条件判断するよ
    {
      int DUU = PlayerPrefs.GetInt("DisableAds");
      if(DUU != 1)
      {
      RequestBannerINTSHOW();
      }
    }

     private void RequestBannerDefo()//起動画面のみ
    {
     string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
     }

    void DisableAds()
    {
    PlayerPrefs.SetInt("DisableAds" , 1);
    bannerView.Hide();
    }

    void  UnlockStage()
    {
    PlayerPrefs.SetInt("UnlockStage" , 1);
    // Sets the cleared-stage progress that StageCommon compares against to 60.
    PlayerPrefs.SetInt("Clear" , 60);
    }
}
