/*
 * Level category that skips pagination: every added object is appended to the first page and
 * attached at once, with buttons placed under SceneButtonTarget.
 */
using TMPro;
using UnityEngine;

public class FileCategory_Level : FileCategory
{
    public LevelData Leveldata;
    [SerializeField]
    public Transform SceneButtonTarget;

    public override void Populate(FileNote_Base_Data Data)
    {
        base.Populate(Data);
    }

    public override void AddContent(GameObject go, FileNote_Base_Data file, float size)
    {
        // Requires PageList to already hold at least one page.
        PageList[0].Content_GO.Add(go);
        if (go.GetComponent<FileNote_Level>())
        {
            Leveldata = ((FileNote_Level_Data)go.GetComponent<FileNote_Level>().Data).LevelData;
        }

        if (go.GetComponent<FileNote_Button>())
        {
            go.transform.SetParent(SceneButtonTarget);
            // A button receives the level data stored so far, so the level note must be added
            // before its buttons.
            go.GetComponent<FileNote_Button>().Leveldata =  Leveldata;
        }else{
            go.transform.SetParent(ContentTarget);
        }

        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
    }
}
