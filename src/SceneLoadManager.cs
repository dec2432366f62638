using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoadManager : MonoBehaviour
{
    public static SceneLoadManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void ChangeLevel(LevelData level)
    {
        SceneManager.LoadScene(level.Scene);
    }
}
