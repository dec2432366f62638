/*
 * Quiz variant of draggable-content note data that adds slot settings, each pairing a slot ID with
 * a list of allowed item IDs.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/File/FileNote_DragableQuiz", order = 1)]
public class DragableContentQuiz_data : DragableContent_Data
{
    public List<SlotContainerSetting> SlotSettings;

    [System.Serializable]
    public class SlotContainerSetting
    {
        public ReferenceID ID;
        public List<ReferenceID> Allowed_List;
    }
}
