/*
 * Base notification asset: a name, a display duration defaulting to 2, an unskippable flag, and
 * empty text and sprite lists. Show passes the asset to the NotifyManager's button notification;
 * subclasses override the lists and the target.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/Notification_Data", order = 1)]
public class Notification_Base_Data : ScriptableObject, IStringList, ISpriteList
{
    public string Name;

    ReferenceID NotificationID;
    public float duration = 2;

    public bool unskippable = false;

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
