// The scenes, which are not written: what each one holds that the code needs, laid out by the
// host when the scene loads. A stage's own objects come from a method named after the scene
// (Stage4, Stage22, ...) in the Layouts files; everything else is a blank placeholder.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace LostDOOORS.Host
{
    static partial class Scenes
    {
        public static void Lay(Scene scene, LoadSceneMode mode)
        {
            Resources.filler = FillPrefab;
            string name = scene.name;
            if (name == "ManagerScene")
            {
                Manager();
                return;
            }
            Add<Camera>("MainCamera").gameObject.tag = "MainCamera";
            Add<UIEvent>("Canvas");
            if (name == "TitleScene")
            {
                Add<Titleclicker>("MainCamera");
                Add<SocialConnector.SocialConnectorPost>("Canvas");
            }
            else if (name == "StageSelect")
            {
                Add<MoneyPlus>("Canvas");
            }
            else if (name.StartsWith("Stage"))
            {
                Add<StageCommon>("MainCamera");
                var stage = typeof(StageCommon).Assembly.GetType(name == "Stage49" ? "Ending" : name);
                if (stage != null) Object("MainCamera").AddComponent(stage);
                for (int i = 1; i <= 5; i++)
                {
                    Add<Image>("itemwaku0" + i);
                    Sprites(Add<SpriteChanger>("itemwaku0" + i));
                }
                if (name == "Stage49") Add<SocialConnector.SocialConnectorPost>("Canvas");
                typeof(Scenes).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic)?.Invoke(null, null);
            }
        }

        static void Manager()
        {
            Add<commons>("Commons");
            Add<DontDestroy>("Commons");
            Add<AudioSource>("SoundManegers");
            var se = Add<SEplayer>("SoundManegers");
            for (int i = 1; i <= 30; i++)
            {
                typeof(SEplayer).GetField("sound" + i.ToString("00")).SetValue(se, new AudioClip("SE_0" + i.ToString("00")));
            }
            Add<DontDestroy>("SoundManegers");
            Add<Canvas>("CanvasFade");
            var fade = Add<FadeController>("CanvasFade");
            fade.canvasGroup = Add<CanvasGroup>("CanvasFade");
            Add<DontDestroy>("CanvasFade");
        }

        /// <summary>The object of the scene being laid out, made on first use.</summary>
        static GameObject Object(string name)
        {
            return GameObject.Find(name) ?? new GameObject(name);
        }

        static T Add<T>(string name) where T : Component
        {
            return Object(name).AddComponent<T>();
        }

        static GameObject Place(string name, float x, float y, float z)
        {
            var go = Object(name);
            go.transform.localPosition = new Vector3(x, y, z);
            return go;
        }

        static GameObject Tag(string name, string tag)
        {
            var go = Object(name);
            go.tag = tag;
            return go;
        }

        /// <summary>Fills a changer's sprite fields Sp01..Sp10 with sprites of those names.</summary>
        static void Sprites(Component changer)
        {
            for (int i = 1; i <= 10; i++)
            {
                var field = changer.GetType().GetField("Sp" + i.ToString("00"));
                field?.SetValue(changer, new Sprite("Sp" + i.ToString("00")));
            }
        }

        /// <summary>Objects that show a sprite chosen by SpriteChanger2 (ChangeSp01..10).</summary>
        static void Displays(params string[] names)
        {
            foreach (var name in names)
            {
                Add<SpriteRenderer>(name);
                Sprites(Add<SpriteChanger2>(name));
            }
        }

        /// <summary>The project's prefabs: effects delete themselves after 2 s; the rest are blank.</summary>
        static void FillPrefab(string path, GameObject prefab)
        {
            if (path.StartsWith("shizuku")) return;
            prefab.AddComponent<ObjectDeleter>().DeleteTime = 2;
        }
    }
}
