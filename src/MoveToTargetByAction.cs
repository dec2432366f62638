/*
 * Moves an object to a registered target and back when two events fire. On the forward event it
 * records its current place in a marker object under its old parent, reparents itself to Target,
 * and tweens scale, rotation and, when CustomOffset is set, position. On the backward event it
 * returns to the marker's parent and tweens back toward the marker. Event handlers are attached in
 * OnEnable and detached in OnDisable.
 */
using DG.Tweening;
using UnityEngine;

public class MoveToTargetByAction : MonoBehaviour
{
    public RegisterableGameobjectData Target;

    public EventContainer EventContainer;
    public ReferenceID MoveForwardID;
    public ReferenceID MoveBackwardID;

    public float Timer;

    public Vector3 TargetScale;
    public Vector3 TargetRotation;

    Vector3 startPosition;


    Transform startMarker;
    public Transform CustomOffset;

    Tweener moveTween;
    Tweener rotateTween;
    Tweener extraTween;

    public void OnEnable()
    {
        EventContainer.GetEvent<Registerable_Action>(MoveForwardID).OnTrigger += OnMoveForward;
        EventContainer.GetEvent<Registerable_Action>(MoveBackwardID).OnTrigger += OnMoveBackward;
    }


    public void OnDisable()
    {
        EventContainer.GetEvent<Registerable_Action>(MoveForwardID).OnTrigger -= OnMoveForward;
        EventContainer.GetEvent<Registerable_Action>(MoveBackwardID).OnTrigger -= OnMoveBackward;
    }


    public void OnMoveForward()
    {
        if (startMarker)
        {
            // Only one marker exists at a time. A new forward move replaces the earlier marker.
            Destroy(startMarker.gameObject);
        }
        startMarker = new GameObject("temp").transform;
        // The marker is a child of the old parent, so it follows that parent if the parent moves.
        startMarker.SetParent(transform.parent);
        startMarker.localScale = transform.localScale;
        startMarker.position = transform.position;
        startMarker.rotation = transform.rotation;

        transform.SetParent(Target.gameObject.transform);

        transform.DOScale(TargetScale, Timer);
        transform.DORotate(TargetRotation, Timer);

        if (CustomOffset)
        {
            Vector3 customOffset = CustomOffset.localPosition;
            // The offset is scaled by the target scale times the local scale after reparenting.
            // For example, TargetScale.x 0.5 and localScale.x 2 give a factor of 1, so the offset
            // stays unchanged.
            float scale = TargetScale.x * transform.localScale.x;
            customOffset *= scale;

            // Without CustomOffset no move tween runs, and the object keeps its world position
            // under the new parent.
            transform.DOMove(Target.gameObject.transform.position + customOffset, Timer);
        }
    }

    public void OnMoveBackward()
    {
        // Throws if OnMoveForward has never run, because startMarker is then null.
        transform.SetParent(startMarker.parent);
        transform.DOScale(startMarker.localScale, Timer);

        // Each frame the tween restarts from the current rotation toward the marker with the
        // remaining time, so it follows the marker if the marker moves. On completion the rotation
        // snaps exactly onto the marker's.
        rotateTween = transform.DORotate(startMarker.rotation.eulerAngles, Timer).OnUpdate(() =>
        {
            rotateTween.ChangeValues(transform.rotation.eulerAngles, startMarker.rotation.eulerAngles, rotateTween.Duration() - Time.deltaTime);
        }).OnComplete(() =>
        {
            transform.rotation = startMarker.rotation;
        });



        // Position uses the same per-frame retargeting and the same final snap as the rotation.
        moveTween = transform.DOMove(startMarker.position, Timer)
                        .OnUpdate(() =>
                        {

                            moveTween.ChangeValues(transform.position, startMarker.position, moveTween.Duration() - Time.deltaTime);
                        }).OnComplete(() =>
                        {

                            transform.position = startMarker.position;
                        });
    }

    void Reset()
    {
        EventContainer = GetComponentInParent<EventContainer>();
    }


}
