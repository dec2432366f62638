/*
 * Forwards a bool or float to the single Animator parameter named in the inspector, so one
 * component drives one parameter.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnimationControl : MonoBehaviour
{
    [SerializeField]
    Animator Controller;

    [SerializeField]
    string ParameterName;

    public void SetBool(bool value)
    {
        Controller.SetBool(ParameterName, value);
    }

    public void SetFloat(float value)
    {
        Controller.SetFloat(ParameterName, value);
    }
}
