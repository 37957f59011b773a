/*
 * Walkthroughs for stages 22 to 30, plus wrong-move checks that read the log, including show lines
 * that report an object's state. Heard runs each check: one line must appear, and a second,
 * optional line must not.
 */
using System.Linq;
using LostDOOORS.Host;
using UnityEngine;
using Xunit;

namespace LostDOOORS.Tests
{
    public class Stages22To30Tests
    {
        [Theory]
        [InlineData(22)]
        [InlineData(23)]
        [InlineData(24)]
        [InlineData(25)]
        [InlineData(26)]
        [InlineData(27)]
        [InlineData(28)]
        [InlineData(29)]
        [InlineData(30)]
        public void WalkthroughClears(int stage)
        {
            Play.Clears(stage);
        }

        [Fact]
        public void TheDartIsThrownOnlyWhenChosen()
        {
            // The board tap before the dart is selected is refused once with SE_004; after slot 4
            // is chosen the tap throws it, so nageruyo finds a receiver and the dart moves forward
            // (the layout's power has z 6).
            var host = Play.Scene("Stage22", "click datsuget\nclick datumato\npress MainCamera ItemSelect04\nclick datumato");
            Assert.Equal(1, host.Count("sound SE_004"));
            Assert.DoesNotContain("error SendMessage nageruyo has no receiver!", host.Log);
            Assert.True(GameObject.Find("datsunage").GetComponent<Rigidbody>().velocity.z > 0);
        }

        [Theory]
        [InlineData("Stage23", "wait 8.5\nhit shizuku04(Clone) Fire\nhit shizuku02(Clone) Fire\nwait 0.1\nhit shizuku01(Clone) Fire\nshow maruns",
            "maruns: active, position (0, 0, 0), rotation (0, 0, 0), colour RGBA(1, 1, 1, 1), sprite Sp08", null)]
        [InlineData("Stage25", "click totte01\nclick totte04\nclick totte02\nclick totte03\nwait 0.8\nclick totte02\nwait 3", "sound SE_004", "sound SE_024")]
        [InlineData("Stage30", "click btn01\nclick btn02\nclick btn03\nclick btn05\nwait 0.3\nclick btn04\nclick btn05\nclick btn06\nwait 0.3\nclick btn02\nclick btn06\nclick btn04\nwait 1.2",
            "sound SE_001", "sound SE_011")]
        public void WrongStepResetsTheCount(string scene, string commands, string heard, string notHeard)
        {
            // In the Stage23 case the drops hit Fire out of order, so maruns shows Sp08; notHeard
            // is null there, so only that line is checked.
            Heard(Play.Scene(scene, commands), heard, notHeard);
        }

        [Theory]
        [InlineData("Stage29", "press MainCamera ItemSelect03\nclick coin02\nwait 0.8\nclick toub04\nshow ochicoin",
            "ochicoin: active, position (-3.34, 2.4, -1.4), rotation (0, 0, 0)")]
        [InlineData("Stage30", "press MainCamera ItemSelect04\nclick toub03\nwait 2.2\nshow dainose02",
            "dainose02: active, position (0, 0.02, 0), rotation (0, 0, 0)")]
        [InlineData("Stage26", "tilt 0 3 0\nwait 0.2\ntilt 0 0 -1\nwait 0.3\ntilt 0 3 0\nwait 0.1\ntilt 0 0 -1\nwait 0.3\ntilt 0 3 0\nwait 0.1\ntilt 0 0 -1\nwait 0.3\ntilt 0 3 0\nwait 0.1\ntilt 0 0 -1\nwait 1.2\nclick okeoke\nshow okeoke",
            "okeoke: active, position (-0.2, 0, 0), rotation (0, 0, 0)")]
        [InlineData("Stage27", "click guru04\nwait 0.4\nclick totte01\nwait 1\nshow movingyuka",
            "movingyuka: active, position (0, 0, 0), rotation (0, 0, 0)")]
        [InlineData("Stage28", "tilt 0 1 0\nwait 0.1\ntilt 0 0 -1\nwait 2.3\ntilt 0 1 0\nwait 0.5\ntilt 1 0 0\nwait 0.5\nshow maruns",
            "maruns: active, position (0, 0, 0), rotation (0, 0, 0), colour RGBA(1, 1, 1, 1), sprite Sp01")]
        public void WrongItemIsRefusedAndLockHolds(string scene, string commands, string heard)
        {
            // After each wrong item or tilt, the named object must still be in the state its show
            // line gives.
            Heard(Play.Scene(scene, commands), heard, null);
        }

        /// <summary>The handle pulled while a gear is still turning away from the answer does not lock
        /// the gears: they can be set right again and the floor moves.</summary>
        [Fact]
        public void Stage27HandleDuringAGearTurnLeavesTheGearsFree()
        {
            // Clicks each gear named in the string, then waits 0.4 s; for example, "guru02 guru02"
            // gives two turns of guru02.
            string Turns(string gears) => string.Concat(gears.Split(' ').Select(g => "click " + g + "\nwait 0.4\n"));
            // The handle is pulled right after a guru02 click, while that gear is still turning;
            // three more guru02 turns then let a second pull move the floor to z 2.31.
            var host = Play.Scene("Stage27", Turns("guru02 guru02 guru03 guru03 guru03 guru04 guru04 guru04")
                + "click guru02\nclick totte01\nwait 1\n" + Turns("guru02 guru02 guru02") + "click totte01\nwait 1.6\nshow movingyuka");
            Assert.Contains("movingyuka: active, position (0, 0, 2.31), rotation (0, 0, 0)", host.Log);
        }

        /// <summary>
        /// A null notHeard skips the negative check.
        /// </summary>
        static void Heard(GameHost host, string heard, string notHeard)
        {
            Assert.Contains(heard, host.Log);
            if (notHeard != null) Assert.DoesNotContain(notHeard, host.Log);
        }
    }
}
