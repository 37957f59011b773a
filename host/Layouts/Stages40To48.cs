// Stages 40 to 48: the drawer's slider, the wall and the handle that are dragged, the digit and
// count displays, and the turning gears.
using UnityEngine;

namespace LostDOOORS.Host
{
    static partial class Scenes
    {
        static void Stage40()
        {
            // The limits are set on the component that Add returns; the layout gives the slider no
            // other values.
            var slider = Add<DrugHandler05>("sliders");
            slider.Xsmall = 0;
            slider.Xbig = 0.5f;
        }

        static void Stage43()
        {
            Displays("num001", "num002", "num003", "num004");
        }

        static void Stage44()
        {
            // The wall's limits run from 0 to 9 on x, wider than stage 40's 0 to 0.5.
            var wall = Add<DrugHandler03>("iwakabes");
            wall.Xsmall = 0;
            wall.Xbig = 9;
            Displays("btn01m", "btn02m", "btn03m", "btn04m", "btn05m");
        }

        static void Stage45()
        {
            Displays("btn01m", "btn02m", "btn03m", "btn04m", "btn05m");
        }

        static void Stage46()
        {
            var handle = Add<DrugHandler06>("totte01");
            handle.Ysmall = 1;
            handle.Ybig = 4.5f;
            // Place finds the totte01 that Add just made and moves it to y 4.5, the same value as
            // Ybig.
            Place("totte01", 0, 4.5f, 0);
            // Each gear object gets its own Haguruma.
            Add<Haguruma>("haguruma01");
            Add<Haguruma>("haguruma02");
        }

        static void Stage47()
        {
            Displays("maruns");
        }
    }
}
