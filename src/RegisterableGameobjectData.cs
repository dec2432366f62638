/*
 * Shared asset slot for one GameObject; every assignment, including null, notifies OnChange
 * subscribers with the new value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/Registerable Gameobject", order = 1)]
public class RegisterableGameobjectData : Registerable
{
    private GameObject _gameObject;
    public GameObject gameObject
    {
        get { return _gameObject; }
        set
        {
            _gameObject = value;
            OnChange?.Invoke(_gameObject);
        }
    }

    public Actions.OnChangeGameObject OnChange;
}
