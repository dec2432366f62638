using UnityEngine;

/// <summary>
/// Runs in edit mode too, so the follow can be previewed in the editor.
/// </summary>
[ExecuteAlways]
public class FollowTransform : MonoBehaviour
{

    public Transform Follow;
    public bool CopyRotation = false;
    public Vector3 Offset;

    void LateUpdate()
    {
        // In edit mode the component may not have a target yet.
        if (!Follow)
            return;
        transform.position = Follow.position;
        // Offset is added to localPosition after the world position is copied, so it is applied in
        // the parent's space.
        transform.localPosition += Offset;

        if (CopyRotation)
            transform.rotation = Follow.rotation;
    }




}
