/*
 * Checks stages 40 to 48 with the same command scripts: full walkthroughs, then refused moves
 * judged by the host's log lines, and stage-specific checks of a button colour, gear angles and
 * the order of sounds. A refused move passes when its expected sound line is logged, the sound of
 * the right move is not, no line starts with "error", and the starting scene is still active.
 */
using UnityEngine;
using Xunit;

namespace LostDOOORS.Tests
{
    public class Stages40To48Tests
    {
        [Theory]
        [InlineData(40)]
        [InlineData(41)]
        [InlineData(42)]
        [InlineData(43)]
        [InlineData(44)]
        [InlineData(45)]
        [InlineData(46)]
        [InlineData(47)]
        [InlineData(48)]
        public void WalkthroughClears(int stage)
        {
            Play.Clears(stage);
        }

        /// <summary>
        /// The sequence is kept as a constant so its InlineData row stays readable; it ends with
        /// the rimobtn clicks that the row's comment calls the wrong order.
        /// </summary>
        const string Stage47WrongOrder =
            "click toub02\nwait 0.6\nclick toub03\nwait 0.6\nclick sementoget\npress MainCamera ItemSelect04\nclick toub04\nwait 1.5\n" +
            "press MainCamera ItemSelect03\nclick rimobtn3\nwait 0.3\nclick rimobtn1\nwait 0.3\nclick rimobtn3\nwait 0.3\n" +
            "click rimobtn3\nwait 0.3\nclick rimobtn4\nwait 0.3\nclick rimobtn2\nwait 0.3\nclick rimobtn1\nwait 0.3\nclick rimobtn2\nwait 1";

        /// <summary>A wrong move gives its own answer and not the one of the right move; the stage stays.</summary>
        [Theory]
        [InlineData("Stage40", "click totte01\nwait 2", "sound SE_004", "sound SE_005")]                  // handle before the dials: door shut
        [InlineData("Stage40", "press MainCamera ItemSelect05\nclick toub01\nwait 1", "sound SE_010", "sound SE_004")] // hammer does not cut the cord
        [InlineData("Stage41", "press MainCamera ItemSelect04\nclick futa2\nwait 0.5\nclick cleargra\nwait 2.5", "sound SE_006", "sound SE_002")] // no crowbar: lid holds
        [InlineData("Stage41", "click tb1\nwait 0.3\nclick handletoub\nwait 0.5", "sound SE_004", "sound SE_011")] // wrong dials: lid holds
        [InlineData("Stage44", "drag iwakabes 1000 0\nclick toub01\nwait 0.5", "sound SE_005", "sound SE_001")] // wall not far enough: no look
        [InlineData("Stage45", "tilt 0 0 -1.9\nwait 1", null, "sound SE_004")]                             // a soft tilt is no shake
        [InlineData("Stage46", "drag totte01 0 -200\nwait 0.5", "sound SE_004", "sound SE_011")]          // handle not pulled down far enough
        [InlineData("Stage47", Stage47WrongOrder, "sound SE_005", "sound SE_011")]                        // wrong remote button resets the count
        [InlineData("Stage48", "press MainCamera ItemSelect05\nclick toub01\nwait 1", "sound SE_001", "sound SE_011")] // the sword is no torch
        public void WrongMoveIsRefused(string scene, string commands, string heard, string notHeard)
        {
            var host = Play.Scene(scene, commands);
            // heard may be null, as in the Stage45 row, and then only the absence checks apply.
            if (heard != null) Assert.Contains(heard, host.Log);
            Assert.DoesNotContain(notHeard, host.Log);
            // Any log line starting with "error" fails the case, even when the expected sounds
            // match.
            Assert.DoesNotContain(host.Log, line => line.StartsWith("error"));
            Assert.Equal(scene, host.ActiveScene);
        }

        [Fact]
        public void Stage46SwapsOnlyNeighbours()
        {
            var host = Play.Scene("Stage46", "click btn01\nclick btn05");
            // Two clicks give one SE_001 line, and btn01 must then show the colour (1, 0.75, 0,
            // 1); Color equality compares every component exactly.
            Assert.Equal(1, host.Count("sound SE_001"));
            Assert.Equal(new Color(1f, 0.75f, 0f, 1f), GameObject.Find("btn01").GetComponent<SpriteRenderer>().color);
        }

        [Fact]
        public void Stage46GearsTurnUntilTheCrowbarStopsThem()
        {
            var host = Play.Scene("Stage46", "wait 1\npress MainCamera ItemSelect04\nclick toub02\nwait 1");
            // Both gears must land in the same 85 to 95 degree window about z, a margin that
            // allows some drift in timing.
            Assert.InRange(GameObject.Find("haguruma01").transform.localEulerAngles.z, 85f, 95f);
            Assert.InRange(GameObject.Find("haguruma02").transform.localEulerAngles.z, 85f, 95f);
            Assert.DoesNotContain(host.Log, line => line.StartsWith("error"));
        }

        [Fact]
        public void Stage47LidOpensWithItsSound()
        {
            var host = Play.Scene("Stage47", "click handletoub\nwait 0.5");
            // FindAll keeps only the sound lines, and the comparison is ordered, so SE_011 must
            // come before SE_008 and no other sound may appear.
            Assert.Equal(new[] { "sound SE_011", "sound SE_008" }, host.Log.FindAll(line => line.StartsWith("sound")));
            Assert.DoesNotContain(host.Log, line => line.StartsWith("error"));
        }
    }
}
