// Stand-in for the third-party loading-screen asset: loads the scene with no loading screen shown.
using UnityEngine.SceneManagement;

public class LO_LoadingScreen
{
    public static void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
