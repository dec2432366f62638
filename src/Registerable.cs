/*
 * Empty ScriptableObject base type for the Registerable_Action event assets.
 */
using UnityEngine;

public class Registerable : ScriptableObject
{
}
