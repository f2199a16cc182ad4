// A stand-in for Unity's SceneManager, not the engine.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string loadedScene;
    /// <summary>
    /// Only records the name; Unity also loads the scene.
    /// </summary>
    public static void LoadScene(string sceneName) => loadedScene = sceneName;
}
