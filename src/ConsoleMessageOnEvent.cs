/*
 * Writes Message to the Unity log each time the Registerable_Selectable_Action stored under Id in
 * EventContainer fires, subscribing once in Start.
 */
using UnityEngine;

public class ConsoleMessageOnEvent : MonoBehaviour
{
    public EventContainer EventContainer;
    public string Message;
    public ReferenceID Id;

    private void Start()
    {
        ((Registerable_Selectable_Action)EventContainer.GetEvent(Id)).OnTrigger += DrawMessage;
    }

    public void DrawMessage()
    {
        Debug.Log(Message);
    }
}
