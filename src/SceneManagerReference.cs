/*
 * Instance methods forwarding level changes to the SceneLoadManager singleton and quitting to
 * Application.Quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagerReference : MonoBehaviour
{
    
    public void LoadLevel(LevelData level)
    {
        SceneLoadManager.Instance.ChangeLevel(level);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
