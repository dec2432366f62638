/*
 * Groups the delegate signatures used by events across the project, plus the enum telling whether
 * a trigger callback came from entering, staying in or leaving.
 */
using UnityEngine;
using UnityEngine.Events;


public class Actions
{
    public delegate void OnAction();

    public delegate void OnVectorGamobjectEvent(Vector3 pos, GameObject go);

    public delegate void OnChangeGameObject(GameObject value);
    
    public delegate void OnChangeFloat(float value);

    public delegate void OnChangeVector3(Vector3 value);

    public delegate void OnChangeInt(int value);

    public delegate void OnTriggerEnterStayExitEvent(GameObject trigger, GameObject caller, TRIGGERTYPE triggertype); 
    public enum TRIGGERTYPE
    {
        ENTER, STAY, EXIT
    }
}
