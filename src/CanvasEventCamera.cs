using UnityEngine;

//automatically sets the canvas event camera
//this is mainly used if you initalise a canvas at runtime
//or use gameobjects where they are not assigned yet.

public class CanvasEventCamera : MonoBehaviour
{

    public Canvas canvas;
    public RegisterableGameobjectData CameraGO;

    // Start is called before the first frame update
    void Start()
    {
        // Start rather than Awake gives the camera's RegisterableGameobject time to register in
        // OnEnable.
        canvas.worldCamera = CameraGO.gameObject.GetComponent<Camera>();
    }

    void Awake()
    {
        
    }
}
