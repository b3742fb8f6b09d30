// Stands in for the Unity engine's SceneManager: a scene is what the player registered in
// Engine.scenes under its name.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}
