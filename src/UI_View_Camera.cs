/*
 * Ties a virtual camera to a UI_View, activating the camera when the view shows and deactivating
 * it when the view hides.
 */
using Cinemachine;
using UnityEngine;


[RequireComponent(typeof(UI_View))]
public class UI_View_Camera : MonoBehaviour
{
    public UI_View view;
    public CinemachineVirtualCamera camera;


    private void OnEnable()
    {
        if (!camera)
        {
            // The search includes inactive children, so a camera that is already switched off is
            // still found.
            camera = GetComponentInChildren<CinemachineVirtualCamera>(true);
        }

        view.OnShow += EnableCamera;
        view.OnHide += DisableCamera;
    }


    private void OnDisable()
    {
        view.OnShow -= EnableCamera;
        view.OnHide -= DisableCamera;

    }

    void Reset()
    {
        // Editor Reset fills the view from the same object, which RequireComponent guarantees
        // exists.
        view = GetComponent<UI_View>();
    }


    public void DisableCamera()
    {
        camera.gameObject.SetActive(false);
    }

    public void EnableCamera()
    {
        camera.gameObject.SetActive(true);
    }
}
