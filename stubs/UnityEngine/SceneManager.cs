// Stand-in for the Unity engine, not Unity's code: loads a scene through the builder that the
// start handed to StandInEngine.SetScenes.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Destroys the loaded scene's objects (OnDestroy runs), builds the scene with that index and
        /// sends Awake to its objects; Start comes before their first Update.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => StandInEngine.LoadScene(sceneBuildIndex);
    }
}
