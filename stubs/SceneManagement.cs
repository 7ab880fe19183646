// Part of the Unity stand-in: LoadScene records the scene asked for, for example/ to load.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string sceneToLoad;

    /// <summary>
    /// Only records the name; Unity loads the scene.
    /// </summary>
    public static void LoadScene(string sceneName) => sceneToLoad = sceneName;
}
