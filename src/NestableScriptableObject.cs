/*
 * Declares two attributes carrying a target Type; the list variant also holds lists of objects to
 * remove and create and is marked with Odin's IncludeMyAttributes.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

public class NestableScriptableObjectFieldAttribute : Attribute
{
    public Type Type;
}

[IncludeMyAttributes]
public class NestableScriptableObjectListAttribute : Attribute
{
    public Type Type;
    public List<UnityEngine.Object> objectsToRemove = new List<UnityEngine.Object>();
    public List<ScriptableObject> objectsToCreate = new List<ScriptableObject>();
}
