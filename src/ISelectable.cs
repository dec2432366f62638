using UnityEngine;

/// <summary>
/// An object SelectObject can hover and select; the selection calls answer false to refuse the change.
/// </summary>
public interface ISelectable
{
    bool OnBeginHover(GameObject caller, Vector3 position);
    bool OnEndHover(GameObject caller, Vector3 position);
    bool OnBeginSelected(GameObject caller, Vector3 position);
    bool OnEndSelected(GameObject caller, Vector3 position);
}
