/*
 * Int event asset: Trigger(value) first fires the plain OnTrigger listeners, then OnTriggerInt
 * with the value.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/Registerable Event Int", order = 1)]
public class Registerable_Action_Int : Registerable_Action
{
public Actions.OnChangeInt OnTriggerInt;

	public void Trigger(int value)
	{
		Trigger();
		OnTriggerInt?.Invoke(value);
	}
}
