/*
 * Asset used as an identity key; GUID returns its Unity instance ID.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/Reference", order = 1)]
public class ReferenceID : ScriptableObject
{
    public int GUID => GetInstanceID();
}
