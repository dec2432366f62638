/*
 * Standard note data extended with a prefab for draggable items and, for each item, an ID plus its
 * list of text strings.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/File/FileNote_DragableContent", order = 1)]
public class DragableContent_Data : FileNote_Standard_Data
{
    public List<DragableUIObjectData> DragableData;
    public GameObject DragablePrefab;

    [System.Serializable]
    public class DragableUIObjectData
    {
        public ReferenceID ID;
        public List<string> TextString_List;
    }
}
