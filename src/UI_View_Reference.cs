/*
 * Asset that relays Show and Hide to subscribed views; the context menu entries let them be fired
 * from the inspector.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/UI_View", order = 1)]
public class UI_View_Reference : Registerable
{
    public Actions.OnAction OnShow, OnHide;

    [ContextMenu("Show")]
    public void Show()
    {
        OnShow?.Invoke();
    }

    [ContextMenu("Hide")]
    public void Hide()
    {
        OnHide?.Invoke();
    }
}
