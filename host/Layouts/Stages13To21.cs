// Stages 13 to 21: the digit wheels of 13, 15 and 20, the held buttons of 16, and the spots
// that 15 and 20 open to a tap only later.
using UnityEngine;

namespace LostDOOORS.Host
{
    static partial class Scenes
    {
        static void Stage13()
        {
            Displays("num001", "num002", "num003", "num004");
        }

        static void Stage15()
        {
            Displays("num001", "num002", "num003", "num004");
            Add<BoxCollider>("toub02").enabled = false;
        }

        static void Stage16()
        {
            Add<LongPressHandler>("toub01");
            Add<LongPressHandler>("toub02");
        }

        static void Stage20()
        {
            Displays("num001", "num002", "num003", "num004");
            Add<BoxCollider>("toub03").enabled = false;
        }
    }
}
