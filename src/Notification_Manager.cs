using System.Collections.Generic;
using System.Security.Policy;
using UnityEngine;

/// <summary>
/// Base data asset; duration defaults to 2 and GetSpriteList returns a new empty list on each call.
/// </summary>
[CreateAssetMenu(fileName = "data", menuName = "Data/Notification_Data", order = 1)]
public class Notification_Base_Data : ScriptableObject
{
    public virtual List<Sprite> GetSpriteList()
    {
        return new List<Sprite>();
    }

    public float duration = 2;

    public bool unskippable = false;
}

public class Notification : Notification_Base
{
    public List<UnityEngine.UI.Image> ImageList = new List<UnityEngine.UI.Image>();

    protected override void Populate(Notification_Base_Data populate_data)
    {
        base.Populate(populate_data);
    }
}

/// <summary>
/// Show and Hide only toggle the View; subclasses override Populate to fill content.
/// </summary>
public class Notification_Base : MonoBehaviour
{
    public ReferenceID ID;
    public UI_View View;

    protected virtual void Populate(Notification_Base_Data populate_data)
    {
    }

    public virtual void Show(Notification_Base_Data populate_data)
    {
        View.Show();
    }

    public virtual void Hide()
    {
        View.Hide();
    }
}
