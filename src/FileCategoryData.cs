using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/File/Category", order = 1)]
public class FileCategoryData : FileNote_Base_Data, IStringList
{
    public List<string> String_List;

    public List<string> GetStringList()
    {
        return String_List;
    }
}
