/*
 * A text note whose data also carries a LevelData; LoadLevel asks that LevelData to load, so Data
 * must be a FileNote_Level_Data.
 */
using UnityEngine;

public class FileNote_Level : FileNote_Text
{
    public override void Populate(FileNote_Base_Data data)
    {
        base.Populate(data);
    }

    public void LoadLevel()
    {
        ((FileNote_Level_Data)Data).LevelData.LoadLevel();
    }
}

[CreateAssetMenu(fileName = "data", menuName = "Data/File/FileNote_Level", order = 1)]
public class FileNote_Level_Data : FileNote_Standard_Data
{
    public LevelData LevelData;
}
