// Stand-in for the Unity engine, not Unity's code: scene loading. The host builds a scene's
// objects itself; a load asked for in one frame happens at the start of the next (Engine.Step).
using System;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            completed?.Invoke(this);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }

        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName, null);
        }

        /// <summary>Loads the scene at that place in the host's build list.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.LoadScene(Engine.buildScenes[sceneBuildIndex], operation);
            return operation;
        }
    }
}
