// Runs the game through the host as a player would, for the tests.
using System;
using System.IO;
using System.Linq;
using LostDOOORS.Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LostDOOORS.Tests
{
    /// <summary>
    /// The tests share static state such as PlayerPrefs and GameObject.Find, which is why the
    /// assembly runs them one at a time.
    /// </summary>
    static class Play
    {
        /// <summary>Boots the game into a scene and runs the given commands.</summary>
        public static GameHost Scene(string scene, string commands = "")
        {
            var host = new GameHost();
            host.Boot(scene);
            host.Run(commands);
            return host;
        }

        /// <summary>Boots the scene and plays a walkthrough of tests/walkthroughs, beside the solution.</summary>
        public static GameHost Walkthrough(string scene, string file, string more = "")
        {
            // The newline keeps the last line of the file and the first extra command from running
            // together.
            return Scene(scene, File.ReadAllText(Path.Combine(WalkthroughFolder(), file)) + "\n" + more);
        }

        static string WalkthroughFolder()
        {
            // This walks up from the test binary's folder to the one holding the solution file,
            // and throws if no parent has it.
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "LostDOOORS.sln")))
                    return Path.Combine(dir.FullName, "tests", "walkthroughs");
            }
            throw new DirectoryNotFoundException("LostDOOORS.sln");
        }

        /// <summary>A stage's walkthrough clears it: the next scene loads and pref Clear is set (through the
        /// interstitial on the way to Stage11, 21, 31 and 41), with every command taken.</summary>
        public static void Clears(int stage)
        {
            // The file name pads the stage number to two digits, so stage 4 reads Stage04.txt
            // while its scene is Stage4.
            var host = Walkthrough("Stage" + stage, "Stage" + stage.ToString("00") + ".txt");
            Assert.Equal("Stage" + (stage + 1), host.ActiveScene);
            Assert.Contains("pref Clear=" + (stage + 1), host.Log);
            Assert.Equal(stage + 1, PlayerPrefs.GetInt("Clear"));
            // This holds when the next stage is 11, 21, 31 or 41.
            if ((stage + 1) % 10 == 1) Assert.Contains("ad interstitial shown", host.Log);
            // Any of these lines means that a command of the walkthrough missed.
            Assert.DoesNotContain(host.Log, line => line.StartsWith("error") || line.EndsWith(" is not there")
                || line.EndsWith(" has no drag handler") || line.EndsWith(" takes no tap"));
        }

        public static int Count(this GameHost host, string line)
        {
            return host.Log.Count(l => l == line);
        }
    }
}
