/*
 * On Awake, activates one object and destroys another, so only the enabled one remains at runtime.
 */
using UnityEngine;

public class RemovePreviewMaterial : MonoBehaviour
{
    public Transform ToEnableTransform;
    public Transform ToDisableTransform;


    private void Awake()
    {
        ToEnableTransform.gameObject.SetActive(true);
        Destroy(ToDisableTransform.gameObject);
    }

    public void Reset()
    {
        var toDisable = ToDisableTransform.GetChild(0);
        var toenable = ToEnableTransform.GetChild(1);
    }

}
