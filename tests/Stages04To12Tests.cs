/*
 * Walkthrough and mistake tests for stages 4 to 12 (stage 9 is in GameTests). Each mistake case
 * boots one stage, makes a wrong move and then tries to finish it. It must log the expected line,
 * never play SE_002 and stay in the same scene.
 */
using UnityEngine;
using Xunit;

namespace LostDOOORS.Tests
{
    public class Stages04To12Tests
    {
        [Theory]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        [InlineData(7)]
        [InlineData(8)]
        [InlineData(10)]
        [InlineData(11)]
        [InlineData(12)]
        public void WalkthroughClears(int stage)
        {
            Play.Clears(stage);
        }

        /// <summary>
        /// Taps three handles 0.3 s apart; the Stage5 cases build their longer sequences on it.
        /// </summary>
        const string Stage5Handles = "click totte02\nwait 0.3\nclick totte05\nwait 0.3\nclick totte04\nwait 0.3\n";

        /// <summary>A wrong move gives what it should, and the stage is not cleared by it.</summary>
        [Theory]
        [InlineData(4, "click handlec1\nwait 0.5\nclick handlec2\nwait 0.5\nclick handlec3\nwait 0.5\nclick handlec4\nwait 0.5\nclick totte01\nwait 2.5", "sound SE_004")]
        [InlineData(5, "click handlec1", "handlec1 takes no tap")]
        [InlineData(5, Stage5Handles + "wait 0.9\nclick totte05\nwait 0.3\nclick totte01\nwait 0.3\nclick totte03\nwait 3\nclick handlec1", "handlec1 takes no tap")]
        [InlineData(6, "click btn001\nclick btn002\nclick btn003\nclick btn004\nwait 1\nclick btn001\nclick btn004\nclick btn003\nclick btn002\nwait 2", "sound SE_011")]
        [InlineData(6, "click houseki01\nclick totte01\nwait 2.5", "houseki01 takes no tap")]
        [InlineData(7, "click toub01\nwait 3\nclick toub02\nwait 1\nclick toub03\nwait 2.5", "toub03 takes no tap")]
        [InlineData(10, "click mixamorig_Hips\nwait 1\nclick gallss", "gallss takes no tap")]
        [InlineData(10, "press MainCamera ItemSelect05\nclick mixamorig_Hips\nwait 1\nclick gallss\nclick houseki01", "sound SE_021")]
        [InlineData(11, "click gurug01\nwait 0.2\nclick gurug02\nwait 0.2\nclick totte01\nwait 2.5", "sound SE_004")]
        [InlineData(12, "click toub03\nclick totte01\nwait 2.5", "toub03 takes no tap")]
        [InlineData(12, "click handlec1\nwait 0.5\npress MainCamera ItemSelect03\nclick toub02\nwait 0.5\nclick toub03\nwait 0.5\nclick totte01\nwait 2.5", "sound SE_005")]
        public void MistakesDoNotClear(int stage, string commands, string heard)
        {
            // The cleargra tap and the 2.5 s wait would finish the stage if the wrong move had
            // opened it, so staying in the stage proves it did not.
            var host = Play.Scene("Stage" + stage, commands + "\nclick cleargra\nwait 2.5");
            Assert.Contains(heard, host.Log);
            Assert.DoesNotContain("sound SE_002", host.Log);
            Assert.Equal("Stage" + stage, host.ActiveScene);
        }

        [Fact]
        public void StoneAndDoorAnswerOnlyOnceEnabled()
        {
            // Without item 1 used on toub01, the stone has no upward speed after the tap; with it,
            // the tap gives a y velocity of 2.
            Play.Scene("Stage4", "click jyamastone");
            Assert.Equal(0f, GameObject.Find("jyamastone").GetComponent<Rigidbody>().velocity.y);
            Play.Scene("Stage4", "press MainCamera ItemSelect01\nclick toub01\nclick jyamastone");
            Assert.Equal(2f, GameObject.Find("jyamastone").GetComponent<Rigidbody>().velocity.y);

            // The door is tapped both before and after the handles are set, yet SE_006 sounds only
            // once.
            var host = Play.Scene("Stage5", "click door\n" + Stage5Handles + "click totte01\nwait 0.3\nclick totte03\nwait 3\nclick door");
            Assert.Equal(1, host.Count("sound SE_006"));
        }
    }
}
