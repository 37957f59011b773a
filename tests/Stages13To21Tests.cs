/*
 * Walkthroughs for stages 13 to 21, plus checks that wrong solutions, missing items and unopened
 * spots are refused. A wrong solution must leave doorss at y 0 and signal01 at its dark red colour
 * even after the handle and cleargra are tried.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace LostDOOORS.Tests
{
    public class Stages13To21Tests
    {
        [Theory]
        [InlineData(13)]
        [InlineData(14)]
        [InlineData(15)]
        [InlineData(16)]
        [InlineData(17)]
        [InlineData(18)]
        [InlineData(19)]
        [InlineData(20)]
        [InlineData(21)]
        public void WalkthroughClears(int stage)
        {
            Play.Clears(stage);
        }

        static string Taps(string name, int count)
        {
            // Repeats a tap followed by a 0.2 s wait; for example, Taps("btnb02", 2) gives two
            // click-and-wait pairs.
            return string.Concat(Enumerable.Repeat("click " + name + "\nwait 0.2\n", count));
        }

        /// <summary>
        /// Expression-bodied, so each read builds new theory data with one wrong attempt per stage.
        /// </summary>
        public static TheoryData<string, string> WrongSolutions => new TheoryData<string, string>
        {
            { "Stage14", "press MainCamera ItemSelect02\nclick toub01\nwait 0.4\npress MainCamera ItemSelect03\nclick toub02\nwait 0.4\npress MainCamera ItemSelect04\nclick toub03\nwait 0.4" },
            { "Stage15", Taps("btnb01", 1) + Taps("btnb02", 4) + Taps("btnb03", 6) + Taps("btnb04", 2) },
            { "Stage16", "hold toub01 1.0" },
            { "Stage18", "click handlec1\nwait 0.6\nclick handlec1\nwait 0.6\nclick handlec2\nwait 0.6" },
        };

        /// <summary>Gems on the wrong stands, the right code without the torch, the ball held past
        /// the window, a handle pulled back: the handle does not open the door.</summary>
        [Theory]
        [MemberData(nameof(WrongSolutions))]
        public void WrongSolutionLeavesTheDoorShut(string scene, string commands)
        {
            // Each attempt starts 0.5 s in; the handle and cleargra taps that follow would finish
            // the stage if the attempt had been accepted.
            var host = Play.Scene(scene, "wait 0.5\n" + commands + "\nclick totte01\nwait 2\nclick cleargra\nwait 2.5");
            Assert.Equal(scene, host.ActiveScene);
            Assert.Equal(0f, GameObject.Find("doorss").transform.localPosition.y);
            Assert.Equal(new Color(0.6235f, 0, 0, 1), GameObject.Find("signal01").GetComponent<SpriteRenderer>().color);
        }

        [Theory]
        [InlineData("Stage17", "click toub04\nwait 0.3\nclick dial01", "sound SE_004", "sound SE_019")]
        [InlineData("Stage19", "click seicyu01", "sound SE_004", "sound SE_014")]
        public void WithoutTheItemTheTapIsRefused(string scene, string commands, string refused, string taken)
        {
            // The refusal line must be logged and the other line must not.
            var host = Play.Scene(scene, "wait 0.5\n" + commands + "\nwait 0.3");
            Assert.Contains(refused, host.Log);
            Assert.DoesNotContain(taken, host.Log);
        }

        [Fact]
        public void Stage19ColumnsBothAtTheBottomStartAgain()
        {
            // Six taps on each column bring both to the bottom, which starts the columns again; 3
            // and 5 taps then solve it, and the handle leads on to Stage20.
            var host = Play.Scene("Stage19", "wait 0.5\npress MainCamera ItemSelect01\n" + Taps("seicyu01", 6) + Taps("seicyu02", 6)
                + "wait 0.5\n" + Taps("seicyu01", 3) + Taps("seicyu02", 5) + "click totte01\nwait 2\nclick cleargra\nwait 2.5");
            Assert.Equal("Stage20", host.ActiveScene);
        }

        [Theory]
        [InlineData("Stage15", "toub02", "click toub01\npress MainCamera ItemSelect02\nclick toub04")]
        [InlineData("Stage20", "toub03", "click toub01\nwait 0.6")]
        public void HiddenSpotTakesNoTapUntilOpened(string scene, string spot, string opening)
        {
            // The spot is tapped once before and once after opening, so exactly one refusal means
            // only the first tap was refused, matching the collider the layout disables.
            var host = Play.Scene(scene, "wait 0.5\nclick " + spot + "\n" + opening + "\nclick " + spot);
            Assert.Equal(1, host.Count(spot + " takes no tap"));
        }
    }
}
