/*
 * Base view for a note bound to a data asset: Populate stores the data, and OnShow and OnHide are
 * empty hooks for subclasses to override.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class FileNote : MonoBehaviour
{
    [HideInInspector]
    public Transform TempContainer;

    public FileNote_Base_Data Data;

    public void SetTempContainer(Transform t)
    {
        TempContainer = t;
    }

    public virtual void Populate(FileNote_Base_Data data)
    {
        Data = data;
    }

    public virtual void OnShow()
    {

    }

    public virtual void OnHide()
    {

    }
}
