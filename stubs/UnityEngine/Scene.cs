// Stand-in for the Unity engine (UnityEngine.SceneManagement): scenes are not written, so a load completes on the
// next frame and, for a single load, destroys every root object that was not kept with DontDestroyOnLoad.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            void Tick()
            {
                op.m_Progress = 0.9f;
                if (!op.allowSceneActivation) return;
                Engine.Updating -= Tick;
                Finish(mode);
                op.Complete();
            }
            Engine.Updating += Tick;
            return op;
        }
        static void Finish(LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var go in Engine.Roots())
                    if (!go.m_DontDestroy) Engine.DestroyNow(go);
        }
    }
}
