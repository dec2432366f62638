/*
 * String variable asset: OnValidate copies the inspector _value into runtimevalue without raising
 * onChanged, and setting Value stores the string and raises onChanged.
 */
using UnityEngine;

public class ScriptableVariable_String : ScriptableVariable_Base_Data
{
    [SerializeField] private string _value;
    [SerializeField] private string runtimevalue;

    public string Value
    {
        get { return runtimevalue; }
        set
        {
            runtimevalue = value;
            onChanged?.Invoke();
        }
    }

    protected override void OnValidate()
    {
        base.OnValidate();
        runtimevalue = _value;
    }
}
