/*
 * Simple notification carrying a list of button definitions. Show sends it to the NotifyManager's
 * Conversation display instead of the button notification the base class uses.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/Notification/NotificationButton", order = 1)]
public class Notification_WithButton_Data : Notification_Simple_Data {
    public List<Notification_Button_Data> ButtonList;

    public override void Show()
    {
        NotifyManager notifyManager = GlobalReferences.Singleton.NotifyManager.gameObject.GetComponent<NotifyManager>();
        notifyManager.ShowNotification(notifyManager.Conversation, this);
    }
}
