/*
 * Shows or hides a view through delegates and UnityEvents, and subscribes to a shared
 * UI_View_Reference asset so other code can trigger it through that asset.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Runs its lifecycle methods before scripts with the default order.
/// </summary>
[DefaultExecutionOrder(-100)]
public class UI_View : MonoBehaviour
{
    public UI_View_Reference Reference;

    public Actions.OnAction OnShow, OnHide, OnStart;
    
    public UnityEvent OnShowEvent, OnHideEvent, OnStartEvent;
    public bool StartHidden;

    public void Start()
    {
        if (StartHidden)
            Hide();
        OnStart?.Invoke();
        OnStartEvent.Invoke();
    }

    public void OnEnable()
    {
        // Without a Reference asset the view only responds to direct calls.
        if (!Reference)
            return;
        Reference.OnShow += Show;
        Reference.OnHide += Hide;
    }
    public void OnDisable()
    {
        if (!Reference)
            return;
        Reference.OnShow -= Show;
        Reference.OnHide -= Hide;
    }

    public void Hide()
    {
        OnHide?.Invoke();
        OnHideEvent.Invoke();
    }

    public void Show()
    {
        OnShow?.Invoke();
        OnShowEvent.Invoke();
    }
}
