using DG.Tweening;
using UnityEngine;

public class FollowMouse : MonoBehaviour
{
    Camera maincamera;
    public Transform ReferencePoint;

    public Vector3 tempPos;

    public AnimationCurve lerpCurve;

    public float maxDistance = 1;


    void Start()
    {
        maincamera = Camera.main;
    }

    void Update()
    {
        // Cursor3D is computed from the mouse deltas along the camera's up and right axes; the object
        // follows it from ReferencePoint, at most maxDistance away.
        Vector3 Cursor3D = maincamera.transform.up * Input.GetAxis("Mouse Y") + maincamera.transform.right * Input.GetAxis("Mouse X");
        tempPos = Vector3.ClampMagnitude(tempPos + Cursor3D, maxDistance);
        transform.position = ReferencePoint.position + tempPos;

    }





}
