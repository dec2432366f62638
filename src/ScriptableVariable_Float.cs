/*
 * Float variable asset: OnValidate copies the inspector _value into runtimevalue, and every write
 * through Value, Set or Add raises onChanged.
 */
using UnityEngine;

public class ScriptableVariable_Float : ScriptableVariable_Base_Data
{
    [SerializeField] private float _value;
    [SerializeField] private float runtimevalue;

    public float Value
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

    public void Add(float value)
    {
        // Reads and then writes Value, raising onChanged once; for example, 2 plus 0.5 stores 2.5.
        Value += value;
    }

    public void Set(float value)
    {
        Value = value;
    }
}
