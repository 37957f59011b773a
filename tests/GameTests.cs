/*
 * Whole-game tests that boot through the host, drive it with text commands, then check the log
 * lines it records, the player prefs and the objects found by name. Each test reads global state
 * (GameObject.Find, PlayerPrefs, Store), so Play.cs runs them one at a time. They cover boot and
 * the manager objects it keeps, ads and purchases, menu fades, the title door, the item slot,
 * several stage walkthroughs and their mistakes, and the ending.
 */
using LostDOOORS.Host;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace LostDOOORS.Tests
{
    public class GameTests
    {
        [Fact]
        public void BootShowsTheBannerLoadsTheInterstitialAndKeepsTheManagers()
        {
            // A TitleScene boot lays ManagerScene first, logs ReviewCT as 0 and sets up both ads
            // before the title itself loads; boot also fixes the frame rate and screen size
            // checked below.
            var host = Play.Scene("TitleScene");
            Assert.Equal(new[] { "scene ManagerScene", "pref ReviewCT=0", "ad banner loaded", "ad banner shown", "ad interstitial loaded", "scene TitleScene" }, host.Log);
            Assert.Equal(60, Application.targetFrameRate);
            Assert.Equal((1334, 750), (Screen.width, Screen.height));
            var managers = new[] { GameObject.Find("Commons"), GameObject.Find("SoundManegers"), GameObject.Find("CanvasFade") };

            // A second boot: the managers found now must be the very same objects after the move
            // to Stage3, because they survive scene loads.
            host = Play.Scene("TitleScene");
            var kept = new[] { GameObject.Find("Commons"), GameObject.Find("SoundManegers"), GameObject.Find("CanvasFade") };
            // Half a second after the menu press, CanvasFade is enabled with an alpha between 0.5
            // and 0.99, so the fade is part way through.
            host.Run("wait 1\npress Canvas BtnClick Information\nwait 0.5");
            var fade = GameObject.Find("CanvasFade");
            Assert.True(fade.GetComponent<Canvas>().enabled);
            Assert.InRange(fade.GetComponent<CanvasGroup>().alpha, 0.5f, 0.99f);
            // Once that fade is over, a second press loads Stage3 within 2 s, and no error line
            // may appear anywhere in the run.
            host.Run("wait 0.5\npress Canvas BtnClick Stage3\nwait 2");
            Assert.Equal("Stage3", host.ActiveScene);
            Assert.Equal(kept, new[] { GameObject.Find("Commons"), GameObject.Find("SoundManegers"), GameObject.Find("CanvasFade") });
            Assert.DoesNotContain(host.Log, l => l.StartsWith("error"));
        }

        [Fact]
        public void BannerIsHiddenWhenAdsAreDisabled()
        {
            // DisableAds is set before Boot so that the ad setup done during boot already sees it.
            using (var host = new GameHost())
            {
                PlayerPrefs.SetInt("DisableAds", 1);
                host.Boot("StageSelect");
                // 21 % 10 is 1, so Stage21 is one of the stages that normally gets an interstitial
                // on the way (see Play.Clears); with ads off, none is shown.
                host.Run("press Canvas BtnClick Stage21\nwait 2");
                Assert.Contains("ad banner hidden", host.Log);
                Assert.DoesNotContain("ad banner shown", host.Log);
                Assert.DoesNotContain("ad interstitial shown", host.Log);
                Assert.Equal("Stage21", host.ActiveScene);
            }
        }

        [Fact]
        public void TitleMenusLinksAndShareWork()
        {
            // Title.txt walks the title menus, links and share and ends in Stage11; one
            // interstitial is shown on the way, and the boot load plus one more load give two.
            var host = Play.Walkthrough("TitleScene", "Title.txt");
            Assert.Equal("Stage11", host.ActiveScene);
            Assert.Contains("share Escape Game LostDOOORS #DOOORS  vallavik.com/r/ld.html", host.Log);
            Assert.Contains("url https://twitter.com/vallavik", host.Log);
            Assert.Contains("url https://evvilia.jp/privacy.html", host.Log);
            Assert.Contains("url https://play.google.com/store/apps/details?id=com.nvallavik.lostdooors", host.Log);
            Assert.Equal(1, host.Count("ad interstitial shown"));
            Assert.Equal(2, host.Count("ad interstitial loaded"));
            // Exact counts, so an extra or a missing SE_001 fails the test.
            Assert.Equal(6, host.Count("sound SE_001"));
            Assert.DoesNotContain(host.Log, l => l.StartsWith("error"));
        }

        [Fact]
        public void TitleDoorSlidesOpenAndBack()
        {
            // The door is 4.7 up after 1.6 s and back at 0 after 1.5 s more; each y check compares
            // to 3 decimal places.
            var host = Play.Scene("TitleScene", "click totte01\nwait 1.6");
            Assert.Equal(4.7f, GameObject.Find("doorss").transform.localPosition.y, 3);
            host.Run("wait 1.5");
            // GetRange(6, 3) takes the three entries after the six lines a TitleScene boot logs in
            // the first test: SE_004 once, then SE_005 twice.
            Assert.Equal(new[] { "sound SE_004", "sound SE_005", "sound SE_005" }, host.Log.GetRange(6, 3));
            Assert.Equal(0f, GameObject.Find("doorss").transform.localPosition.y, 3);
        }

        [Theory]
        [InlineData("TitleScene", 0.7f)]
        [InlineData("Stage7", 1.7f)]
        public void MenuLoadsTheSceneAfterTheFade(string scene, float seconds)
        {
            // The first wait stops 0.05 s short of the given time and the next runs 0.1 s past it,
            // so the load must fall inside that window: for TitleScene, still Information at 0.65
            // s and TitleScene by 0.75 s.
            var host = Play.Scene("Information", "press Canvas BtnClick " + scene + "\nwait " + (seconds - 0.05f));
            Assert.Equal("Information", host.ActiveScene);
            host.Run("wait 0.1");
            Assert.Equal(scene, host.ActiveScene);
            Assert.DoesNotContain("ad interstitial shown", host.Log);
        }

        [Fact]
        public void UnpaidPurchasesFail()
        {
            // Unpaid answers: each buy plays SE_001 once and leaves both prefs at 0, the default
            // for missing keys, and blocker1 at the origin.
            var host = Play.Scene("StageSelect", "buy 1\nbuy 2");
            Assert.Equal(2, host.Count("sound SE_001"));
            Assert.Equal(0, PlayerPrefs.GetInt("DisableAds"));
            Assert.Equal(0, PlayerPrefs.GetInt("UnlockStage"));
            Assert.Equal(Vector3.zero, GameObject.Find("blocker1").transform.localPosition);
        }

        [Fact]
        public void PaidPurchasesDisableAdsAndUnlockStages()
        {
            using (var host = new GameHost())
            {
                // From AnswerPaid on, every buy answers paid.
                host.Boot("StageSelect");
                Store.AnswerPaid();
                // Product 1 turns ads off and product 2 unlocks the stages, which leaves Clear at
                // 60 rather than 11; with ads off, reaching Stage11 shows no interstitial.
                host.Run("buy 1\nbuy 2\npress Canvas BtnClick Stage11\nwait 2");
                Assert.Contains("pref DisableAds=1", host.Log);
                Assert.Contains("ad banner hidden", host.Log);
                Assert.Contains("pref UnlockStage=1", host.Log);
                Assert.Contains("pref Clear=60", host.Log);
                Assert.DoesNotContain("ad interstitial shown", host.Log);
                Assert.Equal(60, PlayerPrefs.GetInt("Clear"));

                // Back on StageSelect, the unlocked state lifts the blockers to y 320 and y 60.
                host.Run("press Canvas BtnClick StageSelect\nwait 1");
                Assert.Equal(new Vector3(0, 320, 0), GameObject.Find("blocker1").transform.localPosition);
                Assert.Equal(new Vector3(0, 60, 0), GameObject.Find("blocker2").transform.localPosition);
            }
        }

        [Fact]
        public void EnteringAStageNeverLowersTheClear()
        {
            // Clearing Stage1 sets Clear to 2; going back into Stage1 from the menu must leave it
            // at 2, not drop it to 1.
            var host = Play.Walkthrough("Stage1", "Stage01.txt", "wait 1\npress Canvas BtnClick Stage1\nwait 2");
            Assert.Equal("Stage1", host.ActiveScene);
            Assert.Equal(2, PlayerPrefs.GetInt("Clear"));
        }

        [Fact]
        public void ItemSlotSelectsAndDeselects()
        {
            // Picking up RB_Gladius fills slot 5 with sprite Sp01; selecting that slot moves the
            // frame itemwakusen over it.
            var host = Play.Scene("Stage9", "click RB_Gladius\npress MainCamera ItemSelect05");
            Assert.Equal(new Vector3(420, -33, 0), GameObject.Find("itemwakusen").transform.localPosition);
            Assert.Equal("Sp01", GameObject.Find("itemwaku05").GetComponent<UnityEngine.UI.Image>().sprite.name);
            // Pressing the same slot again deselects it and sends the frame to y -1000, so the tap
            // on toub02 gets no SE_017.
            host.Run("press MainCamera ItemSelect05\nclick toub02");
            Assert.Equal(new Vector3(0, -1000, 0), GameObject.Find("itemwakusen").transform.localPosition);
            Assert.DoesNotContain("sound SE_017", host.Log);
        }

        /// <summary>
        /// Stages 1, 2, 3 and 9, the stages laid out in Stages01To09.cs; the other stages have
        /// their own test classes.
        /// </summary>
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(9)]
        public void StageWalkthroughClears(int stage)
        {
            Play.Clears(stage);
        }

        [Fact]
        public void MistakesGiveTheirHints()
        {
            // A wrong tap on gallss plays the hint SE_021 and leaves gallss in place.
            var host = Play.Scene("Stage2", "click gallss");
            Assert.Contains("sound SE_021", host.Log);
            Assert.NotNull(GameObject.Find("gallss"));

            // In Stage3, a Tamatama hit on Triger001 between two handle pulls does not open the
            // door: no SE_005, and the door stays at y 0.
            host = Play.Scene("Stage3", "click totte01\nwait 2.5\nhit Tamatama Triger001\nclick totte01\nwait 2.5");
            Assert.DoesNotContain("sound SE_005", host.Log);
            Assert.Equal(0f, GameObject.Find("doorss").transform.localPosition.y);
        }

        [Fact]
        public void Stage9WrongButtonResetsTheCount()
        {
            // This button order does not solve the stage, so neither SE_011 nor SE_005 may sound.
            var host = Play.Scene("Stage9", "click RB_Gladius\npress MainCamera ItemSelect05\nclick toub02\nwait 2\n"
                + "click btnb04\nwait 0.5\nclick btnb01\nwait 0.5\nclick btnb02\nwait 0.5\nclick btnb05\nwait 0.5\nclick btnb02\nwait 0.5\nclick btnb03\nwait 3");
            Assert.DoesNotContain("sound SE_011", host.Log);
            Assert.DoesNotContain("sound SE_005", host.Log);
        }

        [Fact]
        public void EndingSweepsTheCameraAndAnswersTheTap()
        {
            // The ending walkthrough: SE_027 is the eighth log entry, SE_009 plays twice, the
            // completion share is logged and the game returns to the title.
            var host = Play.Walkthrough("Stage49", "Stage49.txt");
            Assert.Equal("sound SE_027", host.Log[7]);
            Assert.Equal(2, host.Count("sound SE_009"));
            Assert.Contains("share LostDOOORS complete !! #DOOORS  vallavik.com/r/ld.html", host.Log);
            Assert.Equal("TitleScene", host.ActiveScene);

            // After 5 s the camera sweep has ended at (0, 2.5, -27), turned 7 degrees about x, and
            // a tap on toub01 sets the Animator's action flag.
            host = Play.Scene("Stage49", "wait 5\nclick toub01");
            Assert.Equal(new Vector3(0, 2.5f, -27), GameObject.Find("MainCamera").transform.localPosition);
            Assert.Equal(new Vector3(7, 0, 0), GameObject.Find("MainCamera").transform.localEulerAngles);
            Assert.True(GameObject.Find("Ralvevik").GetComponent<Animator>().GetBool("action"));
        }

        [Fact]
        public void CommandOnAMissingObjectSaysSoAndGoesOn()
        {
            // RB_Gladius is gone after the first pick-up, fly is no command and Stage9 has no
            // toub01; each failure is logged and the commands after it still run.
            var host = Play.Scene("Stage9", "click RB_Gladius\nwait 0.1\nclick RB_Gladius\nfly away\nclick toub01");
            Assert.Contains("RB_Gladius is not there", host.Log);
            Assert.Contains("unknown command: fly", host.Log);
            Assert.Contains("toub01 is not there", host.Log);
        }
    }
}
