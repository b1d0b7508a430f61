// The engine stand-in's UI and scenes (see UnityEngine.cs).
namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        static Scene active;
        public static Scene GetActiveScene() => active;
        /// <summary>
        /// Here the scene is built at once, while Unity finishes a LoadScene on the next frame.
        /// </summary>
        public static void LoadScene(string name) { Host.objects.Clear(); active.name = name; Host.build(name); }
    }
}
