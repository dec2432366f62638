/*
 * Routes show requests to notification components by ReferenceID. Each ShowNotification overload
 * scans Notification_List and passes the data to PopulateNotification, which calls Show on every
 * entry whose ID matches, not only the first.
 */
using System.Collections.Generic;
using UnityEngine;

public class NotifyManager : MonoBehaviour
{
    [SerializeField] private List<Notification> Notification_List = new List<Notification>();

    public ReferenceID SimpleNotification;
    public ReferenceID ButtonNotification;
    public ReferenceID Conversation;

    /// <summary>
    /// textList needs at least two entries, header then description; fewer throws
    /// ArgumentOutOfRangeException. Only the first sprite is used, and a null or empty sprite list
    /// gives no image.
    /// </summary>
    public void ShowNotification(ReferenceID NotificationID, List<string> textList, List<Sprite> spriteList = null, float duration = 2.5f)
    {
        for (int i = 0; i < Notification_List.Count; i++)
        {
            if (Notification_List[i].ID == NotificationID)
            {
                PopulateNotification(Notification_List[i], new Notification_Simple_Data { Header = textList[0], Desc = textList[1], Image = spriteList != null && spriteList.Count > 0 ? spriteList[0] : null, duration = duration });
            }
        }
    }

    public void ShowNotification(ReferenceID NotificationID, Notification_Base_Data NotificationData)
    {
        for (int i = 0; i < Notification_List.Count; i++)
        {
            if (Notification_List[i].ID == NotificationID)
            {
                PopulateNotification(Notification_List[i], NotificationData);
            }
        }
    }

    public void PopulateNotification(Notification notify, Notification_Base_Data NotificationData)
    {
        notify.Show(NotificationData);
    }
}
