using UnityEngine;

/// <summary>
/// Sends an event while the mouse drags over this object
/// </summary>
[DefaultExecutionOrder(1000)]
public class MouseEvents : MonoBehaviour
{
    public ReferenceID Id;
    public EventContainer Container;

    Registerable_Action Event;

    /// <summary>
    /// The event is looked up on the first drag and kept, so later changes to Id or Container are
    /// ignored.
    /// </summary>
    private void OnMouseDrag()
    {
        if (!Event)
        {
            Event = (Registerable_Action)Container.GetEvent(Id);
        }


        Event.OnTrigger?.Invoke();
    }

    private void Reset()
    {
        Container = GetComponentInParent<EventContainer>();
    }
}
