// The objects of stages 1, 2, 3 and 9 that a blank placeholder does not give.
namespace LostDOOORS.Host
{
    static partial class Scenes
    {
        static void Stage3()
        {
            Add<Stage3Triger>("Tamatama");
        }
    }
}
