// Stand-in for the Unity engine (not rebuilt; see design.md): scenes registered by the host, loaded
// at the end of a frame.
namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress = 0.9f;
        public bool isDone;
        /// <summary>Until true, progress stays at 0.9 and the scene waits.</summary>
        public bool allowSceneActivation = true;
        internal int sceneIndex;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.SceneName(Engine.activeScene), buildIndex = Engine.activeScene }; }
        public static void LoadScene(int sceneBuildIndex) { Engine.pendingLoad = new AsyncOperation { sceneIndex = sceneBuildIndex }; }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.pendingLoad = new AsyncOperation { sceneIndex = sceneBuildIndex }; }
    }
}
