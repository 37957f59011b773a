// Stages 4 to 12: the components each stage enables as its puzzle goes on start disabled.
using UnityEngine;

namespace LostDOOORS.Host
{
    static partial class Scenes
    {
        /// <summary>
        /// Each component added here starts disabled; GameHost skips disabled MonoBehaviours and
        /// refuses taps on objects whose colliders are all disabled, so these spots stay dead until
        /// the stage enables them.
        /// </summary>
        static void Stage4()
        {
            Add<ClickAdforce>("jyamastone").enabled = false;
        }

        static void Stage5()
        {
            // With its only collider disabled, jyamastone answers "takes no tap"; the door's
            // disabled ClickHandler also stops GameHost adding a default one.
            Add<MeshCollider>("jyamastone").enabled = false;
            Add<SphereCollider>("handlec1").enabled = false;
            Add<ClickHandler>("door").enabled = false;
        }

        static void Stage6()
        {
            Add<SphereCollider>("houseki01").enabled = false;
        }

        static void Stage7()
        {
            Add<MeshCollider>("Barrel_BG_A").enabled = false;
            Add<BoxCollider>("toub03").enabled = false;
        }

        static void Stage10()
        {
            Add<BoxCollider>("toub02").enabled = false;
            Add<BoxCollider>("gallss").enabled = false;
            Add<SphereCollider>("houseki01").enabled = false;
        }

        static void Stage12()
        {
            Add<BoxCollider>("toub01").enabled = false;
            Add<BoxCollider>("toub03").enabled = false;
        }
    }
}
