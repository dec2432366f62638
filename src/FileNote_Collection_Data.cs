/*
 * Asset holding an ordered list of note data, created from the Data/File menu.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/File/FileCollection", order = 1)]
public class FileNote_Collection_Data : ScriptableObject
{
    public List<FileNote_Base_Data> Collection;    
}
