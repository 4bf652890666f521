// A plain stand-in for the Unity engine's scene loading, which can't be had here. No scene is
// read: loading one empties the scene of its objects, and the host's part builds the next in code.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            GameObject.scene.Clear();
        }
    }
}
