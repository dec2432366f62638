/*
 * Bool variable asset: OnValidate copies the inspector value _value into runtimevalue. Value reads
 * and writes runtimevalue and raises onChanged on each set, even when the value is unchanged.
 */
using UnityEngine;

public class ScriptableVariable_Bool : ScriptableVariable_Base_Data
{
    [SerializeField] private bool _value;
    [SerializeField] private bool runtimevalue;

    public bool Value
    {
        get { return runtimevalue;} 
        set { runtimevalue = value;
            onChanged?.Invoke();
        }
    }

    protected override void OnValidate()
    {
        base.OnValidate();
        // This is a direct field write, so the copy raises no onChanged.
        runtimevalue = _value;
    }

    public void SetVariable(bool value)
    {
        Value = value;
    }
}
