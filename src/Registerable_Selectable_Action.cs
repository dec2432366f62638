/*
 * Adds a position-and-object event to Registerable_Action; Trigger runs the base trigger first,
 * then passes pos and go to OnTriggerSelectable.
 */
using UnityEngine;
using UnityEngine.Events;

[CreateAssetMenu(fileName = "data", menuName = "Data/Registerable VectorGameobject", order = 1)]
public class Registerable_Selectable_Action : Registerable_Action
{
    public Actions.OnVectorGamobjectEvent OnTriggerSelectable;

    public void Trigger(Vector3 pos, GameObject go)
    {
        base.Trigger();
        OnTriggerSelectable?.Invoke(pos, go);
    }
}
