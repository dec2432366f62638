/*
 * Lets a UI element be dragged inside its DragableContainer and dropped into a SlotUI or back onto
 * the container. Begin drag frees the slot the element occupied and records the position and
 * parent that SlotUI.OnDrop uses to send back a displaced item. A drop outside any slot returns
 * the element to the container and raises OnDrop_Action.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragableUI : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [SerializeField]
    EventContainer EventContainer;
    [SerializeField]
    public Transform Moveable;
    [SerializeField]
    private RectTransform rect;
    private Canvas parentCanvasOfImageToMove;
    DragableContainer Container;

    public CanvasGroup canvasGroup;
    public Actions.OnAction OnDropSlot_Action;
    public Actions.OnAction OnDrop_Action;

    public Vector3 startPosition;
    public Vector3 tempPostion;
    public Transform lastParent;

    public void Start()
    {
        parentCanvasOfImageToMove = GetComponentInParent<Canvas>();
        Container = GetComponentInParent<DragableContainer>();
        startPosition = transform.position;
    }

    public void OnDrag(PointerEventData data)
    {
        Vector3 tempPos = Moveable.position;

        Vector2 pos;
        // Maps the mouse position into the canvas rectangle's local space through the canvas
        // camera, then back to world space, so Moveable sits under the pointer.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvasOfImageToMove.transform as RectTransform, Input.mousePosition, parentCanvasOfImageToMove.worldCamera, out pos);
        Moveable.position = parentCanvasOfImageToMove.transform.TransformPoint(pos);

        // If the container rejects the new position on an axis, that axis reverts to its value
        // before this drag step; the y check also restores z.
        if (!Container.CheckPositionX(rect)){
            Moveable.position = new Vector3(tempPos.x, Moveable.position.y, Moveable.position.z);
        }

        if (!Container.CheckPositionY(rect)){
            Moveable.position = new Vector3(Moveable.position.x, tempPos.y, tempPos.z);
        }
    }

    public void OnShow()
    {
        parentCanvasOfImageToMove = GetComponentInParent<Canvas>();
        Container = GetComponentInParent<DragableContainer>();
    }

    void Reset()
    {
        rect = GetComponent<RectTransform>();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Lets raycasts pass through the dragged element, so the slot underneath receives the drop
        // instead of the element itself.
        canvasGroup.blocksRaycasts = false;
        tempPostion = transform.position;
        lastParent = transform.parent;

        if (transform.GetComponentInParent<SlotUI>())
        {
            transform.GetComponentInParent<SlotUI>().SlotUsedBy = null;
        }
        transform.SetParent(Container.OnDragContainer);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        canvasGroup.blocksRaycasts = true;
        // A slot's OnDrop runs before this and reparents the element under its Target, so having
        // no SlotUI parent means the drop missed every slot.
        if (!transform.GetComponentInParent<SlotUI>())
        {
            transform.SetParent(Container.Container);
            OnDrop_Action?.Invoke();
        }
    }
}
