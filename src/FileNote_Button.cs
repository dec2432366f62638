/*
 * Text note with a button whose UnityEvent is copied from FileNote_Button_Data in Populate;
 * FileCategory_Level.AddContent sets its Leveldata.
 */
using UnityEngine;
using UnityEngine.Events;

public class FileNote_Button : FileNote_Text
{
    public LevelData Leveldata;
    public UnityEvent OnButton;

    public override void Populate(FileNote_Base_Data Data)
    {
        base.Populate(Data);
        OnButton = ((FileNote_Button_Data)Data).EventOnButtonPress;
    }

    public void LoadLevelData()
    {
        Leveldata.LoadLevel();
    }

    public void Trigger(){
        OnButton.Invoke();
    }
}
