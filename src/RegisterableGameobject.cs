/*
 * Registers this GameObject in a shared asset while it is enabled.
 */
using UnityEngine;

public class RegisterableGameobject : MonoBehaviour
{
    public RegisterableGameobjectData Data;

    public void OnEnable()
    {
        Data.gameObject = gameObject;
    }

    private void OnDisable()
    {
        // Leaves a newer registration by another object in place.
        if (Data.gameObject == gameObject)
        {
            Data.gameObject = null;
        }
    }
}
