/*
 * Base for variable assets: onChanged notifies listeners, and currentName mirrors the asset name
 * so that ChangeName can rename the asset to an edited value.
 */
using UnityEngine;



public class ScriptableVariable_Base_Data : ScriptableObject
{
    /// <summary>
    /// Not serialized, so it starts false after each load and OnValidate captures the name once.
    /// </summary>
    private bool init = false;

    public string currentName;

    public Actions.OnAction onChanged;

    protected virtual void OnValidate()
    {
        if (!init)
        {
            currentName = name;
           init = true;
        }
    }

    public void ChangeName()
    {
        if (currentName != name)
        {
         name = currentName;
        }
    }
}
