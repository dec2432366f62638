/*
 * Note data whose text and sprite lists are returned directly through IStringList and ISpriteList;
 * MessageOnCollect makes FileContainer.Collect show the note's own notification.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/File/FileNote_Standard", order = 1)]
public class FileNote_Standard_Data : FileNote_Base_Data, IStringList, ISpriteList {
    [TextArea]
    public List<string> TextList;
    public List<Sprite> SpriteList;

    public bool MessageOnCollect;

    public List<Sprite> GetSpriteList(){
        return SpriteList;
    }
    public List<string> GetStringList(){
        return TextList;
    }
}
