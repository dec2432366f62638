/*
 * Component with empty Start and Update methods; it holds no data and does nothing.
 */
using UnityEngine;

public class ScriptableVariable_StringList : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
