/*
 * Fills a note's text and image fields from data that offers string or sprite lists, pairing
 * entries by index.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class FileNote_Text : FileNote
{
    public List<TextMeshProUGUI> TextList;
    public List<Image> ImageList;

    public override void Populate(FileNote_Base_Data Data)
    {
        // Sets Data directly rather than through the base method.
        this.Data = Data;

        if (Data is IStringList)
        {
            var SList = ((IStringList)Data).GetStringList();
            for (int i = 0; i < SList.Count; i++)
            {
                // Extra strings are skipped; e.g. three strings and two fields leave the third
                // unused, while fields beyond the data keep their text.
                if (i < TextList.Count)
                {
                    TextList[i].text = SList[i];
                }
            }
        }
        if (Data is ISpriteList)
        {
            var SList = ((ISpriteList)Data).GetSpriteList();
            if (SList != null)
                for (int i = 0; i < SList.Count; i++)
                {
                    if (i < ImageList.Count)
                    {
                        ImageList[i].sprite = SList[i];
                    }
                }
        }
    }
}
