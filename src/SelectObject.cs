/*
 * Drives mouse hover and click selection of scene objects. Each frame, Update raycasts from the
 * main camera through the mouse into Layer and maps the hit to the object named by its Root
 * component. HoverObject then fires hover callbacks only when the hovered ISelectable changes.
 * CheckMouseInput turns a press and release over the same hovered object into SelectingObject,
 * which moves CurrentSelected and fires begin and end selection callbacks; either callback can
 * refuse the change.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SelectObject : MonoBehaviour
{
    public LayerMask Layer;

    private Camera Cam;

    public GameObject CurrentHovered;
    public GameObject CurrentSelected;

    public Actions.OnChangeGameObject OnCurrentSelectedChanged;
    public Actions.OnChangeGameObject OnCurrentHoverChanged;

    private void Start()
    {
        // Camera.main is read once here, so a later camera change is not picked up.
        Cam = Camera.main;
    }

    public void RayCast()
    {
        RaycastHit hit;
        if (Physics.Raycast(Cam.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, Layer))
        {
            // UI under the pointer blocks the hit unless the UI object under the default mouse
            // pointer (id -1) carries the NONBLOCKING_GUI tag.
            if (!EventSystem.current.IsPointerOverGameObject() ||
                ((LewdInputModule)EventSystem.current.currentInputModule).pointerData[-1].pointerCurrentRaycast.gameObject.CheckMultiTag(MultiTag.TAGS.NONBLOCKING_GUI))
            {
                Process(hit);
                return;
            }
        }

        // Reached on a miss or a blocked hit, and clears the hover.
        HoverObject(null, null, this.gameObject, Vector3.zero);
    }

    public void Process(RaycastHit hit)
    {
        Root root = hit.collider.gameObject.GetComponent<Root>();
        GameObject HoverThisThing = root?.GetRoot()?.gameObject;

        if (HoverThisThing == null)
        {
            HoverObject(null, null, this.gameObject, Vector3.zero);
            return;
        }

        // The same root as the previous frame needs no work, so hover callbacks fire only on a
        // change.
        if (HoverThisThing == CurrentHovered)
        {
            return;
        }

        ISelectable hoverable = HoverThisThing.GetComponent<ISelectable>();

        HoverObject(hoverable, HoverThisThing, this.gameObject, hit.point);
    }

    public void ResetSelection()
    {
        HoverObject(null, null, this.gameObject, Vector3.zero);
        SelectingObject(this.gameObject, Vector3.zero, true);
    }

    public void HoverObject(ISelectable new_obj, GameObject new_GO, GameObject caller, Vector3 pos)
    {
        ISelectable old_value = null;

        if (CurrentHovered != null)
        {
            old_value = CurrentHovered.GetComponent<ISelectable>();
        }

        if (new_obj != old_value)
        {
            OnCurrentHoverChanged?.Invoke(new_GO);


            // The new object's begin hover runs before the old object's end hover.
            new_obj?.OnBeginHover(this.gameObject, pos);
            old_value?.OnEndHover(this.gameObject, pos);
        }

        // Stored even when the ISelectable did not change, for example between two roots that have
        // no ISelectable.
        CurrentHovered = new_GO;
    }

    public void SelectingObject(GameObject caller, Vector3 pos, bool forceSelection = false)
    {
        ISelectable old_value = null;
        ISelectable new_value = null;

        GameObject newGO = CurrentHovered;

        if (CurrentSelected != null)
        {
            old_value = CurrentSelected.GetComponent<ISelectable>();
        }

        if (CurrentHovered != null)
        {
            new_value = CurrentHovered.GetComponent<ISelectable>();
        }

        if (old_value != null)
        {
            // With something selected, a click on nothing selectable keeps the selection unless it
            // is forced; ResetSelection forces the selection to clear.
            if (new_value == null && !forceSelection)
            {
                return;
            }
        }

        // Raised before the callbacks below, which may still return early.
        OnCurrentSelectedChanged?.Invoke(newGO);

        if (new_value != old_value)
        {
            if (new_value != null)
            {
                // A false from OnBeginSelected or OnEndSelected returns before CurrentSelected is
                // stored, which keeps the old selection.
                if (!new_value.OnBeginSelected(this.gameObject, pos))
                {
                    return;
                }

                Debug.Log("Select");
            }

            if (old_value != null)
            {
                if (!old_value.OnEndSelected(this.gameObject, pos))
                {
                    return;
                }
            }
        }

        CurrentSelected = newGO;
    }

    public void Update()
    {
        RayCast();
        CheckMouseInput();
    }

    private GameObject tempMouseClickGameObject;

    public void CheckMouseInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            tempMouseClickGameObject = CurrentHovered;
        }


        // Selection happens only on a release while the object hovered at the press is still
        // hovered; for example, a press over A and a release over B selects nothing.
        if (tempMouseClickGameObject == CurrentHovered)
        {
            if (Input.GetMouseButtonUp(0))
            {
                SelectingObject(this.gameObject, Vector3.zero);
            }
        }
    }
}
