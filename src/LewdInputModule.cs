using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// Makes the pointer data public, so SelectObject can read what the mouse pointer is over.
/// </summary>
public class LewdInputModule : StandaloneInputModule
{
    public Dictionary<int, PointerEventData> pointerData => m_PointerData;
}
