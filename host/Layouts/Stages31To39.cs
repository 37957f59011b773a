// Stages 31 to 39: the dials' digits (31), the thrown ball and its target (34), the drone, its
// remote and targets (37), the ball, its holes, bell and deflectors (38).
using UnityEngine;

namespace LostDOOORS.Host
{
    static partial class Scenes
    {
        static void Stage31()
        {
            Displays("btn01m", "btn02m", "btn03m", "btn04m", "btn05m");
        }

        static void Stage34()
        {
            // Place makes nageball if the scene has none, so the ball exists before the Nageru
            // below is pointed at it.
            var ball = Place("nageball", 0, 0.5f, -23);
            ball.tag = "Player";
            ball.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            var thrower = Add<Nageru>("toub02");
            thrower.nagemono = ball;
            thrower.power = new Vector3(0, 4, 12);
            // The same Stage22Triger that stage 22 puts on its dartboard, here on matomat.
            Add<Stage22Triger>("matomat");
        }

        static void Stage37()
        {
            Place("doron", 0, 0.2f, -15).tag = "Player";
            // Names are built from the loop number: doronh1 to doronh4, target01 to target07 and
            // rimobtn1 to rimobtn5.
            for (int i = 1; i <= 4; i++) Add<Stage37Rotation>("doronh" + i);
            for (int i = 1; i <= 7; i++) Add<Stage37Triger>("target0" + i);
            for (int i = 1; i <= 5; i++) Add<ClickHandler4>("rimobtn" + i);
            Displays("maruns");
        }

        static void Stage38()
        {
            Tag("Tamatama", "Player");
            // Triger01 to Triger05 and bell share Stage38Triger; kirikaeki01 to kirikaeki04 get
            // HitSound.
            for (int i = 1; i <= 5; i++) Add<Stage38Triger>("Triger0" + i);
            Add<Stage38Triger>("bell");
            for (int i = 1; i <= 4; i++) Add<HitSound>("kirikaeki0" + i);
        }
    }
}
