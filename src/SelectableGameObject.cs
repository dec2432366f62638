/*
 * Selectable object that shows cakeslice outlines for hover and selection. Start looks up four
 * Registerable_Selectable_Action events in the EventContainer on this same object and subscribes
 * the outline methods to their OnTrigger. SelectObject's ISelectable calls trigger those events
 * with position and caller. Every call returns true, so this object never refuses a hover or
 * selection change.
 */
using cakeslice;
using System.Collections.Generic;
using UnityEngine;

public class SelectableGameobject : MonoBehaviour, ISelectable
{
    public ReferenceID OnHoverBeginRef;
    public ReferenceID OnHoverEndRef;
    public ReferenceID OnSelectedBeginRef;
    public ReferenceID OnSelectedEndRef;

    [HideInInspector] public Registerable_Selectable_Action OnHoverBeginEvent;
    [HideInInspector] public Registerable_Selectable_Action OnHoverEndEvent;
    [HideInInspector] public Registerable_Selectable_Action OnSelectedBeginEvent;
    [HideInInspector] public Registerable_Selectable_Action OnSelectedEndEvent;

    /// <summary>
    /// Static, so one value applies to all instances; the selection outline uses it, and
    /// deselecting resets the color to 0.
    /// </summary>
    public static int SelectColorId = 1;

    public List<Outline> OutlineObjects;

    /// <summary>
    /// While this is true, the hover methods do nothing, so ending a hover cannot erase the
    /// selection outline.
    /// </summary>
    private bool Selected;

    public virtual void Start()
    {
        // This uses GetComponent rather than a parent search, so the EventContainer must sit on
        // this same object.
        EventContainer EventContainer = GetComponent<EventContainer>();

        OnHoverBeginEvent = (Registerable_Selectable_Action)EventContainer.GetEvent(OnHoverBeginRef);
        OnHoverEndEvent = (Registerable_Selectable_Action)EventContainer.GetEvent(OnHoverEndRef);
        OnSelectedBeginEvent = (Registerable_Selectable_Action)EventContainer.GetEvent(OnSelectedBeginRef);
        OnSelectedEndEvent = (Registerable_Selectable_Action)EventContainer.GetEvent(OnSelectedEndRef);

        OnHoverBeginEvent.OnTrigger += ActivateOutline;
        OnHoverEndEvent.OnTrigger += DeactivateOutline;
        OnSelectedBeginEvent.OnTrigger += ActivateSelectOutline;
        OnSelectedEndEvent.OnTrigger += DeactivateSelectOutline;
    }

    public void ReplaceOutlines()
    {
        OutlineObjects.Clear();
        // GetComponentsInChildren includes this object and skips inactive objects by default.
        OutlineObjects.AddRange(GetComponentsInChildren<Outline>());
    }

    public virtual bool OnBeginHover(GameObject caller, Vector3 position)
    {
        OnHoverBeginEvent.Trigger(position, caller);

        return true;
    }

    public virtual bool OnEndHover(GameObject caller, Vector3 position)
    {
        OnHoverEndEvent.Trigger(position, caller);

        return true;
    }

    public virtual bool OnBeginSelected(GameObject caller, Vector3 position)
    {
        OnSelectedBeginEvent.Trigger(position, caller);

        return true;
    }

    public virtual bool OnEndSelected(GameObject caller, Vector3 position)
    {
        OnSelectedEndEvent.Trigger(position, caller);

        return true;
    }

    public void ActivateOutline()
    {
        if (Selected)
        {
            return;
        }

        // Hover leaves the color as it is, so after a deselect the hover outline draws in color 0.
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

    public void ActivateSelectOutline()
    {
        Selected = true;

        for (int i = 0; i < OutlineObjects.Count; i++)
        {
            OutlineObjects[i].eraseRenderer = false;
            OutlineObjects[i].color = SelectColorId;
        }
    }

    public void DeactivateSelectOutline()
    {
        Selected = false;
        for (int i = 0; i < OutlineObjects.Count; i++)
        {
            OutlineObjects[i].eraseRenderer = true;
            OutlineObjects[i].color = 0;
        }
    }
}
