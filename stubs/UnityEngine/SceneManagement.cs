// Stand-in for Unity's scene loading. There are no scene files: a load removes the old scene's objects
// (DontDestroyOnLoad ones stay) and records which scene is active; the run then builds it in code.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { Engine.LoadScene(new Scene(sceneName, -1)); }
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadScene(new Scene("", sceneBuildIndex)); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return new AsyncOperation(new Scene(sceneName, -1)); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return new AsyncOperation(new Scene("", sceneBuildIndex)); }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// A scene load that the player loop advances at the end of each frame: progress stops at 0.9 until
    /// allowSceneActivation is true, then the scene loads and isDone.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        readonly SceneManagement.Scene scene;
        public float progress { get; private set; }
        public bool isDone { get; private set; }
        public bool allowSceneActivation = true;

        internal AsyncOperation(SceneManagement.Scene scene)
        {
            this.scene = scene;
            Engine.loads.Add(this);
        }

        internal void Advance()
        {
            if (progress < 0.9f) { progress = 0.9f; return; }
            if (!allowSceneActivation) return;
            Engine.loads.Remove(this);
            Engine.LoadScene(scene);
            progress = 1f;
            isDone = true;
        }
    }
}
