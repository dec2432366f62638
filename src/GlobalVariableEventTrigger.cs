/*
 * Watches a set of scriptable variables and raises OnTrueCheck when every check passes, or
 * OnFalseCheck when any check fails. It evaluates when enabled and again whenever a watched
 * variable reports a change. remainingTrigger caps how many events it may raise in total. Each
 * Check compares one variable with a typed constant chosen by usedCheck.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

[DefaultExecutionOrder(100)]
public class GlobalVariableEventTrigger : MonoBehaviour
{
    public List<Check> CheckList = new List<Check>();
    public bool UseTrueCheck;
    public bool UseFalseCheck;
    /// <summary>
    /// The count is shared by both events. At 0 all firing stops; a negative start such as the
    /// default -1 only moves further from 0, so firing never stops.
    /// </summary>
    public int remainingTrigger = -1;

    public UnityEvent OnTrueCheck;
    public UnityEvent OnFalseCheck;

    [System.Serializable]
    public class Check
    {
        public ScriptableVariable_Base_Data VariableData;
        public CHECK usedCheck;
        public string checkString;
        public float checkFloat;
        public bool checkBool;

        /// <summary>
        /// A check with no variable always passes, so it never blocks the true event.
        /// </summary>
        public bool CheckResult(){
            if(VariableData == null){
                return true;
            }

            if(VariableData is ScriptableVariable_Bool){
                switch (usedCheck)
                {
                    case CHECK.NOT_EQUAL:
                        return ((ScriptableVariable_Bool)VariableData).Value != checkBool;
                    case CHECK.EQUAL:
                        return ((ScriptableVariable_Bool)VariableData).Value == checkBool;
                    default:
                        return false;
                }
            }
            // String variables, like bools, support only EQUAL and NOT_EQUAL.
            if (VariableData is ScriptableVariable_String)
            {
                switch (usedCheck)
                {
                    case CHECK.NOT_EQUAL:
                        return ((ScriptableVariable_String)VariableData).Value != checkString;
                    case CHECK.EQUAL:
                        return ((ScriptableVariable_String)VariableData).Value == checkString;
                    default:
                        return false;
                }
            }
            if (VariableData is ScriptableVariable_Float)
            {
                switch (usedCheck)
                {
                    case CHECK.NOT_EQUAL:
                        // Float comparisons are exact, so EQUAL fails for values that differ only
                        // by rounding. Example: Value 3 with checkFloat 3 passes BIGGER_EQUAL but
                        // fails BIGGER.
                        return ((ScriptableVariable_Float)VariableData).Value != checkFloat;
                    case CHECK.EQUAL:
                        return ((ScriptableVariable_Float)VariableData).Value == checkFloat;
                    case CHECK.SMALLER:
                        return ((ScriptableVariable_Float)VariableData).Value < checkFloat;
                    case CHECK.SMALLER_EQUAL:
                        return ((ScriptableVariable_Float)VariableData).Value <= checkFloat;
                    case CHECK.BIGGER_EQUAL:
                        return ((ScriptableVariable_Float)VariableData).Value >= checkFloat;
                    case CHECK.BIGGER:
                        return ((ScriptableVariable_Float)VariableData).Value > checkFloat;
                }
            }
            // Variable types other than bool, string and float fail every check.
            return false;
        }
    }

    public enum CHECK
    {
        NOT_EQUAL,
        EQUAL,
        SMALLER,
        SMALLER_EQUAL,
        BIGGER_EQUAL,
        BIGGER
    }

    /// <summary>
    /// Checks once when enabled, then again every time a watched variable changes, once per change
    /// however many checks name the variable.
    /// </summary>
    public void OnEnable()
    {
        // Runs before subscribing, so the current values are evaluated even if no variable ever
        // changes.
        CheckVariables();
        for (int i = 0; i < CheckList.Count; i++)
        {
            if (CheckList[i].VariableData)
            {
                CheckList[i].VariableData.onChanged -= CheckVariables;
                CheckList[i].VariableData.onChanged += CheckVariables;
            }
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < CheckList.Count; i++)
        {
            if (CheckList[i].VariableData)
            {
                // Unsubscribes, so a disabled trigger no longer reacts to variable changes.
                CheckList[i].VariableData.onChanged -= CheckVariables;
            }
        }
    }

    /// <summary>
    /// All checks must pass. The first failing check fires the false path and stops, and an empty
    /// CheckList fires the true path.
    /// </summary>
    public void CheckVariables()
    {
        for (int i = 0; i < CheckList.Count; i++)
        {
            if (!CheckList[i].CheckResult())
            {
                TriggerFalse();
                return;
            }
        }
        TriggerTrue();
    }

    public void TriggerTrue(){
        if (UseTrueCheck && remainingTrigger != 0)
        {
            // The count drops only when an event actually fires: with both Use flags set and
            // remainingTrigger at 2, one true and one false result use it up.
            remainingTrigger--;
            OnTrueCheck.Invoke();
        }
    }

    public void TriggerFalse(){
        if (UseFalseCheck && remainingTrigger != 0)
        {
            remainingTrigger--;
            OnFalseCheck.Invoke();
        }
    }
}
