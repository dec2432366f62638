/*
 * Adds, in Start, a runtime listener to the inherited UnityEvent that collects File into
 * NoteToCollect each time the event fires.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[DefaultExecutionOrder(-100)]
public class CollectFileOnEvent : UnityEventOnEvent
{
    [SerializeField] private FileNote_Base_Data NoteToCollect;
    [SerializeField] private RegisterableGameobjectData File;

    private void Start()
    {
        Event.AddListener(() =>
                          {
                              NoteToCollect.Collect(File);
                          });
    }
}
