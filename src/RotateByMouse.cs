/*
 * Rotates ObjectToRotate in response to events found in EventContainer. A drag event turns it by
 * mouse movement relative to the main camera. A reset event restores the rotation saved on enable,
 * and optional enable and disable events toggle whether drags act. The Rotate button methods turn
 * it in fixed 15 degree steps.
 */
using UnityEngine;

public class RotateByMouse : MonoBehaviour
{
    public EventContainer EventContainer;

    public GameObject ObjectToRotate;

    /// <summary>
    /// Degrees per unit of mouse axis; for example, a Mouse X of 3 gives a 6 degree turn.
    /// </summary>
    private float Speed = 2;
    public bool drag_enabled = true;

    public ReferenceID DragRef;
    public ReferenceID ResetRotationRef;

    private Vector3 StartRotation;
    public Transform CustomRotationPoint;

    public ReferenceID EnableEventRef;
    public ReferenceID DisableEventRef;

    public void OnEnable()
    {
        // Saved on every enable, so ResetRotation returns to the rotation at the latest OnEnable,
        // not necessarily the first one in the scene.
        StartRotation = ObjectToRotate.transform.rotation.eulerAngles;

        ((Registerable_Action)EventContainer.GetEvent(DragRef)).OnTrigger += OnDrag;
        ((Registerable_Action)EventContainer.GetEvent(ResetRotationRef)).OnTrigger += ResetRotation;

        // DisableEventRef is looked up whenever EnableEventRef is set; both subscriptions depend
        // on EnableEventRef alone.
        if (EnableEventRef)
        {
            ((Registerable_Action)EventContainer.GetEvent(EnableEventRef)).OnTrigger += EnableDragControl;
            ((Registerable_Action)EventContainer.GetEvent(DisableEventRef)).OnTrigger += DisableDragControl;
        }
    }

    public void OnDisable()
    {
        ((Registerable_Action)EventContainer.GetEvent(DragRef)).OnTrigger -= OnDrag;
        ((Registerable_Action)EventContainer.GetEvent(ResetRotationRef)).OnTrigger -= ResetRotation;

        if (EnableEventRef)
        {
            ((Registerable_Action)EventContainer.GetEvent(EnableEventRef)).OnTrigger -= EnableDragControl;
            ((Registerable_Action)EventContainer.GetEvent(DisableEventRef)).OnTrigger -= DisableDragControl;
        }
    }

    public void EnableDragControl()
    {
        drag_enabled = true;
    }

    public void DisableDragControl()
    {
        drag_enabled = false;
    }

    private void OnDrag()
    {
        if (ObjectToRotate == null)
        {
            return;
        }

        if (!drag_enabled)
        {
            return;
        }

        // Mouse X is negated, so a move to the right gives a negative angle about the camera's up
        // axis; Mouse Y turns the object about the camera's right axis.
        float mouseX = -1 * Input.GetAxis("Mouse X") * Speed;
        float mouseY = Input.GetAxis("Mouse Y") * Speed;

        Rotate(mouseX, mouseY, Space.World);
    }

    public void Rotate(float rotX, float rotY, Space space)
    {
        if (CustomRotationPoint)
        {
            Transform parent = CustomRotationPoint.parent;
            Transform obj_parent = ObjectToRotate.transform.parent;

            // The pivot is detached before it takes ObjectToRotate as a child, so even a pivot
            // inside ObjectToRotate's hierarchy forms no parent loop; rotating the pivot then
            // swings the object around the pivot's position.
            CustomRotationPoint.parent = null;
            ObjectToRotate.transform.SetParent(CustomRotationPoint);

            CustomRotationPoint.transform.Rotate(Camera.main.transform.up, rotX, space);
            CustomRotationPoint.transform.Rotate(Camera.main.transform.right, rotY, space);

            // The original parents are restored; setting Transform.parent keeps the world pose, so
            // only the rotation around the pivot remains.
            ObjectToRotate.transform.parent = obj_parent;
            CustomRotationPoint.transform.parent = parent;
        }
        else
        {
            ObjectToRotate.transform.Rotate(Camera.main.transform.up, rotX, space);
            ObjectToRotate.transform.Rotate(Camera.main.transform.right, rotY, space);
        }
    }

    public void RotateRight()
    {
        // World-space steps turn the object about the world axes, while the spin methods use
        // Space.Self and turn it about its own Y axis.
        ObjectToRotate.transform.Rotate(new Vector3(0, 0, 15), Space.World);
    }

    public void RotateLeft()
    {
        ObjectToRotate.transform.Rotate(new Vector3(0, 0, -15), Space.World);
    }

    public void RotateUp()
    {
        ObjectToRotate.transform.Rotate(new Vector3(-15, 0, 0), Space.World);
    }

    public void RotateDown()
    {
        ObjectToRotate.transform.Rotate(new Vector3(15, 0, 0), Space.World);
    }

    public void RotateSpinRight()
    {
        ObjectToRotate.transform.Rotate(new Vector3(0, -15, 0), Space.Self);
    }

    public void RotateSpinLeft()
    {
        ObjectToRotate.transform.Rotate(new Vector3(0, 15, 0), Space.Self);
    }

    public void ResetRotation()
    {
        ObjectToRotate.transform.rotation = Quaternion.Euler(StartRotation);
    }

    /// <summary>
    /// Editor defaults: the nearest EventContainer at or above this object, with this object as the
    /// target.
    /// </summary>
    private void Reset()
    {
        EventContainer = GetComponentInParent<EventContainer>();
        ObjectToRotate = this.gameObject;
    }
}
