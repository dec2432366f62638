/*
 * Stores the transform that stands for this object; editor Reset picks the nearest EventContainer
 * at or above it.
 */
using UnityEngine;

public class Root : MonoBehaviour
{
    [SerializeField] private Transform _Root;

    public Transform GetRoot()
    {
        return _Root;
    }

    public void Reset()
    {
        _Root = GetComponentInParent<EventContainer>().gameObject.transform;
    }
}
