using cakeslice;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hover shows an outline; a click fires OnMouseClickEvent and, with BlockSelectionButFireEvent set,
/// does not become a normal selection.
/// </summary>
[DefaultExecutionOrder(1000)]
public class SelectableGameobject_MouseClick : MonoBehaviour, ISelectable
{
    public ReferenceID OnHoverBeginRef;
    public ReferenceID OnHoverEndRef;
    public ReferenceID OnMouseClickRef;

    [HideInInspector] public Registerable_Selectable_Action OnHoverBeginEvent;
    [HideInInspector] public Registerable_Selectable_Action OnHoverEndEvent;
    [HideInInspector] public Registerable_Selectable_Action OnMouseClickEvent;

    public static int SelectColorId = 1;

    public List<Outline> OutlineObjects;
    public bool BlockSelectionButFireEvent;

    private bool Selected;

    public virtual void Start()
    {
        Initialize();
    }

    public void Initialize()
    {
        // Without an EventContainer on this object nothing is hooked up and the hover events stay
        // null.
        if (!GetComponent<EventContainer>())
        {
            Debug.LogError("No eventcontainer!");
            return;
        }
        EventContainer EventContainer = GetComponent<EventContainer>();

        OnHoverBeginEvent = (Registerable_Selectable_Action)EventContainer.GetEvent(OnHoverBeginRef);
        OnHoverEndEvent = (Registerable_Selectable_Action)EventContainer.GetEvent(OnHoverEndRef);

        // The click event is optional; the null-conditional calls below allow it to be missing.
        if (OnMouseClickRef)
        {
            OnMouseClickEvent = (Registerable_Selectable_Action)EventContainer.GetEvent(OnMouseClickRef);
        }

        OnHoverBeginEvent.OnTrigger += ActivateOutline;
        OnHoverEndEvent.OnTrigger += DeactivateOutline;
    }

    public void ReplaceOutlines()
    {
        OutlineObjects.Clear();
        OutlineObjects.AddRange(GetComponentsInChildren<Outline>());
    }

    public virtual bool OnBeginHover(GameObject caller, Vector3 position)
    {
        OnHoverBeginEvent?.Trigger(position, caller);

        return true;
    }

    public virtual bool OnEndHover(GameObject caller, Vector3 position)
    {
        OnHoverEndEvent?.Trigger(position, caller);

        return true;
    }

    /// <summary>
    /// The click event always fires; returning false stops SelectingObject before it stores this
    /// object, as BlockSelectionButFireEvent set does.
    /// </summary>
    public virtual bool OnBeginSelected(GameObject caller, Vector3 position)
    {
        OnMouseClickEvent?.Trigger(position, caller);

        if (!BlockSelectionButFireEvent)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A selected object (BlockSelectionButFireEvent not set) lets the selection move on; returning
    /// false would keep CurrentSelected on this object when something else is clicked.
    /// </summary>
    public virtual bool OnEndSelected(GameObject caller, Vector3 position)
    {
        if (!BlockSelectionButFireEvent)
        {
            return true;
        }

        return false;
    }

    public void ActivateOutline()
    {
        if (Selected)
        {
            return;
        }

        for (int i = 0; i < OutlineObjects.Count; i++)
        {
            OutlineObjects[i].eraseRenderer = false;
        }
    }

    public void DeactivateOutline()
    {
        if (Selected)
        {
            return;
        }

        for (int i = 0; i < OutlineObjects.Count; i++)
        {
            OutlineObjects[i].eraseRenderer = true;
        }
    }
}
