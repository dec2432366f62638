/*
 * Marked obsolete; a SelectableGameobject that adds a serialized SelectedList of GameObjects.
 */
using cakeslice;
using System.Collections.Generic;
using UnityEngine;

[System.Obsolete]
public class SelectableMultiGameobject : SelectableGameobject
{
    public List<GameObject> SelectedList;
}
