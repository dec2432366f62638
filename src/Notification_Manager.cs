/*
 * Base notification component: ID is the lookup key and Show and Hide toggle View; at this level
 * Show ignores its data and Populate does nothing.
 */
using System.Collections.Generic;
using System.Security.Policy;
using UnityEngine;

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
