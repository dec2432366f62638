/*
 * Registry that maps ReferenceIDs to runtime copies of Registerable assets. On first use it
 * instantiates every listed event and writes each copy back into the list, so callers receive the
 * copy rather than the asset itself. GetEvent returns null when an ID has no entry.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System;

[DefaultExecutionOrder(-2000)]
public class EventContainer : MonoBehaviour
{
    [SerializeField]
    List<Reference_RegisterableEvent> GUID_RegisterableEvent_List = new List<Reference_RegisterableEvent>();
    Dictionary<ReferenceID, Registerable> Event_Dict = new Dictionary<ReferenceID, Registerable>();

    bool Initialized = false;

    public void Initialize(){
        if (Initialized)
        {
            return;
        }
        Initialized = true;

        for (int i = 0; i < GUID_RegisterableEvent_List.Count; i++)
        {
            Reference_RegisterableEvent entry = GUID_RegisterableEvent_List[i];
            // Each ID must appear only once, because Dictionary.Add throws on a repeated key.
            Registerable instance = Instantiate(entry.Event);
            Event_Dict.Add(entry.ID, instance);
            entry.Event = instance;
        }
    }

    /// <returns>returns null if no entry exists</returns>
    public Registerable GetEvent(ReferenceID ID){
        if (!Initialized)
        {
            Initialize();
        }
        Event_Dict.TryGetValue(ID, out Registerable value);
        return value;
    }

    public T GetEvent<T>(ReferenceID ID){
        if (!Initialized)
        {
            Initialize();
        }
        Event_Dict.TryGetValue(ID, out Registerable value);
        // A missing ID yields null when T is a reference type; a registered event of another type
        // throws InvalidCastException.
        return (T)(object)value;
    }

    public void TriggerEvent(ReferenceID ID){
        var value = GetEvent(ID);
        ((Registerable_Action)value)?.Trigger();
    }

    [System.Serializable]
    public class Reference_RegisterableEvent{
        public ReferenceID ID;
        public Registerable Event;

        public string name(){
            if (ID)
            {
                return ID.name;
            }
            return string.Empty;
        }
    }
}
