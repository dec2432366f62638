/*
 * A multiple-choice quiz note. Populate creates one toggle button per data entry and fills it with
 * that entry's text. Passes compares each toggle with its expected state, and CheckQuiz and
 * GetResult both use that rule. ResetQuiz turns every toggle off and clears the colours. Buttons
 * are matched to data entries by list index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MCTest : FileNote_Text, IQuiz
{
    public Transform ButtonTarget;
    /// <summary>
    /// Kept in the same order as the data's Button_List, because Passes reads both lists with the
    /// same index.
    /// </summary>
    public List<Transform> Button_List;

    /// <summary>
    /// True when every button passes by the rule CheckQuiz colours with.
    /// </summary>
    public bool GetResult()
    {
        for (int i = 0; i < Button_List.Count; i++)
        {
            if (!Passes(i))
            {
                return false;
            }
        }
        return true;
    }

    public override void Populate(FileNote_Base_Data Data)
    {
        base.Populate(Data);
        Quiz_MPTest_Data data = (Quiz_MPTest_Data)Data;

        for (int i = 0; i < data.Button_List.Count; i++)
        {
            GameObject temp = Instantiate(data.Button_Prefab, ButtonTarget);
            Button_List.Add(temp.transform);
            FileNote_Text text = temp.GetComponent<FileNote_Text>();
            // Each button is filled through a FileNote_Standard_Data built in code, holding the
            // entry's id and its text as the only item of TextList.
            text.Populate(new FileNote_Standard_Data()
            {
                ID = data.Button_List[i].id,
                TextList = new List<string>()
                {
                    data.Button_List[i].Text
                },
            });
        }
    }

    public void ResetQuiz()
    {
        for (int i = 0; i < Button_List.Count; i++)
        {
            Toggle toggle = Button_List[i].GetComponentInChildren<Toggle>();
            toggle.isOn = false;
        }
        ResetResult();
    }

    public void ResetResult()
    {
        for (int i = 0; i < Button_List.Count; i++)
        {
            // Clearing sets the first image of each button back to fully transparent.
            ColorField(Button_List[i].GetComponent<FileNote_Text>().ImageList[0], Color.clear);
        }
    }

    public void CheckQuiz()
    {
        for (int i = 0; i < Button_List.Count; i++)
        {
            if (Passes(i))
            {
                // A passing button is tinted green and a failing one red.
                ColorField(Button_List[i].GetComponent<FileNote_Text>().ImageList[0], Color.green);
                continue;
            }
            ColorField(Button_List[i].GetComponent<FileNote_Text>().ImageList[0], Color.red);
        }
    }

    bool Passes(int i)
    {
        Quiz_MPTest_Data data = (Quiz_MPTest_Data)Data;
        Toggle toggle = Button_List[i].GetComponentInChildren<Toggle>();
        // An entry marked NONE passes in any state. For example, an entry expecting TOOGLED with
        // its toggle off fails.
        return (data.Button_List[i].expectedState == Quiz_MPTest_Data.ButtonData.STATE.TOOGLED && toggle.isOn) ||
            (data.Button_List[i].expectedState == Quiz_MPTest_Data.ButtonData.STATE.UNTOOGLED && !toggle.isOn) ||
            (data.Button_List[i].expectedState == Quiz_MPTest_Data.ButtonData.STATE.NONE);
    }

    public void UpdateQuiz()
    {
    }


    public void ColorField(Image img, Color c)
    {

        // Any visible colour is lowered to alpha 0.1 to give a faint tint, while Color.clear stays
        // fully transparent.
        if (c.a != 0)
        {
            c.a = 0.1f;
        }

        img.color = c;

    }
}
