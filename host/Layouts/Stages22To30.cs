// Stages 22 to 30: the dartboard and its thrower, the drops and their catcher, the balls on
// their rails, and the lamps that count a sequence.
using UnityEngine;

namespace LostDOOORS.Host
{
    static partial class Scenes
    {
        static void Stage22()
        {
            Add<Stage22Triger>("datumato");
            var thrower = Add<Nageru>("datumato");
            thrower.nagemono = Tag("datsunage", "Player");
            thrower.power = new Vector3(0, 1.5f, 6f);
        }

        static void Stage23()
        {
            for (int i = 1; i <= 4; i++)
            {
                var drop = Resources.Prefab("shizuku0" + i);
                if (drop.GetComponents<Stage23Triger1>().Length == 0) drop.AddComponent<Stage23Triger1>();
            }
            var catcher = Tag("Fire", "Fire").AddComponent<DrugHandler01>();
            catcher.Xsmall = -1.26f;
            catcher.Xbig = 1.26f;
            Displays("maruns");
        }

        static void Stage25()
        {
            for (int i = 1; i <= 4; i++)
            {
                var ball = Add<DrugHandler02>("Tamatama" + i);
                ball.Ysmall = 0;
                ball.Ybig = 4;
            }
        }

        static void Stage28()
        {
            Displays("maruns");
        }
    }
}
