using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/Level", order = 1)]
public class LevelData : ScriptableObject
{
    public SceneReference Scene;

    public void LoadLevel()
    {
        SceneLoadManager.Instance.ChangeLevel(this);
    }
}
