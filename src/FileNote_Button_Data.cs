/*
 * Standard note data plus the UnityEvent that a FileNote_Button copies when populated.
 */
using UnityEngine;
using UnityEngine.Events;

[CreateAssetMenu(fileName = "data", menuName = "Data/File/FileNote Button", order = 1)]
public class FileNote_Button_Data : FileNote_Standard_Data {
    public UnityEvent EventOnButtonPress;
}
