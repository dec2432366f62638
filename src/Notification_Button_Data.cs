/*
 * Describes one notification button: its text, the notification that follows, lists of actions and
 * UnityEvents, and variable checks of the GlobalVariableEventTrigger.Check type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Notification_Button_Data : ScriptableObject {
    public string Name;
    [TextArea]
    public string ButtonText;
    public Notification_Base_Data NextNotification;

    public List<Action> ButtonAction_List = new List<Action>();
    public List<UnityEvent> ButtonEvent_List = new List<UnityEvent>();

    public List<GlobalVariableEventTrigger.Check> CheckList = new List<GlobalVariableEventTrigger.Check>();
}
