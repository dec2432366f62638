/*
 * Turns the draggable container into a quiz: each slot is matched to its settings by ReferenceID,
 * CheckResult colours every slot by whether the card it holds is on that slot's allowed list, and
 * ResetResult clears the slots and returns cards to the positions recorded during Populate.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class DragableContainer_Quiz : DragableContainer, IQuiz
{
    [System.Serializable]
    public class SlotContainerSetting
    {
        public SlotUI Slot;
        public ReferenceID ID;
    }

    [SerializeField]
    public List<SlotContainerSetting> SlotDataList;

    /// <summary>
    /// Spawn position per card in DragableSpawnContainer, used by ResetResult.
    /// </summary>
    public Dictionary<FileNote, Vector3> StartPositionDict = new Dictionary<FileNote, Vector3>();

    public override void Populate(FileNote_Base_Data Data)
    {
        // Cards are spawned by the base call, so their start positions can be recorded right
        // after.
        base.Populate(Data);

        foreach (var dra in tempContainer)
        {
            // Populate must run only once per instance: a second call re-adds the earlier cards
            // and Dictionary.Add throws on a duplicate key.
            StartPositionDict.Add(dra, dra.gameObject.transform.localPosition);
        }
    }

    /// <summary>
    /// Only the top-level SlotResult_List is filled; each entry pairs an occupied slot with whether
    /// its card is allowed.
    /// </summary>
    public class Result
    {
        public SlotUI Slot;
        public bool result;
        public List<Result> SlotResult_List = new List<Result>();
    }

    public void CheckResult()
    {
        Result result = CheckResultFromData(transform);

        // Every slot starts red, so slots left empty, which get no result entry, stay red.
        for (int i = 0; i < SlotDataList.Count; i++)
        {
            ColorField(SlotDataList[i].Slot, Color.red);
        }

        for (int i = 0; i < result.SlotResult_List.Count; i++)
        {
            if (result.SlotResult_List[i].result)
            {
                ColorField(result.SlotResult_List[i].Slot, Color.green);
            }
            else
            {
                ColorField(result.SlotResult_List[i].Slot, Color.red);
            }
        }

    }

    public void ResetResult()
    {
        for (int i = 0; i < SlotDataList.Count; i++)
        {
            SlotDataList[i].Slot.HideColor();
            SlotDataList[i].Slot.Reset();
        }

        foreach (var dra in tempContainer)
        {
            // Cards go back under the spawn container before their spawn position is restored.
            dra.gameObject.transform.parent = DragableSpawnContainer;
            // A card missing from the dictionary falls back to the container's origin.
            StartPositionDict.TryGetValue(dra, out Vector3 v);
            dra.gameObject.transform.localPosition =v;
        }
    }

    public void ColorField(SlotUI slot, Color c)
    {
        // Any colour passed in is forced to alpha 0.1.
        c.a = 0.1f;
        slot.ShowColor(c);
    }

    public void HideField(SlotUI slot)
    {
        slot.HideColor();
    }

    public SlotUI GetSlot(ReferenceID ID)
    {
        // Linear search; the first slot with a matching ID wins and an unknown ID gives null.
        for (int i = 0; i < SlotDataList.Count; i++)
        {
            if (SlotDataList[i].ID == ID)
            {
                return SlotDataList[i].Slot;
            }
        }
        return null;
    }

    public Result CheckResultFromData(Transform transform)
    {       
        Result slotResult = new Result();

        // Data must be a DragableContentQuiz_data, and every ID in its SlotSettings must exist in
        // SlotDataList, or GetSlot returns null and the check below throws.
        DragableContentQuiz_data data = (DragableContentQuiz_data)Data;

        for (int i = 0; i < data.SlotSettings.Count; i++)
        {
            if (GetSlot(data.SlotSettings[i].ID).SlotUsedBy && data.SlotSettings[i].Allowed_List.Contains(GetSlot(data.SlotSettings[i].ID).SlotUsedBy.GetComponent<FileNote>().Data.ID))
            {
                slotResult.SlotResult_List.Add(new Result() { Slot = GetSlot(data.SlotSettings[i].ID), result = true });
            }
            else if (GetSlot(data.SlotSettings[i].ID).SlotUsedBy)
            {
                slotResult.SlotResult_List.Add(new Result() { Slot = GetSlot(data.SlotSettings[i].ID), result = false });

            }

        }
        return slotResult;
    }
}
