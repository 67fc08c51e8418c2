/*
 * Loads a scene by build index through Unity's SceneManager.
 */
using UnityEngine.SceneManagement;

public class ManagerScene
{
    public static void SceneLoad(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
    }
}
