/*
 * Event asset: Trigger calls each delegate subscribed to OnTrigger and does nothing when none are
 * subscribed.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/Registerable Event", order = 1)]
public class Registerable_Action : Registerable
{
    public Actions.OnAction OnTrigger;

    public virtual void Trigger()
    {
		OnTrigger?.Invoke();
    }
}
