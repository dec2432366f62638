/*
 * Invokes the inspector UnityEvent whenever the Registerable_Action found under TriggerEvent in
 * Container fires, subscribed only while this component is enabled.
 */
using UnityEngine;

public class UnityEventOnEvent : MonoBehaviour
{
    public EventContainer Container;
    public ReferenceID TriggerEvent;

    public UnityEngine.Events.UnityEvent Event;

    private void OnEnable()
    {
        ((Registerable_Action)Container.GetEvent(TriggerEvent)).OnTrigger += Trigger;
    }

    private void OnDisable()
    {
        ((Registerable_Action)Container.GetEvent(TriggerEvent)).OnTrigger -= Trigger;
    }

    public void Trigger()
    {
        Event.Invoke();
    }
}
