// Stand-in for Unity's scene loading (namespace UnityEngine.SceneManagement).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// As in Unity, the scene changes on the next frame: the current scene's objects and
        /// coroutines end, and the host builds the named scene.
        /// </summary>
        public static void LoadScene(string sceneName) => Host.sceneToLoad = sceneName;
    }
}
