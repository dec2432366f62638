/*
 * Enter, stay and exit event asset: Trigger first fires the plain OnTrigger listeners, then
 * OnTriggerEnterStayExit with the trigger object, the caller and the trigger type.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/Registerable Event Triggert Enter-Stay-Exit", order = 1)]
public class Registerable_Action_Trigger : Registerable_Action
{
    public Actions.OnTriggerEnterStayExitEvent OnTriggerEnterStayExit;

    public void Trigger(GameObject trigger,GameObject caller, Actions.TRIGGERTYPE triggertype)
    {
        Trigger();

        OnTriggerEnterStayExit?.Invoke(trigger, caller , triggertype );
    }
}
