using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base notification asset. By default it shows through the button notification and returns empty
/// lists.
/// </summary>
public class Notification_Base_Data : ScriptableObject, IStringList, ISpriteList
{
    public string Name;

    ReferenceID NotificationID;
    public float duration;

    public object extraData;

    public virtual void Show(){
        NotifyManager notifyManager = GlobalReferences.Singleton.NotifyManager.gameObject.GetComponent<NotifyManager>();
        notifyManager.ShowNotification(notifyManager.ButtonNotification, this);
    }

    public virtual List<string> GetStringList()
    {
        return new List<string>();
    }

    public virtual List<Sprite> GetSpriteList()
    {
        return new List<Sprite>();
    }
}
