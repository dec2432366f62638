/*
 * Drop target that holds one dragged item under Target and records it in SlotUsedBy. Dropping onto
 * an occupied slot swaps the items: the current occupant moves to the dragged item's old position
 * and parent, and if that parent lies inside another slot, that slot records it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SlotUI : MonoBehaviour, IDropHandler
{
    public Transform Target;
    public Transform SlotUsedBy;
    public bool NoConstaints = true;

    public Transform ColorTransform;
    CanvasGroup ColorCanvasGroup;
    Image ColorImage;

    void Start(){
        ColorCanvasGroup = ColorTransform.GetComponent<CanvasGroup>();
        ColorImage = ColorTransform.GetComponent<Image>();
    }

    public virtual void OnDrop(PointerEventData eventData){
        // Drops are ignored entirely while NoConstaints is false.
        if (eventData != null && NoConstaints)
        {
            DragableUI instance = eventData.pointerDrag.GetComponent<DragableUI>();
            if (instance != null)
            {
                if (SlotUsedBy)
                {
                    //falls Drag raus ist, dann zurücklegen
                    DragableUI inside = SlotUsedBy.GetComponent<DragableUI>();
                    // Example: A is dragged from slot S1 onto slot S2, which holds B. A's begin
                    // drag has already cleared S1, so B lands in A's old parent under S1, and S1
                    // records B.
                    inside.transform.position = instance.tempPostion;
                    inside.transform.SetParent(instance.lastParent);

                    if(inside.transform.GetComponentInParent<SlotUI>()){
                        eventData.pointerDrag.transform.localPosition = Vector3.zero;
                        inside.transform.GetComponentInParent<SlotUI>().SlotUsedBy = inside.transform;
                    }
                }

                instance.OnDropSlot_Action?.Invoke();
            }

            // This runs even when the dropped object has no DragableUI.
            eventData.pointerDrag.transform.SetParent(Target);
            eventData.pointerDrag.transform.localPosition = Vector3.zero;
            SlotUsedBy= eventData.pointerDrag.transform;
        }
    }

    public virtual void Reset(){
        if (SlotUsedBy)
        {
            SlotUsedBy = null;
        }
    }

    public void HideColor(){
        ColorCanvasGroup.alpha = 0;
    }

    public void ShowColor(Color c){
        ColorCanvasGroup.alpha = 1;
        ColorImage.color = c;
    }
}
