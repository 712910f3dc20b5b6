// Stand-in for the Unity engine: SceneManager and AsyncOperation (scenes load at the end of the frame).
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool isDone => done;
        public float progress => done ? 1f : 0.9f;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => World.pendingScene = sceneBuildIndex;
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            World.pendingScene = sceneBuildIndex;
            return World.pendingOp = new AsyncOperation();
        }
    }
}
