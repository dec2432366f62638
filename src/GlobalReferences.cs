/*
 * Holds the notify manager reference in a static Singleton set in Awake. The very low execution
 * order runs that Awake before default-order scripts.
 */
using UnityEngine;

[DefaultExecutionOrder(-10000)]
public class GlobalReferences : MonoBehaviour
{
    public static GlobalReferences Singleton;

    public RegisterableGameobjectData NotifyManager;

    private void Awake()
    {
        Singleton = this;
    }
}
