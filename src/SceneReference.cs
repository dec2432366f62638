using UnityEngine;

#region Usings

#endregion
/// <summary>
/// Converts implicitly to its path string for scene-loading calls; converting a null reference
/// throws.
/// </summary>
[System.Serializable]
public class SceneReference : ISerializationCallbackReceiver
{
    [SerializeField] private string scenePath = string.Empty;

    // makes it work with the existing Unity methods (LoadLevel/LoadScene)
    public static implicit operator string(SceneReference sceneReference) =>
        sceneReference.ScenePath;

    // makes it easier and more intuitive to access the scene path
    public string ScenePath
    {
        get => scenePath;
        set => scenePath = value;
    }

    public void OnBeforeSerialize()
    {
    }

    #region ISerializationCallbackReceiver

    public void OnAfterDeserialize()
    {
    }

    #endregion
}
