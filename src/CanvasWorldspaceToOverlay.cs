/*
 * Switches a canvas to screen-space overlay and each frame moves a receiver to the screen pixel
 * position of a world target, so UI follows a 3D object.
 */
using UnityEngine;

public class CanvasWorldspaceToOverlay : MonoBehaviour {

    public Transform targetPos, posReveiver;
    private Camera cam;
    public Canvas canvas;

    private void Start() {
        cam = Camera.main;
        canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        canvas.worldCamera = cam;
    }

    void Update () {
        Vector3 screenPos = cam.WorldToScreenPoint(targetPos.position);
        posReveiver.position = screenPos;
    }
}
