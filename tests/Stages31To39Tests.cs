/*
 * Runs scripted command sequences against game scenes through a host and checks what follows: a
 * full walkthrough per stage through Play.Clears, wrong sequences that must leave the door shut,
 * and two stage-specific physics checks. Each script is newline-separated lines such as click,
 * wait, press, hit and hold. Shared constants are joined onto stage-specific prefixes, so several
 * cases end with the same steps.
 */
using LostDOOORS.Host;
using UnityEngine;
using Xunit;

namespace LostDOOORS.Tests
{
    public class Stages31To39Tests
    {
        /// <summary>
        /// Pull is appended to most wrong-move rows, so the final clicks are tried even though the
        /// moves before them were wrong.
        /// </summary>
        const string Pull = "click totte01\nwait 2.5\nclick cleargra\nwait 2.5\n";
        /// <summary>
        /// Plunger is the shared opening of the Stage35 row; the button presses that follow it are
        /// what that row varies.
        /// </summary>
        const string Plunger = "click toub01\nwait 0.8\nclick handletoub\nwait 0.8\nclick nakabuta\nwait 0.8\nclick suppon\n" +
            "press MainCamera ItemSelect01\nclick toub02\n";
        /// <summary>
        /// Ball is followed in the Stage34 test by a click on toub02 with no press before it, which
        /// is why the first assertion expects the ball still frozen.
        /// </summary>
        const string Ball = "press MainCamera ItemSelect01\nclick man3\nwait 0.5\nclick hanma\nwait 3.2\nclick getball\n";

        [Theory]
        [InlineData(31)]
        [InlineData(32)]
        [InlineData(34)]
        [InlineData(35)]
        [InlineData(36)]
        [InlineData(37)]
        [InlineData(38)]
        [InlineData(39)]
        public void WalkthroughClears(int stage)
        {
            Play.Clears(stage);
        }

        [Theory]
        [InlineData("Stage31", "click btn01\nclick btn02\nwait 0.3\nclick btn02\nwait 0.3\nclick btn02\nclick btn04\nwait 0.3\nclick btn04\nclick btn05\nclick btn03\n" + Pull)]
        [InlineData("Stage32", "click btn01\nclick btn02\nclick btn03\nclick btn04\nclick btn05\nclick btn06\nclick btn07\nclick btn08\nclick btn09\nclick totte05\n" + Pull)]
        [InlineData("Stage35", Plunger + "click btnb01\nwait 1\nclick btnb01\nwait 1\nclick btnb01\nwait 1\nclick btnb01\nwait 1\n" +
            "click btnb02\nwait 1\nclick btnb02\nwait 1\nclick btnb01\nwait 1\nclick btnb01\nwait 3\nclick cleargra\nwait 2.5\n")]
        [InlineData("Stage36", "click mawaru01\nwait 0.5\nclick mawaru01\nwait 0.5\nclick mawaru01\nclick mawaru02\n" + Pull)]
        [InlineData("Stage37", "hit target01 doron\nhit target02 doron\nhit target03 doron\nhit target04 doron\nhit target05 doron\nhit target06 doron\n" + Pull)]
        [InlineData("Stage39", "click btnb01\nwait 0.5\nclick btnb01\nwait 0.5\nclick btnb01\nclick btnb02\nwait 0.5\nclick btnb02\nwait 0.5\n" + Pull)]
        public void WrongMovesKeepTheDoorShut(string scene, string commands)
        {
            var host = Play.Scene(scene, commands);
            Assert.Equal(scene, host.ActiveScene);
            // Exact comparison with 0f means any movement of doorss, even a partial one, fails the
            // case.
            Assert.Equal(0f, GameObject.Find("doorss").transform.localPosition.y);
        }

        [Fact]
        public void Stage34BallIsThrownOnlyWhenChosenAndRestsAfterRiset()
        {
            // A GameHost is built here instead of calling Play.Scene, so the test can run three
            // batches and assert between them; using disposes it at the end.
            using (var host = new GameHost())
            {
                host.Boot("Stage34");
                host.Run(Ball + "click toub02");
                var ball = GameObject.Find("nageball").GetComponent<Rigidbody>();
                Assert.Equal(RigidbodyConstraints.FreezeAll, ball.constraints);
                // Only this second click on toub02 follows the item press, and it is the one
                // expected to free the ball and give it a positive z velocity.
                host.Run("press MainCamera ItemSelect01\nclick toub02");
                Assert.Equal(RigidbodyConstraints.None, ball.constraints);
                Assert.True(ball.velocity.z > 0);
                host.Run("wait 1\npress MainCamera Riset");
                Assert.Equal(RigidbodyConstraints.FreezeAll, ball.constraints);
                Assert.Equal(new Vector3(0, 0.5f, -23), ball.transform.localPosition);
                // The count covers all three batches, so exactly one SE_017 line must be logged in
                // the whole run.
                Assert.Equal(1, host.Count("sound SE_017"));
            }
        }

        [Fact]
        public void Stage37DroneFliesOnlyOnceThePropellersSpin()
        {
            // The first hold comes before rimobtn1 is clicked and the second after it, with the
            // same length.
            Play.Scene("Stage37", "hold rimobtn2 1\nclick rimobtn1\nwait 0.5\nhold rimobtn2 1");
            // The third argument rounds both values to three decimals before comparing.
            Assert.Equal(2.6f, GameObject.Find("doron").transform.localPosition.y, 3);
        }
    }
}
