/*
 * On trigger enter or exit, finds the other collider's Root and then the EventContainer on that
 * root. If the configured event is found there, it fires with the other object, this object and
 * the trigger type.
 */
using UnityEngine;

public class TriggerEnterEventPasser : MonoBehaviour
{

    public ReferenceID TriggerEnterEvent;
    public ReferenceID TriggerStayEvent;
    public ReferenceID TriggerExitEvent;

    private void OnTriggerEnter(Collider other)
    {
        // An unassigned event reference means nothing is passed on.
        if (TriggerEnterEvent)
        {
            ProcessEvent(TriggerEnterEvent, other, Actions.TRIGGERTYPE.ENTER);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (TriggerExitEvent)
        {
            ProcessEvent(TriggerExitEvent, other, Actions.TRIGGERTYPE.EXIT);
        }
    }

    void ProcessEvent(ReferenceID trigger, Collider other, Actions.TRIGGERTYPE triggertype)
    {
        if (trigger)
        {
            if (other.GetComponent<Root>() != null)
            {
                // The event is looked up on the root object rather than on the collider's own
                // object.
                Transform otherRoot = other.GetComponent<Root>().GetRoot();
                if (otherRoot && otherRoot.TryGetComponent<EventContainer>(out var eventContainer))
                {
                    // The found event is cast to Registerable_Action_Trigger and is fired only if
                    // it is not null.
                    Registerable_Action_Trigger evt = (Registerable_Action_Trigger)eventContainer.GetEvent(trigger);
                    if (evt != null)
                    {
                        evt.Trigger(other.gameObject, gameObject, triggertype);
                    }
                }
            }
        }
    }

}
