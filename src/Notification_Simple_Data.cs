/*
 * Notification with a header, a description and an image. Its list getters build new lists on each
 * call: the strings are Header then Desc, and the sprite list holds just the Image.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "data", menuName = "Data/Notification/SimpleNotification", order = 1)]
public class Notification_Simple_Data : Notification_Base_Data {
    public string Header;
    [TextArea]
    public string Desc;
    public Sprite Image;

    public override List<string> GetStringList()
    {
        List<string> strings = new List<string>();
        strings.Add(Header);
        strings.Add(Desc);
        return strings;
    }
    public override List<Sprite> GetSpriteList(){
        List<Sprite> sprites = new List<Sprite>();
        sprites.Add(Image);
        return sprites;
    }
}
