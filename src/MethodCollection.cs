/*
 * Holds ExitGame for wiring into events; Application.Quit has no effect in the editor.
 */
using UnityEngine;

public class MethodCollection : MonoBehaviour
{
    public void ExitGame()
    {
        Application.Quit();
    }
}
