// Stages 13 to 21: the digit wheels of 13, 15 and 20, the held buttons of 16, and the spots
// that 15 and 20 open to a tap only later.
using UnityEngine;

namespace LostDOOORS.Host
{
    static partial class Scenes
    {
        static void Stage13()
        {
            Wheels();
        }

        static void Stage15()
        {
            Wheels();
            Add<BoxCollider>("toub02").enabled = false;
        }

        static void Stage16()
        {
            Add<LongPressHandler>("toub01");
            Add<LongPressHandler>("toub02");
        }

        static void Stage20()
        {
            Wheels();
            Add<BoxCollider>("toub03").enabled = false;
        }

        /// <summary>num001..num004: a digit each, shown by SpriteChanger2 (ChangeSp01..10: 1..9, 0).</summary>
        static void Wheels()
        {
            for (int i = 1; i <= 4; i++)
            {
                Add<SpriteRenderer>("num00" + i);
                Sprites(Add<SpriteChanger2>("num00" + i), 10);
            }
        }
    }
}
