using UnityEngine;

public class LookAt : MonoBehaviour
{
    public RegisterableGameobjectData Data;
    public Transform LookAtTransform;

    public Vector3 RotationOffset;
    public Space RotationOffsetSpace;

    // Start is called before the first frame update
    void Start()
    {

    }

    bool init = false;
    // Update is called once per frame
    void Update()
    {
        // Initialization is deferred to the first Update so Data can be registered after Start.
        Initialize();
        transform.LookAt(LookAtTransform);
        // The offset rotation is applied after LookAt on each frame, so it never builds up.
        transform.Rotate(RotationOffset, RotationOffsetSpace);
    }

    public void Initialize()
    {
        if (init) return;
        // The registered object is used only when no explicit LookAtTransform is assigned.
        if (!LookAtTransform)
        {
            LookAtTransform = Data.gameObject.transform;
        }
        init = true;
    }
}
