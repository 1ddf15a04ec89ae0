// Stands in for Unity's scene loading and TextMeshPro's text.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;

        public static void LoadScene(string sceneName) => loadedScene = sceneName;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
    }
}
