/*
 * Asset holding a list of scriptable variables of the base type that GlobalVariableEventTrigger
 * checks compare.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/GlobalVariables", order = 1)]
public class GlobalVariables : ScriptableObject
{
    [NestableScriptableObjectList]
    public List<ScriptableVariable_Base_Data> VariableList = new List<ScriptableVariable_Base_Data>();
}
